namespace SydeMex.Common
{
    /// <summary>
    /// Draw data whose settings are of a known type T.
    /// </summary>
    internal class TDrawData<T> : TDrawData where T : ISettings
    {
        public TDrawData(T ASettings, TDrawDataChangeAble ADrawDataChangeble)
            : base(ASettings)
        {
            DrawDataChangeble = ADrawDataChangeble;
        }

        internal new T CCS
        {
            get { return (T)Model; }
        }
    }
}

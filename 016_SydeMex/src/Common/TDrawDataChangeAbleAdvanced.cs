namespace SydeMex.Common
{
    /// <summary>
    /// A changeable copy of the settings of a pivot panel item.
    /// </summary>
    internal class TDrawDataChangeAbleAdvanced : TDrawDataChangeAble<ISettings>
    {
        public TDrawDataChangeAbleAdvanced(ISettings ASettings)
            : base(ASettings)
        {
        }

        public override TDrawDataChangeAble Clone(bool ResetToDefault)
        {
            if (ResetToDefault)
                ResetChanges();
            TDrawDataChangeAbleAdvanced clone = new TDrawDataChangeAbleAdvanced(new TSettings());
            LoadToClone(clone, this);
            return clone;
        }
    }
}

namespace MDX
{
	/// <summary>
	/// Базовый класс для объектов, создаваемых в ходе трансляции MDX 
	/// </summary>
	internal class CalcObject
	{
		/// <summary>
		/// The MDX node this object is associated with; it may be null until assigned.
		/// </summary>
		internal MDXNode Node { get; set; }
	}
}

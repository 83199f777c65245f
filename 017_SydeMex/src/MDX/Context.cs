using System.Collections.Generic;

namespace MDX
{
	/// <summary>
	/// Класс для хранения контекста транслируемого MDX-выражения (в первую очередь именованных множеств и вычисляемых членов)
	/// </summary>
	internal class Context
	{
		/// <summary>
		/// Both lists exist from construction and are never replaced, so they are never null.
		/// </summary>
		private List<CalculatedMember> _calcMembers = new List<CalculatedMember>();
		private List<NamedSet> _namedSets = new List<NamedSet>();

		internal Context()
		{
		}

		/// <summary>
		/// Returns the live list itself, so callers add items directly to the context.
		/// </summary>
		internal List<CalculatedMember> CalcMembers { get { return _calcMembers; } }
		internal List<NamedSet> NamedSets { get { return _namedSets; } }
	}
}

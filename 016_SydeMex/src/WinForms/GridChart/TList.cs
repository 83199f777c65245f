using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>
	/// TList
	/// </summary>
	/// <typeparam name="T">Objecst class</typeparam>
	internal class TList<T> : List<T> where T : class
	{
        /// <summary>Compares the lists element by element</summary>
		public override bool Equals(object obj)
		{
			// Equal only to a list of exactly the same runtime type with the same count and
			// element-wise Equals. A null element in the other list throws NullReferenceException.
			if (obj == null)
				return false;

			if (this.GetType() != obj.GetType())
				return false;

			System.Collections.IList list = obj as System.Collections.IList;
			if (list.Count != this.Count)
				return false;
			
			// Check element value

			for (int i = 0; i < this.Count; i++)
				if (!list[i].Equals(this[i]))
					return false;


			return true;
		}

		/// <summary>Returns the hash code</summary>
		public override int GetHashCode()
		{
			// The hash code is identity-based, so two TList objects that are Equals usually hash
			// differently. Do not use them as keys in hashed collections.
			return base.GetHashCode();
		}
	}
}

namespace SydeMex.CyriTia.Web
{
	using System;
	using SydeMex.CyriTia.Common;

	/// <summary>
	/// Exception class for CyriTia
	/// </summary>
	public class OlapCubeException : ApplicationException
	{
		/// <summary>
		/// Exception raised for CyriTia errors, such as a key field missing from its table.
		/// </summary>
		public OlapCubeException():
			base()
		{
		}

		public OlapCubeException(string message) : 
			base(message)
		{
		}
	}
}

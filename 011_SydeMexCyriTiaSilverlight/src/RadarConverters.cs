using System;
using System.Windows;

namespace SydeMex.CyriTia.Silverlight {
	/// <summary>
	/// A set of simple converter functions.
	/// </summary>
	public class RadarConverters {
	    /// <summary>
	    /// Expects four comma-separated numbers in left, top, right, bottom order, e.g. "1,2,3,4";
	    /// fewer parts or non-numeric text throw.
	    /// </summary>
	    public static Thickness ToThickness(string value) {
		    string[] a = value.Split(',');
		    return new Thickness(double.Parse(a[0]),double.Parse(a[1]),double.Parse(a[2]),double.Parse(a[3]));
	    }
	}
}

/*
 * Extension helpers for strings, doubles and sequences: emptiness tests for strings, a chain of
 * double checks that ends in IsValid, and a per-element loop. IsValid is false for NaN, for either
 * infinity and for Double.MaxValue, and true for every other double.
 */
namespace SydeMex.CyriTia.Silverlight
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;

	internal static class Extensions
	{
		[DebuggerStepThrough]
		internal static Boolean IsNullOrEmpty(this String AString)
		{
			return String.IsNullOrEmpty(AString);
		}

		[DebuggerStepThrough]
		internal static Boolean IsFilled(this String AString)
		{
			return !AString.IsNullOrEmpty();
		}

		[DebuggerStepThrough]
		internal static Boolean IsNaN(this Double arg)
		{
			return double.IsNaN(arg);
		}
		
		internal static Boolean IsPositiveInfinity(this Double arg)
		{
		    return double.IsPositiveInfinity(arg);
		}

		internal static Boolean IsNegativeInfinity(this Double arg)
		{
		    return double.IsNegativeInfinity(arg);
		}

		internal static Boolean IsInfinity(this Double arg)
		{
		    return double.IsInfinity(arg);
		}

		internal static Boolean IsAnyInfinity(this Double arg)
		{
			return (arg.IsInfinity() || arg.IsPositiveInfinity() || arg.IsNegativeInfinity());
		}
		
		/// <summary>
		/// Double.MaxValue counts as infinity-like but double.MinValue does not, so
		/// IsValid(double.MinValue) is true.
		/// </summary>
		internal static Boolean IsInfinityLike(this Double arg)
		{
			return (arg.IsAnyInfinity() || (arg == Double.MaxValue));
		}

		internal static Boolean IsInvalid(this Double arg)
		{
			return (arg.IsNaN() || arg.IsInfinityLike());
		}

		internal static Boolean IsValid(this Double arg)
		{
		    return (!arg.IsInvalid());
		}

		/// <summary>
		/// Calls action once per element, in enumeration order; a null sequence throws as soon as
		/// the loop starts.
		/// </summary>
		internal static void Foreach<T>(this IEnumerable<T> args, Action<T> action)
		{
		    foreach (var mi in args)
		        action(mi);
		}
	}
}

/*
 * Describes one pivot move of a hierarchy or measure between layout areas, and lets a handler veto
 * it via AllowPivoting or redirect it via To.
 */
namespace SydeMex.WinForms {
    using System;
    using SydeMex.Common;

	public class TPivotEventArgs : EventArgs {
		private readonly THierarchy hierarchy;
		private readonly TMeasure measure;
		private bool allowPivoting;
		private TLayoutArea? from;
		private TLayoutArea to;

		public bool AllowPivoting {
			get {
				return allowPivoting;
			}
			set {
				allowPivoting = value;
			}
		}

		public TLayoutArea From {
			get {
				// A null source area is reported as laNone.
				if (!from.HasValue) {
					return SydeMex.Common.TLayoutArea.laNone;
				}
				return from.Value;
			}
		}

		public TLayoutArea To {
			get {
				return to;
			}
			set {
				to = value;
			}
		}

		private TPivotEventArgs(TLayoutArea? from, TLayoutArea to) {
			// Moves are allowed unless a handler sets this to false.
			AllowPivoting = true;
			this.from = from;
			To = to;
		}

		/// <summary>
		/// Each instance holds either a hierarchy or a measure; the other field keeps its default.
		/// </summary>
		internal TPivotEventArgs(THierarchy h, TLayoutArea? from, TLayoutArea to) : this(from, to) {
			hierarchy = h;
		}

		internal TPivotEventArgs(TMeasure m, TLayoutArea? from, TLayoutArea to) : this(from, to) {
			measure = m;
		}

		public THierarchy Hierarchy {
			get {
				return hierarchy;
			}
		}

		public TMeasure Measure {
			get {
				return measure;
			}
		}
	}
}

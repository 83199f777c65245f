/*
 * Keeps a min/max pair within the fixed bounds 0.3 to 1.3. Each setter clamps against its outer
 * bound and against the other end, so Min never exceeds Max.
 */
namespace SydeMex.CommonChart {
  using System;
  using SydeMex.Common;
  using System.ComponentModel;

  /// <summary>
  /// multiply for image of modifiers
  /// </summary>
  internal class TMultiply : IAssignable {
    internal const float __MinMultiply = 0.3f;
    internal const float __MaxMultiply = 1.3f;
    internal const float __Span = 0.99999994f;

    public TMultiply() {
      mMin = __MinMultiply;
      mMax = __MaxMultiply;
    }
    /// <summary>
    /// minimum
    /// </summary>
    public float Min {
      get { return mMin; }
      // Example with Max 1.3: setting 0.1 stores 0.3, and setting 1.5 stores 1.3. The outer bound
      // is checked before the comparison with Max.
      set { 
        if (value < __MinMultiply) {
          mMin = __MinMultiply;
          return;
        }
        if (value > Max) {
          mMin = Max;
          return;
        }
        mMin = value; 
      }
    }
    private float mMin;

    /// <summary>
    /// maximum
    /// </summary>
    public float Max {
      get { return mMax; }
      // Example with Min 0.3: setting 2.0 stores 1.3, and setting 0.1 stores 0.3 because it falls
      // below Min.
      set {
        if (value > __MaxMultiply) {
          mMax = __MaxMultiply;
          return;
        }
        if (value < Min) {
          mMax = Min;
          return;
        }
        mMax = value;
      }
    }
    private float mMax;

    [Browsable(false)]
    internal float Span {
      get {
        return mMax - mMin;
      }
    }

    void IAssignable.Assign(object o) {
      Assign(o);
    }
    /// <summary>
    /// The argument must be a TMultiply, or m is null and the first read throws. Both values pass
    /// through the clamping setters rather than being copied into the fields directly.
    /// </summary>
    internal void Assign(object o) {
      TMultiply m = o as TMultiply;
      Min = m.Min;
      Max = m.Max;
    }

  }
}

/*
 * Wraps a member whose colour is stored outside the object. Reads and writes go through the two
 * delegates passed to the constructor, keyed by the member's UniqueName, and the setter raises a
 * notification only when the stored colour actually changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using SydeMex.Common;
using SydeMex.WinForms.GridChart;

namespace SydeMex.WinForms
{
    public sealed class VM_ColoredMember : VM_Member
    {
        private Func<string, Color> GetterColor;
        private Action<string, Color> SetterColor;

        internal VM_ColoredMember(TMember arg, Func<string, Color> aGetterColor, Action<string, Color> aSetterColor)
            : base(arg)
        {
            GetterColor = aGetterColor;
            SetterColor = aSetterColor;
        }

        /// <summary>
        /// Treats two wrappers as equal only when they wrap the same model instance, so separate
        /// wrappers of one member collapse in hash sets and Distinct.
        /// </summary>
        internal class Comparer : IEqualityComparer<VM_ColoredMember>
        {
            public bool Equals(VM_ColoredMember x, VM_ColoredMember y)
            {
                return ReferenceEquals(x.Model, y.Model);
            }

            public int GetHashCode(VM_ColoredMember obj)
            {
                return obj.Model.GetHashCode();
            }
        }

        private Color _Color;

        public Color Color
        {
            get { return GetterColor(UniqueName); }
            set
            {
                if (Color == value) { return; }
                SetterColor(UniqueName, value);
                RaisePropertyChanged("Color");
            }
        }

        internal TSerializedColoredMember GetSerializedColoredMember()
        {
            return new TSerializedColoredMember() { Key = UniqueName, Value = Formatter.Format(Color) };
        }
    }
}

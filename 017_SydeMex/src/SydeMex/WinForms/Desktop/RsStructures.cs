using System;
using System.Collections.Generic;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
#else
using SydeMex.Common;
#endif

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>
    /// One calculated-member kind with its display format. The kind is fixed at construction; the
    /// format can be changed.
    /// </summary>
    internal class THierUDdata
    {
        TBIMembersType FBIMembersType;
        String FFormatString;
        //**************************
        public TBIMembersType BIMembersType { get { return FBIMembersType; } }
        public String FormatString { get { return FFormatString; } set { FFormatString = value; } }
        //**************************
        public THierUDdata(TBIMembersType ABIMembersType, String AFormatString)
        {
            FBIMembersType = ABIMembersType; FFormatString = AFormatString;
        }

        /// <summary>
        /// The copy has its own FormatString slot, so setting the format on the copy leaves the
        /// original unchanged.
        /// </summary>
        public THierUDdata Clone()
        {
            return new THierUDdata(FBIMembersType, FFormatString);
        }

        public override string ToString()
        {
            return String.Format("type:\"{0}\", format \"{1}\"", FBIMembersType, FFormatString);
        }
    }
    //**************************************
    internal class TrsBITypeSet : List<THierUDdata>
    {
        public TrsBITypeSet() : base() { Clear(); }
        public TrsBITypeSet(TrsBITypeSet args) { Assign(args); }

        /// <summary>
        /// Each entry is cloned, so the two sets can be edited independently. A null argument
        /// leaves this set empty.
        /// </summary>
        public void Assign(TrsBITypeSet args)
        {
            Clear();
            if (args != null)
            {
                foreach (THierUDdata _udd in args) { Add(_udd.Clone()); }
            }
        }
        internal bool Present(TBIMembersType ArsBIType)
        {
            foreach (THierUDdata _udd in this)
            {
                if (_udd.BIMembersType == ArsBIType) return true;
            }
            return false;
        }
        //**************************
        internal THierUDdata FindBy(TBIMembersType ArsBIType)
        {
            THierUDdata _udd;
            foreach (THierUDdata _udd2 in this)
            { if (_udd2.BIMembersType == ArsBIType) { _udd = _udd2.Clone(); return _udd; } }
            return null;
        }
        //**************************
        internal void AddMemberData(TMemberData m)
        {
            // There is no duplicate check. A kind added twice appears twice, and FindBy only ever
            // sees the first.
            Add(new THierUDdata(m.BIMembersType, m.FormatString));
        }

        /// <summary>
        /// Only the first entry of the kind is removed, and an absent kind is a no-op. The search
        /// ends before Remove is called, so the list is never changed while it is being enumerated.
        /// </summary>
        internal void RemoveMember(TBIMembersType ArsBIType)
        {
            THierUDdata _udd = null;
            foreach(THierUDdata _udd2 in this)
            {
                if (_udd2.BIMembersType == ArsBIType) { _udd = _udd2; break; }
            }
            if (_udd != null) { Remove(_udd); }
        }
        //**************************
    }
}

/*
 * Models a small tree of numbered nodes: a page holds a list of lines, and a line holds a list of
 * cells. Each node keeps a read-only integer ID and an optional name. Its StreamSize is the only
 * value that can still change after construction. The collection types build an empty list in
 * their constructor and hand out that same list, so callers add items to it directly.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using SydeMex.CyriTia.Web;

namespace SydeMex.CyriTia.Web {
    internal class TPDFObject {
        private int _ID;
        private int _StreamSize;
        private string _Name;

        /// <summary>
        /// With this constructor Name stays null.
        /// </summary>
        public TPDFObject(int AID) {
            _ID = AID;
        }

        public TPDFObject(int AID, string AName) {
            _ID = AID;
            _Name = AName;
        }


        public int ID {
            get { return _ID; }
        }

        public int StreamSize {
            get { return _StreamSize; }
            set { _StreamSize = value; }
        }

        public string Name {
            get { return _Name; }
        }
    }

    /// <summary>
    /// Generic base for any node that owns child items. The Items list is never replaced, so a
    /// reference to it stays valid for the node's lifetime.
    /// </summary>
    internal class TPDFCollection<T> : TPDFObject {
        private List<T> _Items;

        internal List<T> Items {
            get { return _Items; }
        }

        public TPDFCollection(int A_ID, string AName)
            : base(A_ID, AName) {
            _Items = new List<T>();
        }
    }

    internal class TPDFPage : TPDFCollection<TPDFLine> {
        public TPDFPage(int A_ID, string AName)
            : base(A_ID, AName) {
        }
    }

    internal class TPDFLine : TPDFCollection<TPDFCell> {
        public TPDFLine(int A_ID, string AName)
            : base(A_ID, AName) {
        }
    }

    internal class TPDFCell : TPDFObject {
        public TPDFCell(int A_ID)
            : base(A_ID) {
        }
    }
}

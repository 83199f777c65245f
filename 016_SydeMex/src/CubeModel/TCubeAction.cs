using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Immutable outside this assembly: values are fixed by the internal constructor and exposed
    /// read-only.
    /// </summary>
    public class TCubeAction
    {
        private TCubeActionType fActionType;
        private string fActionName;
        private string fCaption;
        private string fDescription;
        private string fExpression;
        private string fApplication;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TCubeAction(TCubeActionType type, string name, string caption, string description, string expression, string application)
        {
            fActionType = type;
            fActionName = name;
            fCaption = caption;
            fDescription = description;
            fExpression = expression;
            fApplication = application;
        }

        public TCubeActionType ActionType 
        {
            get { return fActionType; }
        }

        public string ActionName
        {
            get { return fActionName; }
        }

        public string Caption
        {
            get { return fCaption; }
        }

        public string Description
        {
            get { return fDescription; }
        }

        public string Expression
        {
            get { return fExpression; }
        }

        public string Application
        {
            get { return fApplication; }
        }
    }
}

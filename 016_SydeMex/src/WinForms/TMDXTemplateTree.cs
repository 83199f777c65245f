/*
 * Holds a tree view control that adds nothing to the standard TreeView, plus a chain of plain
 * string holders for function and template entries. TFunctionXML carries name, category,
 * description and template text, and TTemplateXML adds a type. TTemplateNamedSetContent adds an
 * expression, and three subclasses extend that with a format string, standard action fields or
 * report action fields. Every property stores and returns its value unchanged with no checks, so
 * each string stays null until a caller assigns it, and no call order is required.
 */
using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Behaves exactly like TreeView; only the constructor is declared, and it runs the base
    /// constructor with nothing more.
    /// </summary>
    internal class TMDXTemplateTree : System.Windows.Forms.TreeView
    {
        public TMDXTemplateTree() : base()
        {
        }
    }

    /// <summary>
    /// Root of the holder chain; each subclass inherits these four string properties, so a
    /// TTemplateReportActionContent also has Name, Category, Description and Template.
    /// </summary>
    internal class TFunctionXML
    {
        private string fName;

        internal TFunctionXML()
        {
        }

        /// <summary>
        /// The setter accepts any value, including null or empty, and the getter returns it as
        /// stored.
        /// </summary>
        public string Name
        {
            get { return fName; }
            set { fName = value; }
        }

        private string fCategory;

        public string Category
        {
            get { return fCategory; }
            set { fCategory = value; }
        }

        private string fDescription;

        public string Description
        {
            get { return fDescription; }
            set { fDescription = value; }
        }

        private string fTemplate;

        public string Template
        {
            get { return fTemplate; }
            set { fTemplate = value; }
        }
    }

    internal class TTemplateXML : TFunctionXML
    {
        private string fType;

        internal TTemplateXML() : base()
        {
        }

        /// <summary>
        /// Type is a free string; nothing here limits it to a set of values or ties it to which
        /// subclass is instantiated.
        /// </summary>
        public string Type
        {
            get { return fType; }
            set { fType = value; }
        }
    }

    internal class TTemplateNamedSetContent : TTemplateXML
    {
        private string fExpression;

        public TTemplateNamedSetContent() : base()
        {
        }

        /// <summary>
        /// Inherited by the calculated member and both action classes, so all three carry an
        /// Expression alongside the fields they add.
        /// </summary>
        public string Expression
        {
            get { return fExpression; }
            set { fExpression = value; }
        }
    }

    /// <summary>
    /// Gets Expression and everything above it from its parents; FormatString is its only addition.
    /// </summary>
    internal class TTemplateCalculatedMember : TTemplateNamedSetContent
    {
        private string fFormatString;

        public TTemplateCalculatedMember() : base()
        {
        }

        public string FormatString
        {
            get { return fFormatString; }
            set { fFormatString = value; }
        }
    }

    /// <summary>
    /// Declares Condition, Target, TargetType and Invocation as its own fields.
    /// TTemplateReportActionContent declares same-named ones separately, so they are not shared
    /// through a common base and must be reached through each concrete type.
    /// </summary>
    internal class TTemplateStandardActionContent : TTemplateNamedSetContent
    {
        public TTemplateStandardActionContent() : base()
        {
        }

        private string fCondition;

        public string Condition
        {
            get { return fCondition; }
            set { fCondition = value; }
        }

        private string fTarget;

        public string Target
        {
            get { return fTarget; }
            set { fTarget = value; }
        }

        private string fTargetType;

        public string TargetType
        {
            get { return fTargetType; }
            set { fTargetType = value; }
        }

        private string fStandardActionDescription;

        public string StandardActionDescription
        {
            get { return fStandardActionDescription; }
            set { fStandardActionDescription = value; }
        }

        private string fStandardActionType;

        public string StandardActionType
        {
            get { return fStandardActionType; }
            set { fStandardActionType = value; }
        }

        private string fInvocation;

        public string Invocation
        {
            get { return fInvocation; }
            set { fInvocation = value; }
        }
    }

    /// <summary>
    /// Same action fields as the standard action class plus report server description, type, name,
    /// path and report format, each held independently.
    /// </summary>
    internal class TTemplateReportActionContent : TTemplateNamedSetContent
    {
        public TTemplateReportActionContent() : base()
        {
        }

        private string fCondition;

        public string Condition
        {
            get { return fCondition; }
            set { fCondition = value; }
        }

        private string fTarget;

        public string Target
        {
            get { return fTarget; }
            set { fTarget = value; }
        }

        private string fTargetType;

        public string TargetType
        {
            get { return fTargetType; }
            set { fTargetType = value; }
        }

        private string fReportServerDescription;

        public string ReportServerDescription
        {
            get { return fReportServerDescription; }
            set { fReportServerDescription = value; }
        }

        private string fReportServerType;

        public string ReportServerType
        {
            get { return fReportServerType; }
            set { fReportServerType = value; }
        }

        private string fReportServerName;

        public string ReportServerName
        {
            get { return fReportServerName; }
            set { fReportServerName = value; }
        }

        private string fReportServerPath;

        public string ReportServerPath
        {
            get { return fReportServerPath; }
            set { fReportServerPath = value; }
        }

        private string fInvocation;

        public string Invocation
        {
            get { return fInvocation; }
            set { fInvocation = value; }
        }

        /// <summary>
        /// Like every field in this file, it defaults to null, so readers should expect null when
        /// no value was assigned.
        /// </summary>
        private string fReportFormat;

        public string ReportFormat
        {
            get { return fReportFormat; }
            set { fReportFormat = value; }
        }
    }
}

using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace SydeMex.WinForms.Desktop
{
    /// <summary>
    /// Represents the table adapter information.
    /// </summary>
	public class TableAdapterInfo
	{
		private string m_TableName;
		private string m_AdapterType;
		private string m_MethodName;

	    /// <summary>
        /// Gets or sets the name of the table.
        /// </summary>
        /// <value>
        /// The name of the table.
        /// </value>
		[XmlAttribute]
		public string TableName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_TableName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_TableName = value;
			}
		}

	    /// <summary>
        /// Gets or sets the type of the adapter.
        /// </summary>
        /// <value>
        /// The type of the adapter.
        /// </value>
		[XmlAttribute]
		public string AdapterType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_AdapterType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_AdapterType = value;
			}
		}

	    /// <summary>
        /// Gets or sets the name of the method.
        /// </summary>
        /// <value>
        /// The name of the method.
        /// </value>
		[XmlAttribute]
		public string MethodName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_MethodName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_MethodName = value;
			}
		}
	    
        /// <summary>
        /// Initializes a new instance of the <see cref="TableAdapterInfo"/> class.
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TableAdapterInfo()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="TableAdapterInfo"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The type of the adapter.</param>
        /// <param name="methodName">Name of the method.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TableAdapterInfo(string name, string value, string methodName)
            : this()
		{
			// Each value is stored as given, including null; TableName, AdapterType and MethodName
			// are each written as an XML attribute.
			TableName = name;
			AdapterType = value;
			MethodName = methodName;
		}
	}
}

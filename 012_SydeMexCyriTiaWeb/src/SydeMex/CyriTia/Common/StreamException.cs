using System;

namespace SydeMex.CyriTia.Common
{
	#region Stream exceptions

	/// <summary>
	/// Exceptions of such a class raise in case of failure working with streams.
	/// </summary>
	public class StreamException : ApplicationException
    {
        /// <summary>
        /// Creates an exception instance.
        /// </summary>
        public StreamException()
            : base()
        {
        }


        /// <summary>
        /// Creates an exception instance.
        /// </summary>
        public StreamException(string message)
            : base(message)
        {
        }
        
    }

    #endregion
}

/*
 * Defines exception types for PDF failures, each passing a message and inner exception to its
 * base. Four derive from pdfException, so catching pdfException handles them all.
 * pdfGenericIOException derives from Exception directly, so that catch misses it.
 */
using System;

namespace SydeMex.WinForms
{
    class pdfException : Exception
    {
        /// <summary>
        /// The wrapped exception becomes InnerException, keeping the original cause and its stack
        /// trace reachable.
        /// </summary>
        public pdfException(String message, Exception ex)
            : base(message, ex)
        { }
    }

    class pdfImageNotFoundException : pdfException
    {
        public pdfImageNotFoundException(String message, Exception ex)
            : base(message, ex)
        { }
    }

    class pdfBufferErrorException : pdfException
    {
        public pdfBufferErrorException(String message, Exception ex)
            : base(message, ex)
        { }
    }

    class pdfWritingErrorException : pdfException
    {
        public pdfWritingErrorException(String message, Exception ex)
            : base(message, ex)
        { }
    }

    class pdfImageIOException : pdfException
    {
        public pdfImageIOException(String message, Exception ex)
            : base(message, ex)
        { }
    }

    class pdfGenericIOException : System.Exception
    {
        public pdfGenericIOException(String message, Exception ex)
            : base(message, ex)
        { }
    }
}

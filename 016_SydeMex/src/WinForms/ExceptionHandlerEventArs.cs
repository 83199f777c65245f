/*
 * Event data that pairs an exception with a saved XML string; handlers can set Handled, but the
 * other properties are fixed once constructed.
 */
using System;

namespace SydeMex.WinForms
{
    public class ExceptionHandlerEventArs : EventArgs {

        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
        public string LastSuccessfulState { get; private set; }
        public ExceptionHandlerEventArs(Exception exception,
                                        string savedXML) {
            // Each new instance starts unhandled until a handler sets Handled.
            Handled = false;
            LastSuccessfulState = savedXML;            
            Exception = exception; 
        }
    }
}

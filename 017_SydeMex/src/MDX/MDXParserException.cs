using System;
using System.Collections.Generic;

namespace MDX
{
    /// <summary>An expression the parser could not read, with the parser's messages.</summary>
    internal class MDXParserException : Exception
    {
        internal MDXParserException(params Message[] messages)
            : base(messages.Length > 0 ? messages[0].Text : "MDX parser error")
        {
            Messages = new List<Message>(messages);
        }

        internal List<Message> Messages { get; private set; }
    }
}

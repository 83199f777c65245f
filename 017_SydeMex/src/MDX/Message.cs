/*
 * Carries one parser message's text, and the shown constructor always sets its type to Error.
 */
namespace MDX
{
    /// <summary>A message of the parser.</summary>
    internal class Message
    {
        internal Message(string text)
        {
            Text = text;
            Type = MessageType.Error;
        }

        internal string Text { get; private set; }

        internal MessageType Type { get; private set; }
    }
}

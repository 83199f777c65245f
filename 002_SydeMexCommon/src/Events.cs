/*
 * Declares three internal event-handler delegates, each taking a sender object and its own
 * event-argument type.
 */
using System.Windows.Forms;

namespace SydeMex.Common
{
	internal delegate void EventGripSizeClick(object sender, EventGripSizeClickArg e);
	internal delegate void EventSerializeProcessing(object sender, EventSerializeProcessingArgs e);
	internal delegate void EventPropertyListGetter(object sender, EventPropertyListGetterArgs e);
}

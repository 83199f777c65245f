/*
 * Passes requests from the Silverlight control to the hosting page's JavaScript and sends the
 * responses back to the caller. Each request gets a new Guid, is zipped, and is passed to a page
 * function named after the communication Guid or, if that is empty, the control name. The page
 * returns results through ReceiveCallback, which matches them by Guid to stored callbacks and
 * otherwise hands them to LoadResponse.
 */
using System;
using System.Collections.Generic;
using System.Windows.Browser;

namespace SydeMex.CyriTia.Silverlight
{
	public class CallbackWorker
	{
		private OLAPControl _p;

		private Dictionary<Guid, Action<OLAPResponse>> callbacks = new Dictionary<Guid, Action<OLAPResponse>>();

		internal CallbackWorker(string objectName, OLAPControl page)
		{
			this._p = page;
			// Exposes this instance to page script under objectName, which is how the page can
			// call ReceiveCallback.
			HtmlPage.RegisterScriptableObject(objectName, this);
		}

		internal void SendDataAsync(OLAPRequest data, Action<OLAPResponse> callback = null)
		{
			this._p.WorkBeforeSendData();
			// Set before zipping so the payload carries the Guid that the response is matched by.
			data.RequestGuid = Guid.NewGuid();
			string zipData = OLAPRequest.GetZipData(data);
			if (string.IsNullOrEmpty(HtmlPage.Plugin.Id))
			{
				throw new Exception("The \"id\" property for a silverlight object, described on the asp.net page, must be set. For example: <object  type=\"application/x-silverlight-2\" id=\"my_silverlight\" ...");
			}
			if (string.IsNullOrEmpty(this._p._communicationGuid))
			{
				((ScriptObject)HtmlPage.Window).Invoke(this._p.ControlName + "_sc", new object[] { zipData, HtmlPage.Plugin.Id });
			}
			else
			{
				((ScriptObject)HtmlPage.Window).Invoke(this._p._communicationGuid + "_sc", new object[] { zipData, HtmlPage.Plugin.Id });
			}
			// A null callback is stored too; ReceiveCallback then falls back to LoadResponse.
			this.callbacks.Add(data.RequestGuid, callback);
		}

		[ScriptableMember]
		public void ReceiveCallback(string result)
		{
			OLAPResponse response = OLAPResponse.DeSerializeResponse(result);
			Action<OLAPResponse> action;
			// An unknown Guid leaves action null, so the response goes to LoadResponse.
			this.callbacks.TryGetValue(response.RequestGuid, out action);
			this.callbacks.Remove(response.RequestGuid);
			this._p.WorkAfterCallback();
			if (action != null)
			{
				action(response);
			}
			else
			{
				this._p.LoadResponse(response);
			}
		}
	}
}

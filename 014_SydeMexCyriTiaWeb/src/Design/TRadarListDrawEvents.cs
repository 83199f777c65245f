/*
 * Declares five delegate types; each takes the sender plus an argument object of its own type, so
 * a handler must match that exact signature to be attached.
 */
namespace SydeMex.CyriTia.Web.Design
{
  internal delegate void TEventDrawRadarListItem(object sender, TEventDrawRadarListItemArgs arg);

  internal delegate void TEventBeforFocusedItemChanged(object sender, TEventBeforFocusedItemChangedArgs e);
  internal delegate void TEventAfterManagering(object sender, TEventAfterManageringArgs e);
  internal delegate void TEventMouseItemDown(object sender, TEventMouseItemDownArgs arg);
    
  internal delegate void TEventBIChanged(object sender, TEventBIChangedArgs e);
}

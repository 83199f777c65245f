/*
 * Declares seven public delegate types; each passes the sender and one argument object of its own
 * type, so any attached handler must have exactly that two-parameter signature.
 */
namespace SydeMex.CyriTia.Web
{
  public delegate void TDefineIndexEvent(object Sender, TDefineIndexArgs e);
  public delegate void TCalculateFieldEvent(object Sender, TCalculateFieldArgs e);
  public delegate void TBeforeReadFactTableEvent(object Sender, TBeforeReadFactTableArgs Args);
  public delegate void TAfterReadFactTableEvent(object Sender, TAfterReadFactTableArgs Args);
  public delegate void TOnReadFactTableEvent(object Sender, TOnReadFactTableArgs Args);
  public delegate void TAfterReadDatabaseEvent(object Sender, TAfterReadDatabaseArgs Args);
  public delegate void TAggregateEvent(object Sender, TAggregateArgs Args);
}

/*
 * Generic handler taking a sender and a TEventDataChanged<T> argument, returning nothing.
 */
namespace SydeMex.CommonChart
{
    internal delegate void HandlerDataChanged<T>(object sender, TEventDataChanged<T> arg);

}

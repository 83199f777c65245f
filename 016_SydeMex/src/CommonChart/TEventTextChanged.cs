/*
 * Handler signature taking a sender and TEventTextChangedArgs, returning nothing.
 */
namespace SydeMex.CommonChart
{
    internal delegate void TEventTextChanged(object sender,TEventTextChangedArgs arg);

}

/*
 * Callback signature that passes an AdmanState value to listeners when the state changes.
 */
namespace Adman
{
    
    public delegate void StateChangedDelegate(AdmanState state);
	
}

/*
 * Callback signature that reports a current position and a total length as floats.
 */
namespace Adman
{
	
	public delegate void ChangeProgressDelegate(float position, float length);
	
	
}

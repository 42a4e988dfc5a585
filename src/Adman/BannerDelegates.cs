/*
 * Declares two callback signatures: one with no arguments, one taking a string.
 */
namespace Adman
{
	
	public delegate void BannerEmptyDelegate();
	public delegate void BannerStringDelegate(string val);
	
}

/*
 * Two connection kinds, wifi and three_g, in lowercase underscore naming.
 */
namespace FyberPlugin
{
	public enum UserConnection
	{
		wifi, three_g
	}
}

/*
 * Four orientation values, including unknown, declared in lowercase.
 */
namespace FyberPlugin
{
	public enum UserSexualOrientation
	{
		straight, bisexual, gay, unknown
	}
}

/*
 * Three gender values, male, female and other, in lowercase.
 */
namespace FyberPlugin
{
	public enum UserGender
	{
		male, female, other
	}
}

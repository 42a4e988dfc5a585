/*
 * Nine ethnicity values in lowercase underscore naming, ending with other.
 */
namespace FyberPlugin
{
	public enum UserEthnicity
	{
		asian, black, hispanic, indian, middle_eastern, native_american, pacific_islander, white, other
	}
}

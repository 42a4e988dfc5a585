/*
 * Five marital status values, from single through engaged, in lowercase.
 */
namespace FyberPlugin
{
	public enum UserMaritalStatus
	{
		single, relationship, married, divorced, engaged
	}
}

/*
 * Nine education levels, from other and none up to doctorate.
 */
namespace FyberPlugin
{
	public enum UserEducation
	{
		other, none, high_school, in_college, some_college, associates, bachelors, masters, doctorate
	}
}

/*
 * Defines enums for log verbosity, event recording outcomes and user gender, each starting at
 * zero.
 */
namespace Analytics
{
		
    public enum LogLevel
	{
		None = 0,
		CriticalOnly,
		Debug,
		All,
	}
	
	public enum EventRecordStatus
	{
		Failed = 0,
		Recorded,
		UniqueCountExceeded,
		ParamsCountExceeded,
		LogCountExceeded,
		LoggingDelayed,
	}

	public enum UserGender
	{
		None = 0,
		Male,
		Female
	}

}

/*
 * Severity levels for reported errors, Debug to Critical; zero is Undefined.
 */
namespace GameAnalyticsSDK
{
	public enum GAErrorSeverity
	{
	    Undefined = 0,
	    Debug,
	    Info,
	    Warning,
	    Error,
	    Critical,
	}
}

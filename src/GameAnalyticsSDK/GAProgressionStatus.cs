/*
 * Progression states Start, Complete or Fail; zero means Undefined.
 */
namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus {
	    Undefined = 0,
	    Start,
	    Complete,
	    Fail
	}
}

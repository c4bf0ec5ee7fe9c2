/*
 * Whether a resource event is a Source or Sink; zero means Undefined.
 */
namespace GameAnalyticsSDK
{
	public enum GAResourceFlowType
	{
	    Undefined = 0,
	    Source,
	    Sink
	}
}

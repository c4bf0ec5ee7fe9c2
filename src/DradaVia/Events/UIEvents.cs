/*
 * Static pop-up events that pass on the count of pop-ups still active. Each Send method calls
 * subscribers only when at least one is attached.
 */
using UnityEngine;

namespace DradaVia.Events
{	
	public class UIEvents
	{	
		#region delegates
		public delegate void BasicEvent();
		public delegate void BasicEvent1ArgInt( int x);
		#endregion
		
		// pop up shown
		public static event BasicEvent1ArgInt PopUpShown;
	
		public static void SendPopUpShownEvent( int totalActivePopUps)
		{
			// The null check skips the call when nothing has subscribed, which would otherwise
			// throw.
			if( PopUpShown != null)
				PopUpShown( totalActivePopUps);
		}
		
		// pop up closed
		public static event BasicEvent1ArgInt PopUpClosed;
	
		public static void SendPopUpClosedEvent( int totalActivePopUps)
		{
			if( PopUpClosed != null)
				PopUpClosed( totalActivePopUps);
		}
	}
}

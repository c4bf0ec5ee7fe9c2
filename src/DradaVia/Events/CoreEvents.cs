/*
 * Holds a static back-press event that other code raises through SendSystemBackPressedEvent, which
 * does nothing when no handler is subscribed.
 */
using UnityEngine;

namespace DradaVia.Events
{
	public class CoreEvents
	{
		public delegate void BasicEvent();
		public static event BasicEvent SystemBackPressed;
		
		public static void SendSystemBackPressedEvent()
		{
			if( SystemBackPressed != null)
				SystemBackPressed();
		}
	}
}

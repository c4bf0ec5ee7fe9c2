/*
 * Names the shared systems. Values are implicit and count up from SERVER at 0, and the trailing
 * comments note some of the indices.
 */
using UnityEngine;

public class SharedSystems
{
	public enum Systems
	{
	    SERVER,
	    OS_MESSAGES,
	    HTTP_REQUEST,
	    HTTP_RESPONSE,
	    HTTP_PRETTY_RESPONSE,
	    SERVER_OBJECT,
	    SERVER_CACHE, // 6
	    ANALYTICS,
	    UA_ANALYTICS,
	    AUDIO,
	    SCREEN_MANAGER,
	    POPUP_MANAGER, // 11
	    DRAG_AND_DROP,
	    QUEST,
	    UIIMAGE_PICKER,
	    CAMERA_FEED,
	    CORE, // 16
	    WEB_IMAGE,
	    FACEBOOK_HELPER,
	    MARKET,
	    ADS,
	    GDPR, // 21
	    TEXT_MANAGER,
	    UPGRADES_SERVER,
	    APPS_FLYER,
	    DEBUG_UTILS,
	    MENU_MEDIATOR, // 26
	    NOTIFICATIONS,
	    SAVE_DATA,
	    EVERYPLAY,
	    CROSS_PROMOTION,
	    GAME_SETTINGS, // 31
	    MUTATION_HISTORY,
	    SPECIAL_OFFER,
		XPSYSTEM,
		ECONOMY, // 35
		THEME_MANAGER,
		NETWORK_MANAGER,
		/// <summary>
		/// MAX_SYSTEMS comes last, so its value, 38, equals the number of systems listed before it.
		/// </summary>
		MAX_SYSTEMS, // 38
	}
}

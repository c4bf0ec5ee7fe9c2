/*
 * Declares a level-select screen that adds nothing to the UI.Screen base.
 */
using UnityEngine;
using UILabel = UnityEngine.UI.Text;
using DradaVia.Utils;

public class LevelSelectScreen : UI.Screen
{	
	
}

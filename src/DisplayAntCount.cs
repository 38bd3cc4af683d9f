/*
 * Draws a small centered HUD box with an ant icon and the text "Goal: landed of needed". Start
 * finds the level clear and waypoint pathing components by object and type name. OnGUI reads their
 * properties through late-bound lookups, caching the needed count once and refreshing the landed
 * count on every GUI pass.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DisplayAntCount : MonoBehaviour
{
	public object waypointPathingScript;
	
	public object levelClearScreenScript;
	
	public int antCount;
	
	public int numAntsLanded;
	
	public int numAntsNeededToWin;
	
	public bool haveGatheredLevelInfo;
	
	public Texture antTexture;
	
	public GUIStyle textStyle;
	
	public virtual void Start()
	{
		haveGatheredLevelInfo = false;
		levelClearScreenScript = GameObject.Find( "MAIN" ).GetComponent( "LevelClearScreen" );
		waypointPathingScript = GameObject.Find( "PlayerCam" ).GetComponent( "WaypointPathing" );
	}
	
	public virtual void OnGUI()
	{
		if ( !(haveGatheredLevelInfo) )
		{
			// Read only on the first GUI pass and then kept, so later changes to the required
			// count are not shown.
			numAntsNeededToWin = RuntimeServices.UnboxInt32( UnityRuntimeServices.GetProperty( levelClearScreenScript, "numOfAntsNeededToWin" ) );
			haveGatheredLevelInfo = true;
		}
		numAntsLanded = RuntimeServices.UnboxInt32( UnityRuntimeServices.GetProperty( levelClearScreenScript, "numOfAntsLanded" ) );
		// The box is hidden while the camera path property is true. Example: at Screen.width 800
		// the 120-wide box starts at x 340, centering it.
		if ( !(RuntimeServices.ToBool( UnityRuntimeServices.GetProperty( waypointPathingScript, "checkToRunCameraPathing" ) )) )
		{
			GUI.Box( new Rect( Screen.width / 2 - 60, 0, 120, 30 ), string.Empty );
			GUI.Label( new Rect( Screen.width / 2 - 57, 0, 36, 30 ), antTexture );
			GUI.Label( new Rect( Screen.width / 2 - 30, 8, 80, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( RuntimeServices.op_Addition( "Goal: ", numAntsLanded.ToString() ), " of " ), numAntsNeededToWin.ToString() ), textStyle );
		}
	}
}

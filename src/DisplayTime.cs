/*
 * Draws an elapsed-time readout as mm:ss in the top-left corner, measured from the value the
 * waypoint pathing component reports as time elapsed before play.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DisplayTime : MonoBehaviour
{
	public float timer;
	
	public int minutes;
	
	public int seconds;
	
	public Texture timerTexture;
	
	public GUIStyle timerStyle;
	
	public object waypointPathingScript;
	
	public object LevelClearScreenScript;
	
	public virtual void Start()
	{
		waypointPathingScript = GameObject.Find( "PlayerCam" ).GetComponent( "WaypointPathing" );
		LevelClearScreenScript = GameObject.Find( "MAIN" ).GetComponent( "LevelClearScreen" );
	}
	
	public virtual void OnGUI()
	{
		// Example: Time.time 130.5 minus 5 gives 125.5, so minutes is 2 and seconds is 5, drawn as
		// "02:05"; the truncating casts drop the fraction.
		timer = RuntimeServices.UnboxSingle( RuntimeServices.InvokeBinaryOperator( "op_Subtraction", (Time.time), (UnityRuntimeServices.GetProperty( waypointPathingScript, "timeElapsedBeforePlay" )) ) );
		minutes = (int)(timer / 60);
		seconds = (int)(timer % 60);
		// Shown only when the camera path property is false and the level clear screen flag equals
		// false.
		if ( !(RuntimeServices.ToBool( UnityRuntimeServices.GetProperty( waypointPathingScript, "checkToRunCameraPathing" ) )) && RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( LevelClearScreenScript, "shouldShowLevelClearScreen" ), false ) )
		{
			GUI.Box( new Rect( 0, 0, 75, 30 ), string.Empty );
			GUI.Label( new Rect( 5, 0, 32, 32 ), timerTexture );
			GUI.Label( new Rect( 35, 8, 30, 20 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( minutes.ToString( "00" ), ":" ), seconds.ToString( "00" ) ), timerStyle );
		}
	}
}

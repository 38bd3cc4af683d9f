/*
 * Moves this object's GUITexture over one of two power-up slots and toggles it on each GUI pass.
 * It uses late-bound reads of the first power-up GUI script, that slot's texture, and the power-up
 * manager.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GUI_ActivePowerUp : MonoBehaviour
{
	public object gui_powerUp1Script;
	
	public object gui_powerUp1;
	
	public object playerCam;
	
	public object waypointScript;
	
	public object levelClearScreenScript;
	
	public object powerUp_Manager;
	
	public virtual void Start()
	{
		gui_powerUp1Script = GameObject.Find( "GUI_PowerUp1" ).GetComponent( "GUI_PowerUp1" );
		gui_powerUp1 = GameObject.Find( "GUI_PowerUp1" ).guiTexture;
		playerCam = GameObject.Find( "PlayerCam" );
		waypointScript = UnityRuntimeServices.Invoke( playerCam, "GetComponentInChildren", new object[]{ typeof(WaypointPathing) }, typeof(MonoBehaviour) );
		levelClearScreenScript = GameObject.Find( "MAIN" ).GetComponent( "LevelClearScreen" );
		powerUp_Manager = GameObject.Find( "MAIN" ).GetComponent( "PowerUp_Manager" );
		// Starts hidden; OnGUI decides visibility from then on.
		this.guiTexture.enabled = false;
	}
	
	public virtual void OnGUI()
	{
		// The first else below belongs to the isActive test and the last to this texture test, so
		// when the slot texture equals the script's Blank value the marker is hidden.
		if ( !(RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( gui_powerUp1, "texture" ), UnityRuntimeServices.GetProperty( gui_powerUp1Script, "Blank" ) )) )
		if ( RuntimeServices.ToBool( UnityRuntimeServices.GetProperty( gui_powerUp1Script, "isActive" ) ) )
		{
			// Positions are in normalized screen coordinates. While isActive is true the marker
			// moves to the first slot and shows only while powerUp1 is non-null; otherwise it
			// moves to the second slot and follows powerUp2.
			transform.position = new Vector3( 0.200f, 0.095f, 0 );
			if ( !(RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( powerUp_Manager, "powerUp1" ), null )) )
			this.guiTexture.enabled = true;
			else
			this.guiTexture.enabled = false;
		}
		else
		{
			transform.position = new Vector3( 0.320f, 0.095f, 0 );
			if ( !(RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( powerUp_Manager, "powerUp2" ), null )) )
			this.guiTexture.enabled = true;
			else
			this.guiTexture.enabled = false;
		}
		else
		this.guiTexture.enabled = false;
	}
}

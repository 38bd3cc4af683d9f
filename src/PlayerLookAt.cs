using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class PlayerLookAt : MonoBehaviour
{
	/// <summary>
	/// Holds the CannonMovement component found on "CannonBase"; every access goes through
	/// late-bound property lookups, so a misspelled member name fails only at run time.
	/// </summary>
	public object CannonMovementScript;
	public object PUManagerScript;
	public PlayerLookAt()
	{
		this.CannonMovementScript = null;
		this.PUManagerScript = null;
	}
	public virtual void Start()
	{
		// GameObject.Find returns null when no object has that name, and the GetComponent call on
		// it then throws, so both scene objects must exist before Start runs.
		this.CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		this.PUManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		return;
	}
	public virtual void Update()
	{
		// Steering runs only while the cannon has a fired object and its readyToLerp flag is true;
		// otherwise the object keeps whatever rotation it had.
		if (!RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "firedObject"), null) && RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "readyToLerp")))
		{
			// Once the fired object reports a collision, steering stops for good each frame.
			if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "firedObject"), "GetComponent", new object[]{"HandlePlayerCollision"}), "playerHasCollided")))
			{
				return;
			}
			object aimPoint = UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "firedObject"), "transform"), "position");
			// Aim point is the current position plus the unit velocity direction, one unit ahead
			// along the flight path: position (0,5,0) with velocity (3,0,4) gives (0.6,5,0.8).
			aimPoint = RuntimeServices.InvokeBinaryOperator("op_Addition", aimPoint, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "firedObject"), "rigidbody"), "velocity"), "normalized"));
			if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "firedObject"), "GetComponentInChildren", new object[]{typeof(PowerUp_JetPack)}), "jetpackInUse")))
			{
				// With the jetpack in use, the aim keeps the object's own height, so it turns only
				// horizontally and never tilts up or down.
				UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "firedObject"), "transform"), "LookAt", new object[]{new Vector3(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(aimPoint, "x")), RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "firedObject"), "transform"), "position"), "y")), RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(aimPoint, "z")))}, typeof(MonoBehaviour));
			}
			else
			{
				// An active parachute leaves the rotation untouched.
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "firedObject"), "GetComponentInChildren", new object[]{typeof(PowerUp_Parachute)}), "parachuteIsActive")))
				{
					return;
				}
				// Otherwise the object faces the full flight direction, pitch included.
				UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "firedObject"), "transform"), "LookAt", new object[]{new Vector3(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(aimPoint, "x")), RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(aimPoint, "y")), RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(aimPoint, "z")))}, typeof(MonoBehaviour));
			}
		}
	}
	public virtual void Main()
	{
	}
}

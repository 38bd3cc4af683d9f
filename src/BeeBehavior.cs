/*
 * Makes this object aim at whatever the cannon last fired and shoot stinger projectiles at it.
 * Start caches the cannon's script and the StingerPos child. Each Update then turns the bee toward
 * a point ahead of the fired object. While the cannon reports nothing loaded, Update also calls
 * FireMissle, which shoots at most once per 0.75 seconds and then prunes far-away stingers through
 * DeleteMissles. The cannon script is reached only through late-bound property lookups, so its
 * objectIsLoaded and firedObject members must exist at run time.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class BeeBehavior : MonoBehaviour
{
	public object cannonMovementScript;
	public object stingerPos;
	public object missleToFire;
	public GameObject missleToFirePrefab;
	public object nextMissleToFire;
	public UnityScript.Lang.Array firedMissles = new UnityScript.Lang.Array();
	public object calculatedDistance;
	/// <summary>
	/// Holds the Time.time of the last shot, not a wait; FireMissle compares the current time
	/// against it plus 0.75.
	/// </summary>
	public object timeUntilNextMissle;
	public virtual void Start()
	{
		cannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		stingerPos = transform.Find("StingerPos");
		timeUntilNextMissle = Time.time;
	}
	public virtual void Update()
	{
		FacePlayer();
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(cannonMovementScript, "objectIsLoaded"), false))
		{
			FireMissle();
		}
	}
	public virtual void FacePlayer()
	{
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(cannonMovementScript, "firedObject"), null))
		{
			// The lead factor grows with range: 25 within 100 units, 30 above 100 and below 200,
			// and 35 at 200 or more.
			if (!(Vector3.Distance((Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(cannonMovementScript, "firedObject"), "transform"), "position"), transform.position) > 100))
			{
				calculatedDistance = 25;
			}
			else if (!(Vector3.Distance((Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(cannonMovementScript, "firedObject"), "transform"), "position"), transform.position) <= 100) && !(Vector3.Distance((Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(cannonMovementScript, "firedObject"), "transform"), "position"), transform.position) >= 200))
			{
				calculatedDistance = 30;
			}
			else if (!(Vector3.Distance((Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(cannonMovementScript, "firedObject"), "transform"), "position"), transform.position) < 200))
			{
				calculatedDistance = 35;
			}
			// Aims at the target's position plus velocity × deltaTime × lead factor; e.g. velocity
			// (0,0,40), deltaTime 0.02 and factor 25 put the aim point 20 units ahead along z.
			UnityRuntimeServices.Invoke(transform, "LookAt", new object[] {Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(cannonMovementScript, "firedObject"), "transform"), "position"), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(cannonMovementScript, "firedObject"), "rigidbody"), "velocity"), Time.deltaTime), calculatedDistance))}, typeof(MonoBehaviour));
		}
	}
	public virtual void FireMissle()
	{
		// Fires only once at least 0.75 seconds have passed since the last shot, however often
		// Update calls this.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", Time.time, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", timeUntilNextMissle, 0.75f))))
		{
			nextMissleToFire = Instantiate(missleToFirePrefab, (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(stingerPos, "transform"), "position"), (Quaternion)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(stingerPos, "transform"), "rotation"));
			missleToFire = nextMissleToFire;
			// Launches the stinger along StingerPos's local up axis with a force of 25000 in the
			// default force mode.
			UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(missleToFire, "rigidbody"), "AddForce", new object[] {Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(stingerPos, "transform"), "up"), "normalized"), 25000)}, typeof(MonoBehaviour));
			timeUntilNextMissle = Time.time;
			// Pruning runs only after a shot, so stingers are cleaned up at the firing rate.
			DeleteMissles();
		}
	}
	public virtual void DeleteMissles()
	{
		// Rebuilt from every object tagged Stinger on each call, so it can include stingers fired
		// by any bee, not just this one.
		firedMissles = ((UnityScript.Lang.Array)(GameObject.FindGameObjectsWithTag("Stinger")));
		int i;
		for (i = 0; i < firedMissles.length; i++)
		{
			// Stingers more than 750 units from this bee are destroyed; those at exactly 750 stay.
			if (!(Vector3.Distance((Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(firedMissles[i], "transform"), "position"), transform.position) <= 750))
			{
				Destroy(((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce(firedMissles[i], typeof(UnityEngine.Object)))));
				// Removing shifts the next element into index i, so i is visited again.
				firedMissles.RemoveAt(i);
				i--;
			}
		}
	}
}

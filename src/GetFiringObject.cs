/*
 * Keeps the last object touching this collider in ObjToBeFired and logs its name, updating on
 * first contact and on every physics step the contact lasts.
 */
using System;
using UnityEngine;

[Serializable]
public class GetFiringObject : MonoBehaviour
{
	public GameObject ObjToBeFired;
	
	public virtual void OnCollisionEnter( Collision firingObject )
	{
		ObjToBeFired = firingObject.gameObject;
		print( "COLLISION: " + ObjToBeFired.name );
	}

	public virtual void OnCollisionStay( Collision firingObject )
	{
		ObjToBeFired = firingObject.gameObject;
		print( "COLLISION: " + ObjToBeFired.name );
	}
}

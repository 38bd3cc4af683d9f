/*
 * Destroys the projectile on its first collision with anything except objects named Bee or
 * Stinger, so it survives touching bees and other stingers and ends on any other contact.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class HandleStingerCollision : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision collidedObject)
	{
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(collidedObject.gameObject, "name"), "Bee") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(collidedObject.gameObject, "name"), "Stinger"))
		{
			Destroy(this.gameObject);
		}
	}
}

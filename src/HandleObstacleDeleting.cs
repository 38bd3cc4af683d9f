/*
 * Destroys the obstacle this is attached to as soon as it enters the trigger of an object named
 * StraightPathDestroyPoint, matched by name only.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class HandleObstacleDeleting : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider colliderObject)
	{
		if (colliderObject.gameObject.name == "StraightPathDestroyPoint")
		{
			Destroy(this.gameObject);
		}
	}
}

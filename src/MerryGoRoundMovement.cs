/*
 * Spins the object about the world Y axis at 20 degrees per second in the negative direction,
 * independent of frame rate.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class MerryGoRoundMovement : MonoBehaviour
{
	public virtual void Update()
	{
		transform.Rotate(0, -20 * Time.deltaTime, 0, Space.World);
	}
}

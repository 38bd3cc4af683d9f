/*
 * Declares FeatureType, numbered from zero, plus an empty behaviour.
 */
using System;
using UnityEngine;
[Serializable]
public enum FeatureType : int
{
	Mountains,
	Hills,
	Plateaus
}

[Serializable]
public class TerrainToolkitEnums : MonoBehaviour
{
	public virtual void Main()
	{
	}
}

/*
 * Moves an obstacle in one of two ways, chosen once on the first Update from its GameObject's
 * name. Bird, boat and dolphin pivots rotate in place each frame. An object named
 * StraightPathSpawnPoint instead acts as a spawner: it instantiates obstacle prefabs at random
 * intervals, slides every one it spawned toward StraightPathDestroyPoint, and destroys each one
 * near the end. Objects with any other name get neither flag and do nothing each frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class ObstacleMovement : MonoBehaviour
{
	public bool radialPath;
	public bool straightPath;
	public bool needToCheckPathType;
	public object objectToSpawn;
	public GameObject objectToSpawnPrefab;
	public object straightPathSpawnPoint;
	public object straightPathDestroyPoint;
	public UnityScript.Lang.Array spawnedObstacles = new UnityScript.Lang.Array();
	public Vector3 pointToSpawn;
	/// <summary>
	/// Holds the Time.time of the last spawn, or of path setup, and is the base for the next random
	/// delay.
	/// </summary>
	public object timeUntilSpawn;
	public bool isLerping;
	/// <summary>
	/// Serves as the bird's turn speed in degrees per second and, for the spawner, as the random X
	/// of the latest spawn.
	/// </summary>
	public float randomValue;
	/// <summary>
	/// Never changed in this class; it chooses the rotation direction in RadialPathMovement.
	/// </summary>
	public bool counterClockwiseTurn;
	public virtual void Start()
	{
		radialPath = false;
		straightPath = false;
		needToCheckPathType = true;
		straightPathSpawnPoint = GameObject.Find("StraightPathSpawnPoint");
		straightPathDestroyPoint = GameObject.Find("StraightPathDestroyPoint");
	}
	public virtual void Update()
	{
		// The check runs once; after that the two flags decide the behaviour for the object's
		// lifetime.
		if (needToCheckPathType)
		{
			DeterminePathMovementType();
			needToCheckPathType = false;
		}
		if (radialPath)
		{
			RadialPathMovement();
		}
		else if (straightPath)
		{
			StraightPathMovement();
		}
	}
	public virtual void DeterminePathMovementType()
	{
		if (transform.gameObject.name == "BirdPivot")
		{
			radialPath = true;
			// Integer Range excludes the maximum, so the bird turns at 50 to 84 degrees per
			// second.
			randomValue = UnityEngine.Random.Range(50, 85);
		}
		else if (transform.gameObject.name == "BoatPivot")
		{
			radialPath = true;
		}
		else if (transform.gameObject.name == "DolphinPivot")
		{
			radialPath = true;
		}
		else if (transform.gameObject.name == "StraightPathSpawnPoint")
		{
			straightPathSpawnPoint = GameObject.Find("StraightPathSpawnPoint");
			straightPath = true;
			// Starts the spawn timer here, so the first spawn comes at least 3 seconds after
			// setup.
			timeUntilSpawn = Time.time;
		}
	}
	public virtual void RadialPathMovement()
	{
		// The dolphin turns about the world Z axis at 35 degrees per second, with direction only
		// flipping the sign. The boat pivot uses 12 degrees per second about Y only when
		// counterClockwiseTurn is set, and otherwise falls to the randomValue rotation used by
		// every other pivot.
		if (counterClockwiseTurn)
		{
			if (transform.gameObject.name == "BoatPivot")
			{
				transform.Rotate(0, -12 * Time.deltaTime, 0, Space.World);
			}
			else if (transform.gameObject.name == "DolphinPivot")
			{
				transform.Rotate(0, 0, -35 * Time.deltaTime, Space.World);
			}
			else
			{
				transform.Rotate(0, -randomValue * Time.deltaTime, 0, Space.World);
			}
		}
		else if (transform.gameObject.name == "DolphinPivot")
		{
			transform.Rotate(0, 0, 35 * Time.deltaTime, Space.World);
		}
		else
		{
			transform.Rotate(0, randomValue * Time.deltaTime, 0, Space.World);
		}
	}
	public virtual void StraightPathMovement()
	{
		// Range(3, 15) is drawn again every frame, so the delay is not fixed. The spawn happens on
		// the first frame whose draw, 3 to 14 seconds, has elapsed since the last spawn, so it can
		// come as early as 3 seconds and comes by 14 at the latest.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", Time.time, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", timeUntilSpawn, UnityEngine.Random.Range(3, 15)))))
		{
			// Picks an X inset 5 units from each edge of the spawn collider's bounds.
			randomValue = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityEngine.Random), "Range", new object[] {Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(straightPathSpawnPoint, "transform"), "collider"), "bounds"), "min"), "x"), 5f), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(straightPathSpawnPoint, "transform"), "collider"), "bounds"), "max"), "x"), 5f)}, typeof(MonoBehaviour)));
			// Spawns at that X, 15 above and 10 behind the spawn point.
			pointToSpawn = new Vector3(randomValue, Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(straightPathSpawnPoint, "transform"), "position"), "y"), 15f)), Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(straightPathSpawnPoint, "transform"), "position"), "z"), 10f)));
			// Spawned obstacles keep identity rotation and are tracked in spawnedObstacles so this
			// spawner can move and destroy them.
			objectToSpawn = Instantiate(objectToSpawnPrefab, pointToSpawn, Quaternion.identity);
			spawnedObstacles.Push(objectToSpawn);
			timeUntilSpawn = Time.time;
		}
		if (spawnedObstacles != null)
		{
			// Movement runs every frame, whether or not a spawn happened.
			LerpObstaclesTowardsGoal();
		}
	}
	public virtual void LerpObstaclesTowardsGoal()
	{
		int i;
		for (i = 0; i < spawnedObstacles.length; i++)
		{
			// Each obstacle advances 125 units per second toward the destroy point without
			// overshooting it; e.g. at 60 fps that is about 2.08 units a frame.
			Vector3 nextPos = Vector3.MoveTowards((Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(spawnedObstacles[i], "transform"), "position"), (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(straightPathDestroyPoint, "transform"), "position"), 125 * Time.deltaTime);
			object obstacle = (spawnedObstacles[i]);
			object obstacleTransform = (UnityRuntimeServices.GetProperty(obstacle, "transform"));
			Boo.Lang.Runtime.RuntimeServices.SetProperty(obstacleTransform, "position", nextPos);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(obstacle, "transform", obstacleTransform)});
			// Obstacles closer than 40 units to the destroy point are destroyed and dropped from
			// the list before they reach it.
			if (!(Vector3.Distance((Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(spawnedObstacles[i], "transform"), "position"), (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(straightPathDestroyPoint, "transform"), "position")) >= 40f))
			{
				Destroy(((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce(spawnedObstacles[i], typeof(UnityEngine.Object)))));
				// Removing shifts the next obstacle into index i, so i is visited again.
				spawnedObstacles.RemoveAt(i);
				i--;
			}
		}
	}
}

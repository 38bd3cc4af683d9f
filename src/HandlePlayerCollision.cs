/*
 * Decides what happens to a fired ant when its physics body hits something, sorting each hit by
 * the other object's name or tag into food, landing target, plain obstacle or harmful obstacle.
 * OnCollisionEnter records the hit time, hides the flight gear, stops the jetpack sound, plays a
 * voice line, raises one of four run flags and stores the hit object in foodObject, targetTable or
 * obstacleObject. Update then calls the matching collidedWith method every frame while its flag
 * stays up. Each of those freezes the ant and, once its delay since timeOfCollision has passed,
 * scores if needed, destroys objects and reloads the cannon. Nearly every call goes through
 * UnityScript runtime services, so members such as foodBonus or firedObject are looked up by name
 * at run time, and a misspelled name fails only when that line runs.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityScript;
using Boo;
using UnityScript.Lang;

[Serializable]
public class HandlePlayerCollision : MonoBehaviour
{
	/// <summary>
	/// Holds this component's own GameObject, set in Start and typed as object, so the collision
	/// code reaches its transform, animation and gameObject through run-time lookups.
	/// </summary>
	public System.Object playerCollider = null;
	/// <summary>
	/// The CannonMovement component on the scene object CannonBase. Its objectIsLoaded,
	/// objectToFire and firedObject values decide whether a hit counts and whether it scores, and
	/// its Reload is called once this ant is finished.
	/// </summary>
	public System.Object cannon = null;
	/// <summary>
	/// Boxed Time.time of the latest counted hit. The collidedWith methods add 0.2 or 2 seconds to
	/// it at run time to decide when to resolve, and a new hit overwrites it, which restarts any
	/// pending delay.
	/// </summary>
	public System.Object timeOfCollision = null;
	/// <summary>
	/// The four run flags are set by OnCollisionEnter and polled by Update, which acts only on the
	/// first raised one in the order food, target, obstacle, harmful. More than one can be up if
	/// the ant hits several things before resolving.
	/// </summary>
	public bool runFoodCollision = false;
	public bool runTargetPicnicTableCollision = false;
	public bool runObstacleCollision = false;
	public bool runHarmfulObstacleCollision = false;
	/// <summary>
	/// The other side of the latest hit of each kind. obstacleObject is shared by plain and harmful
	/// obstacles, so a later hit of either kind replaces it.
	/// </summary>
	public GameObject foodObject = null;
	public GameObject targetTable = null;
	public GameObject obstacleObject = null;
	/// <summary>
	/// The PlayerMovementControls component on this ant; only its collisionPoint is read, as the
	/// point the ant turns to face.
	/// </summary>
	public System.Object playerControls = null;
	public System.Object scoreScript = null;
	/// <summary>
	/// Set true on each hit that passes the cannon check; within this class it is reset only in
	/// Start.
	/// </summary>
	public bool playerHasCollided = false;
	/// <summary>
	/// LevelClearScreen and Score both live on the scene object MAIN and hold the counters that
	/// landings and food raise.
	/// </summary>
	public System.Object LevelClearScreenScript = null;
	/// <summary>
	/// Each sound field holds a scene GameObject found by name in Start. The code plays or stops
	/// its audio component and reads isPlaying to keep voice lines from overlapping.
	/// </summary>
	public System.Object foodGatheredSound = null;
	public System.Object bonusPointsSound = null;
	public System.Object jetpackInUseSound = null;
	public System.Object uhOhSound = null;
	public System.Object legHurtsSound = null;
	public System.Object houstonProblemSound = null;
	public System.Object targetAquiredSound = null;
	
	/// <summary>
	/// Caches every scene lookup once, so the collision code needs objects named CannonBase, MAIN
	/// and the named sound objects to exist when the ant spawns. GameObject.Find returns null for a
	/// missing name, and the GetComponent call chained on it then throws.
	/// </summary>
	public virtual void Start ()
	{
		cannon = UnityEngine.GameObject.Find("CannonBase").GetComponent("CannonMovement");
		playerControls = gameObject.GetComponent("PlayerMovementControls");
		playerCollider = gameObject;
		playerHasCollided = false;
		LevelClearScreenScript = UnityEngine.GameObject.Find("MAIN").GetComponent("LevelClearScreen");
		scoreScript = UnityEngine.GameObject.Find("MAIN").GetComponent("Score");
		foodGatheredSound = UnityEngine.GameObject.Find("Sound_Ant_woohooAlright");
		bonusPointsSound = UnityEngine.GameObject.Find("Sound_Ant_bonusPoint");
		// Within this class the jetpack sound is only ever stopped, on each counted hit.
		jetpackInUseSound = UnityEngine.GameObject.Find("Sound_Jetpack_JetpackInUse");
		uhOhSound = UnityEngine.GameObject.Find("Sound_Ant_uhOh");
		legHurtsSound = UnityEngine.GameObject.Find("Sound_Ant_legHurts");
		houstonProblemSound = UnityEngine.GameObject.Find("Sound_Ant_houstonProblem");
		targetAquiredSound = UnityEngine.GameObject.Find("Sound_Ant_targetAquired");
		
	}
	
	
	/// <summary>
	/// Runs the handler for the first raised flag each frame. A handler keeps running every frame
	/// until its flag is cleared or the ant is destroyed, so its freezing steps repeat while it
	/// waits out its delay.
	/// </summary>
	public virtual void Update ()
	{
		if(runFoodCollision) {
		
			// The handler receives the ant and the stored object, each read through gameObject,
			// and re-reads the object's name to choose its delay.
			collidedWithFoodObject((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), foodObject.gameObject);
		}
		
		else if(runTargetPicnicTableCollision) {		
		
			collidedWithTargetPicnicTable((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), targetTable.gameObject);
		}
		
		else if(runObstacleCollision) {
	
			// obstacleObject serves both this branch and the harmful one below; which handler runs
			// depends only on which flag is up.
			collidedWithObstacle((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), obstacleObject.gameObject);
		}
		
		else if(runHarmfulObstacleCollision) {
		
			collidedWithHarmfulObstacle((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), obstacleObject.gameObject);
		}
	}
	
	
	/// <summary>
	/// Picks one of two food voice lines at random, but stays silent while the target-acquired line
	/// is playing, so the two never overlap.
	/// </summary>
	public virtual void playFoodGatheringSounds ()
	{
		// The integer Random.Range excludes its upper bound, so this yields 1 or 2 with equal odds
		// and 3 is never produced.
		int number = UnityEngine.Random.Range(1, 3);


		if(!Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(targetAquiredSound, "audio")), "isPlaying")))) {
		

			if(number == 1) {

				// AudioSource.Play restarts the clip from its start if that source was already
				// playing.
				UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(foodGatheredSound, "audio")), "Play", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
			}
		
			
			else if(number == 2) {

				UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(bonusPointsSound, "audio")), "Play", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
			}

		}
	}
	
	
	/// <summary>
	/// Plays one of three hurt voice lines picked at random, with no check for a line already
	/// playing.
	/// </summary>
	public virtual void playCollisionSounds ()
	{
		// Range(1, 4) yields 1, 2 or 3, so each branch below has a one-in-three chance and one
		// line always plays.
		int number = UnityEngine.Random.Range(1, 4);

		if(number == 1) {

			UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(uhOhSound, "audio")), "Play", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
		}
		
		else if(number == 2) {

			UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(houstonProblemSound, "audio")), "Play", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
		}
		
		else if(number == 3) {

			UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(legHurtsSound, "audio")), "Play", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
		}
	}
	
	
	/// <summary>
	/// Classifies a hit by testing the other object's name or tag in one fixed else-if chain, so
	/// the first match wins. An object matching nothing raises no flag, but it still has the ant's
	/// gear hidden, its jetpack stopped and its hit time recorded. Because tag PicnicTable is
	/// tested before name PicnicTable, an object with both goes the landing way; the name test
	/// further down catches only tables with some other tag.
	/// </summary>
	public virtual void OnCollisionEnter (UnityEngine.Collision collidedObject)
	{
		// The ant waiting in the cannon is not yet in play, so a hit on it counts for nothing.
		if(Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(cannon, "objectIsLoaded")) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(gameObject, UnityRuntimeServices.GetProperty(cannon, "objectToFire"))) {
			return;
		}
		
		// Recorded before classification, so every hit that passes the cannon check restarts the
		// resolution delay, even one that matches no branch.
		timeOfCollision = UnityEngine.Time.time;
		playerHasCollided = true;
		
		
		// Turns the ant toward the collision point held by the movement script; the collidedWith
		// methods repeat this every frame while resolving.
		UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(playerCollider, "transform")), "LookAt", new System.Object[]{(UnityRuntimeServices.GetProperty(playerControls, "collisionPoint"))}, typeof(UnityEngine.MonoBehaviour));
		
		
		// Hides the jetpack, wings and parachute by disabling their renderers. Transform.Find with
		// a plain name searches direct children only, so each must be a direct child with exactly
		// that name.
		System.Object jetpackTransform = UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(playerCollider, "transform")), "Find", new System.Object[]{"Jetpack"}, typeof(UnityEngine.MonoBehaviour));
		System.Object jetpackRenderer = (UnityRuntimeServices.GetProperty(jetpackTransform, "renderer"));
		Boo.Lang.Runtime.RuntimeServices.SetProperty(jetpackRenderer, "enabled", false);
		// Hands the changed renderer back through the transform's renderer member, as the
		// UnityScript runtime does after setting a property on an untyped value.
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{ 
			new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange( jetpackTransform, "renderer", jetpackRenderer)}); 
			
		
		
		System.Object wingsTransform = UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(playerCollider, "transform")), "Find", new System.Object[]{"Wings"}, typeof(UnityEngine.MonoBehaviour));
		System.Object wingsRenderer = (UnityRuntimeServices.GetProperty(wingsTransform, "renderer"));
		
		Boo.Lang.Runtime.RuntimeServices.SetProperty(wingsRenderer, "enabled", false);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{ 
			new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange( wingsTransform, "renderer", wingsRenderer)}); 
			
		System.Object parachuteTransform = UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(playerCollider, "transform")), "Find", new System.Object[]{"Parachute"}, typeof(UnityEngine.MonoBehaviour));
		System.Object parachuteRenderer = (UnityRuntimeServices.GetProperty(parachuteTransform, "renderer"));
		Boo.Lang.Runtime.RuntimeServices.SetProperty (parachuteRenderer, "enabled", false);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{ 
			new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange( parachuteTransform, "renderer", parachuteRenderer)}); 
			
		
		
		// Both flame objects are found by name on every hit; turning off emit stops new particles
		// while those already emitted live out.
		UnityEngine.GameObject.Find("JetPack Flames").particleEmitter.emit = false;
		UnityEngine.GameObject.Find("JetPack Flames2").particleEmitter.emit = false;
		
		// Stops the jetpack sound so it does not carry on after the ant stops flying.
		UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(jetpackInUseSound, "audio")), "Stop", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
		
		// Ten food names lead to the same outcome here; only the four Boat-prefixed names get the
		// shorter delay later in collidedWithFoodObject.
		if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "Cake")) {

			runFoodCollision = true;
			// The stored food is what collidedWithFoodObject later destroys along with the ant.
			foodObject = collidedObject.gameObject;
			playFoodGatheringSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "Sandwich")) {

			runFoodCollision = true;
			foodObject = collidedObject.gameObject;
			playFoodGatheringSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "Cup")) {

			runFoodCollision = true;
			foodObject = collidedObject.gameObject;
			playFoodGatheringSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "Pie")) {

			runFoodCollision = true;
			foodObject = collidedObject.gameObject;
			playFoodGatheringSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "Cookie")) {

			runFoodCollision = true;
			foodObject = collidedObject.gameObject;
			playFoodGatheringSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "Cupcake")) {

			runFoodCollision = true;
			foodObject = collidedObject.gameObject;
			playFoodGatheringSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "BoatCookie")) {

			runFoodCollision = true;
			foodObject = collidedObject.gameObject;
			playFoodGatheringSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "BoatCupcake")) {

			runFoodCollision = true;
			foodObject = collidedObject.gameObject;
			playFoodGatheringSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "BoatPie")) {

			runFoodCollision = true;
			foodObject = collidedObject.gameObject;
			playFoodGatheringSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "BoatSandwich")) {

			runFoodCollision = true;
			foodObject = collidedObject.gameObject;
			playFoodGatheringSounds();
		}
		
		
		//  Handling collisions when the picnic tables are the goal ("target") of each level //
		
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "TargetPicnicTable")) {

			// Four routes lead to a landing: names TargetPicnicTable, TargetPicnicTableCollider
			// and Boat, or tag PicnicTable. collidedWithTargetPicnicTable gives a shorter delay to
			// Boat and MerryGoRound, and the latter can only arrive through the tag.
			runTargetPicnicTableCollision = true;
			targetTable = collidedObject.gameObject;
			
			// Plays the target line only when neither it nor either food line is playing, so voice
			// lines do not stack.
			if(!Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(targetAquiredSound, "audio")),
					"isPlaying"))) && !Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(
					foodGatheredSound, "audio")), "isPlaying"))) && !Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((
					UnityRuntimeServices.GetProperty(bonusPointsSound, "audio")), "isPlaying")))) {
					
					UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(targetAquiredSound, "audio")), "Play", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
					
				}
		}
		
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "TargetPicnicTableCollider")) {

			runTargetPicnicTableCollision = true;
			targetTable = collidedObject.gameObject;
			
			if(!Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(targetAquiredSound, "audio")),
					"isPlaying"))) && !Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(
					foodGatheredSound, "audio")), "isPlaying"))) && !Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((
					UnityRuntimeServices.GetProperty(bonusPointsSound, "audio")), "isPlaying")))) {
					
					UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(targetAquiredSound, "audio")), "Play", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
					
				}
		}
		
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "Boat")) {

			runTargetPicnicTableCollision = true;
			targetTable = collidedObject.gameObject;
			
			if(!Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(targetAquiredSound, "audio")),
					"isPlaying"))) && !Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(
					foodGatheredSound, "audio")), "isPlaying"))) && !Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((
					UnityRuntimeServices.GetProperty(bonusPointsSound, "audio")), "isPlaying")))) {
					
					UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(targetAquiredSound, "audio")), "Play", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
					
				}
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "tag")), "PicnicTable")) {

			runTargetPicnicTableCollision = true;
			targetTable = collidedObject.gameObject;
			
			if(!Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(targetAquiredSound, "audio")),
					"isPlaying"))) && !Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(
					foodGatheredSound, "audio")), "isPlaying"))) && !Boo.Lang.Runtime.RuntimeServices.ToBool((UnityRuntimeServices.GetProperty((
					UnityRuntimeServices.GetProperty(bonusPointsSound, "audio")), "isPlaying")))) {
					
					UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(targetAquiredSound, "audio")), "Play", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
					
				}
		}
		
		
		
		
		// Bird and other harmful obstacles handling //
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "tag")), "Bird")) {

			// Harmful hits, by tag Bird, Water or Stinger or by name SafetyNet or Dolphin, resolve
			// on the next Update with no delay, unlike plain obstacles.
			runHarmfulObstacleCollision = true;
			obstacleObject = collidedObject.gameObject;
			playCollisionSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "tag")), "Water")) {

			runHarmfulObstacleCollision = true;
			obstacleObject = collidedObject.gameObject;
			playCollisionSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "SafetyNet")) {

			runHarmfulObstacleCollision = true;
			obstacleObject = collidedObject.gameObject;
			playCollisionSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "Dolphin")) {

			runHarmfulObstacleCollision = true;
			obstacleObject = collidedObject.gameObject;
			playCollisionSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "tag")), "Stinger")) {

			runHarmfulObstacleCollision = true;
			obstacleObject = collidedObject.gameObject;
			playCollisionSounds();
		}
		
		// Dealing with hitting general obstacles //
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "tag")), "Obstacle")) {

			// Plain obstacles, by tag Obstacle or by one of several names such as Terrain and
			// Plane, wait two seconds before the ant is removed. An object tagged Bird, Water or
			// Stinger is caught above and never reaches these tests.
			runObstacleCollision = true;
			obstacleObject = collidedObject.gameObject;
			playCollisionSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "Plane")) {

			runObstacleCollision = true;
			obstacleObject = collidedObject.gameObject;
			playCollisionSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "pillar")) {

			runObstacleCollision = true;
			obstacleObject = collidedObject.gameObject;
			playCollisionSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "PicnicTable")) {

			runObstacleCollision = true;
			obstacleObject = collidedObject.gameObject;
			playCollisionSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "PicnicTableCollider")) {

			runObstacleCollision = true;
			obstacleObject = collidedObject.gameObject;
			playCollisionSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "Sphere")) {

			runObstacleCollision = true;
			obstacleObject = collidedObject.gameObject;
			playCollisionSounds();
		}
		
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((collidedObject.gameObject), "name")), "Terrain")) {

			runObstacleCollision = true;
			obstacleObject = collidedObject.gameObject;
			playCollisionSounds();
		}
		
	}
	
	
	/// <summary>
	/// Called every frame while runFoodCollision is up: it freezes the ant and resets time scale
	/// each time, then waits out a delay from timeOfCollision, 0.2 seconds for Boat foods and 2
	/// seconds otherwise. When the delay ends and this ant is the cannon's fired object, it adds
	/// 1500 to the food bonus, counts a food and a landed ant, checks for a win, destroys the ant
	/// and the food and reloads. Any other ant only destroys both, without scoring. The parameter
	/// playerCollider hides the field of the same name.
	/// </summary>
	public virtual void collidedWithFoodObject (System.Object playerCollider, System.Object collidedObject)
	{
		UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(playerCollider, "animation")), "Play", new System.Object[]{"collision"}, typeof(UnityEngine.MonoBehaviour));
		// Zeroing velocity and turning off gravity each frame holds the ant at the hit point until
		// the delay ends.
		rigidbody.velocity = new UnityEngine.Vector3(0, 0, 0);
		rigidbody.useGravity = false;
		UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(playerCollider, "transform")), "LookAt", new System.Object[]{(UnityRuntimeServices.GetProperty(playerControls, "collisionPoint"))}, typeof(UnityEngine.MonoBehaviour));
		
		// Restores normal speed if time was slowed or stopped; fixedDeltaTime then becomes 0.02 ×
		// 1 = 0.02 seconds, which is 50 physics steps per second.
		if(UnityEngine.Time.timeScale != 1f) {
			
			UnityEngine.Time.timeScale = 1f;
			UnityEngine.Time.fixedDeltaTime = 0.02f * UnityEngine.Time.timeScale;
		}
		
		if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(collidedObject, "gameObject")), "name")), "BoatCookie") || Boo.Lang.Runtime.RuntimeServices.EqualityOperator((
				UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(collidedObject, "gameObject")), "name")), "BoatCupcake") 
				
				|| Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(collidedObject, "gameObject")), "name")), "BoatPie") 
				
				|| Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(collidedObject, "gameObject")), "name")), "BoatSandwich")) {

			// timeOfCollision is a boxed float, so the addition and comparison run through the Boo
			// runtime. With a hit at 10.0 seconds, this test passes from 10.2 onward.
			if(Boo.Lang.Runtime.RuntimeServices.ToBool((Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", UnityEngine.Time.time, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", timeOfCollision, 0.2f))))) {

				// Only the ant the cannon last fired scores and triggers a reload; any other ant
				// that gets here is removed without scoring.
				if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((gameObject), (UnityRuntimeServices.GetProperty(cannon, "firedObject")))) {

					// The counters go up before CheckIfWonLevel runs, so the win check sees this
					// landing.
					Boo.Lang.Runtime.RuntimeServices.SetProperty(scoreScript, "foodBonus", (Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (UnityRuntimeServices.GetProperty(
									scoreScript, "foodBonus")), 1500)));
					
					
					Boo.Lang.Runtime.RuntimeServices.SetProperty(scoreScript, "numFoodsGathered", (Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (UnityRuntimeServices.GetProperty(
									scoreScript, "numFoodsGathered")), 1)));
									
					
					Boo.Lang.Runtime.RuntimeServices.SetProperty(LevelClearScreenScript, "numOfAntsLanded", (Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", 
						(UnityRuntimeServices.GetProperty(LevelClearScreenScript, "numOfAntsLanded")), 1)));
						
					UnityRuntimeServices.Invoke(LevelClearScreenScript, "CheckIfWonLevel", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
					// Destroy takes effect at the end of the frame, so the rest of this call still
					// runs. The food goes too, so it cannot be collected again.
					UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), typeof(UnityEngine.Object))));
					UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(collidedObject, "gameObject")), typeof(UnityEngine.Object))));
					UnityRuntimeServices.Invoke(cannon, "Reload", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
					}
					
					else {
						
						UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), typeof(UnityEngine.Object))));

						UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(collidedObject, "gameObject")), typeof(UnityEngine.Object))));
					}
					
				

					// Clearing the flag here ends the per-frame calls from Update for boat food.
					runFoodCollision = false;
				}
			}


			// This test sits outside the boat-name check, so it covers every food; for a non-boat
			// food hit at 10.0 seconds it first passes at 12.0.
			if(Boo.Lang.Runtime.RuntimeServices.ToBool((Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", UnityEngine.Time.time, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", timeOfCollision, 2f))))) {
				
				if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((gameObject), (UnityRuntimeServices.GetProperty(cannon, "firedObject")))) {
					
					Boo.Lang.Runtime.RuntimeServices.SetProperty(scoreScript, "foodBonus", (Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (UnityRuntimeServices.GetProperty(
									scoreScript, "foodBonus")), 1500)));
					
				
					Boo.Lang.Runtime.RuntimeServices.SetProperty(scoreScript, "numFoodsGathered", (Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (UnityRuntimeServices.GetProperty(
									scoreScript, "numFoodsGathered")), 1)));
									

					Boo.Lang.Runtime.RuntimeServices.SetProperty(LevelClearScreenScript, "numOfAntsLanded", (Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", 
						(UnityRuntimeServices.GetProperty(LevelClearScreenScript, "numOfAntsLanded")), 1)));
						
					UnityRuntimeServices.Invoke(LevelClearScreenScript, "CheckIfWonLevel", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
					UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), typeof(UnityEngine.Object))));
					
					UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(collidedObject, "gameObject")), typeof(UnityEngine.Object))));
					UnityRuntimeServices.Invoke(cannon, "Reload", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
					}
					
					else
					{	UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), typeof(UnityEngine.Object))));
						UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(collidedObject, "gameObject")), typeof(UnityEngine.Object))));
					}
					
					
					
					runFoodCollision = false;
					
			}
		}

	
	/// <summary>
	/// Handles a landing with the same per-frame freeze as food. After 0.2 seconds for objects
	/// named Boat or MerryGoRound, or 2 seconds for any target, the fired ant counts as landed, the
	/// win check runs, the ant is destroyed and the cannon reloads. No food bonus is given, the
	/// target itself is never destroyed here, and an ant that is not the fired one is only
	/// destroyed.
	/// </summary>
	public virtual void collidedWithTargetPicnicTable (System.Object playerCollider, System.Object collidedObject)
	{
		UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(playerCollider, "animation")), "Play", new System.Object[]{"collision"}, typeof(UnityEngine.MonoBehaviour));
		rigidbody.velocity = new UnityEngine.Vector3(0, 0, 0);
		rigidbody.useGravity = false;
		UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(playerCollider, "transform")), "LookAt", new System.Object[]{(UnityRuntimeServices.GetProperty(playerControls, "collisionPoint"))}, typeof(UnityEngine.MonoBehaviour));
		
		if(UnityEngine.Time.timeScale != 1f) {
			
			UnityEngine.Time.timeScale = 1f;
			UnityEngine.Time.fixedDeltaTime = 0.02f * UnityEngine.Time.timeScale;
		}
		
		
		// For a hit at 5.0 seconds, Boat or MerryGoRound landings resolve from 5.2 and all other
		// landings from 7.0.
		if(Boo.Lang.Runtime.RuntimeServices.ToBool((Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", UnityEngine.Time.time, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", timeOfCollision, 0.2f))))) {
			
			if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(collidedObject, "gameObject")), "name")), "Boat") || Boo.Lang.Runtime.RuntimeServices.EqualityOperator((
				UnityRuntimeServices.GetProperty((UnityRuntimeServices.GetProperty(collidedObject, "gameObject")), "name")), "MerryGoRound")) {

				if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((gameObject), (UnityRuntimeServices.GetProperty(cannon, "firedObject")))) {


					// numOfAntsLanded is raised before CheckIfWonLevel, so the check includes this
					// ant.
					Boo.Lang.Runtime.RuntimeServices.SetProperty(LevelClearScreenScript, "numOfAntsLanded", (Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", 
						(UnityRuntimeServices.GetProperty(LevelClearScreenScript, "numOfAntsLanded")), 1)));
						
					UnityRuntimeServices.Invoke(LevelClearScreenScript, "CheckIfWonLevel", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
					UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), typeof(UnityEngine.Object))));

					UnityRuntimeServices.Invoke(cannon, "Reload", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
					}
					
					else
					UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), typeof(UnityEngine.Object))));
					runObstacleCollision = false;
			}
		}
		
		if(Boo.Lang.Runtime.RuntimeServices.ToBool((Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", UnityEngine.Time.time, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", timeOfCollision, 2f))))) {
			
			if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((gameObject), (UnityRuntimeServices.GetProperty(cannon, "firedObject")))) {
				

				Boo.Lang.Runtime.RuntimeServices.SetProperty(LevelClearScreenScript, "numOfAntsLanded", (Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", 
					(UnityRuntimeServices.GetProperty(LevelClearScreenScript, "numOfAntsLanded")), 1)));
						
				UnityRuntimeServices.Invoke(LevelClearScreenScript, "CheckIfWonLevel", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
				UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), typeof(UnityEngine.Object))));

				UnityRuntimeServices.Invoke(cannon, "Reload", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
				}
				
				else
				UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), typeof(UnityEngine.Object))));
				runObstacleCollision = false;	
		}
	}
	
	
	/// <summary>
	/// Freezes the ant like the other handlers and, after two seconds, removes it, reloading the
	/// cannon only when it was the fired ant. Nothing is scored and the obstacle stays in place.
	/// </summary>
	public virtual void collidedWithObstacle (System.Object playerCollider, System.Object collidedObject)
	{
		UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(playerCollider, "animation")), "Play", new System.Object[]{"collision"}, typeof(UnityEngine.MonoBehaviour));
		rigidbody.velocity = new UnityEngine.Vector3(0, 0, 0);
		rigidbody.useGravity = false;
		UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(playerCollider, "transform")), "LookAt", new System.Object[]{(UnityRuntimeServices.GetProperty(playerControls, "collisionPoint"))}, typeof(UnityEngine.MonoBehaviour));
		
		if(UnityEngine.Time.timeScale != 1f) {
			
			UnityEngine.Time.timeScale = 1f;
			UnityEngine.Time.fixedDeltaTime = 0.02f * UnityEngine.Time.timeScale;
		}
		
		
		// For a hit at 3.0 seconds, the ant is removed from 5.0 onward.
		if(Boo.Lang.Runtime.RuntimeServices.ToBool((Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", UnityEngine.Time.time, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", timeOfCollision, 2f))))) {
			
			if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((gameObject), (UnityRuntimeServices.GetProperty(cannon, "firedObject")))) {

				UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), typeof(UnityEngine.Object))));
				UnityRuntimeServices.Invoke(cannon, "Reload", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
				}
				
				else
				UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), typeof(UnityEngine.Object))));
				runObstacleCollision = false;
		}
	}
	
	
	/// <summary>
	/// Unlike the other handlers, it neither zeroes velocity nor turns off gravity and has no
	/// delay. On the first Update after the flag goes up, it plays the collision animation, faces
	/// the hit point, restores time scale and destroys the ant, reloading the cannon if it was the
	/// fired one.
	/// </summary>
	public virtual void collidedWithHarmfulObstacle (System.Object playerCollider, System.Object collidedObject)
	{
		UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(playerCollider, "animation")), "Play", new System.Object[]{"collision"}, typeof(UnityEngine.MonoBehaviour));
		UnityRuntimeServices.Invoke((UnityRuntimeServices.GetProperty(playerCollider, "transform")), "LookAt", new System.Object[]{(UnityRuntimeServices.GetProperty(playerControls, "collisionPoint"))}, typeof(UnityEngine.MonoBehaviour));
		
		if(UnityEngine.Time.timeScale != 1f) {
			
			UnityEngine.Time.timeScale = 1f;
			// Same fixed step as in the other handlers: 0.02 × 1 = 0.02 seconds.
			UnityEngine.Time.fixedDeltaTime = 0.02f * UnityEngine.Time.timeScale;
		}
		
		
		// Because removal happens on the first call, the ant never rests at a harmful obstacle the
		// way it does on food, targets or plain obstacles.
		if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator((gameObject), (UnityRuntimeServices.GetProperty(cannon, "firedObject")))) {

			UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), typeof(UnityEngine.Object))));
			UnityRuntimeServices.Invoke(cannon, "Reload", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
			}
			
			else
			UnityEngine.Object.Destroy((UnityEngine.Object)(Boo.Lang.Runtime.RuntimeServices.Coerce((UnityRuntimeServices.GetProperty(playerCollider, "gameObject")), typeof(UnityEngine.Object))));
			runObstacleCollision = false;
	}
}

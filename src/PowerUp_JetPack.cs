/*
 * Runs the jetpack power-up: while its object is the selected power-up and space is held, it
 * pushes the ant's rigidbody upward and burns fuel, with sound, flames, animation and the visible
 * jetpack model following that state. Start caches the power-up manager, the cannon script, the
 * GUI bars, the red X icons and the escape window by scene object name. Update reads those
 * references every frame, so they must resolve before it runs. Fuel starts at 3 and drains by one
 * per second of thrust. When it runs out, the slot's red X and grayscale icon are shown.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class PowerUp_JetPack : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject currAnt;

	public object PUManagerScript;

	public object CannonMovementScript;

	public object objectToFire;

	public bool jetpackInUse;

	/// <summary>
	/// Seconds of thrust left; passed to the red power bar each frame while thrusting.
	/// </summary>
	public float fuel;

	public object jetPackSoundObj;

	public object GUI_PowerUp1Script;

	public object GUI_PowerUp2Script;

	public object GUI_PowerBar1_Red;

	public object GUI_PowerBar2_Red;

	public object EscapeWindowScript;

	public object GUI_RedX1_Script;

	public object GUI_RedX2_Script;

	/// <summary>
	/// Set once space is held with no fuel; nothing in this class clears it again.
	/// </summary>
	public bool outOfUses;

	public virtual void Start()
	{
		// With a drain of one unit per second, 3 gives three seconds of held thrust.
		fuel = 3;
		PUManagerScript = UnityEngine.GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		CannonMovementScript = UnityEngine.GameObject.Find("CannonBase").GetComponent("CannonMovement");
		// Read once here, so a later change to the cannon's objectToFire is not seen by this
		// script.
		objectToFire = UnityRuntimeServices.GetProperty(CannonMovementScript, "objectToFire");
		GUI_PowerUp1Script = UnityEngine.GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
		GUI_PowerUp2Script = UnityEngine.GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
		GUI_PowerBar1_Red = UnityEngine.GameObject.Find("GUI_PowerBar1_Red").GetComponent("GUI_PowerBar1_Red");
		GUI_PowerBar2_Red = UnityEngine.GameObject.Find("GUI_PowerBar2_Red").GetComponent("GUI_PowerBar2_Red");
		EscapeWindowScript = UnityEngine.GameObject.Find("MAIN").GetComponent("EscapeWindow");
		GUI_RedX1_Script = UnityEngine.GameObject.Find("GUI_RedX1").GetComponent("GUI_RedX1");
		GUI_RedX2_Script = UnityEngine.GameObject.Find("GUI_RedX2").GetComponent("GUI_RedX2");
		jetpackInUse = false;
		outOfUses = false;
		jetPackSoundObj = UnityEngine.GameObject.Find("Sound_Jetpack_JetpackInUse");
	}

	public virtual void Update()
	{
		// While the cannon still holds a loaded object, the jetpack does nothing.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "objectIsLoaded")))
		{
			return;
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), null))
		{
			return;
		}
		// This runs before the selected-slot check, so once the fired object has collided, this
		// script cuts the sound and hides the jetpack and flames even if another power-up is
		// selected, and returns before reading input.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(CannonMovementScript, "firedObject"), "GetComponent", new object[1] { "PlayerMovementControls" }), "hasCollided")))
		{
			UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(jetPackSoundObj, "audio"), "Stop", new object[0], typeof(UnityEngine.MonoBehaviour));
			object jetpackTransform = UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[1] { "Jetpack" }, typeof(UnityEngine.MonoBehaviour));
			object jetpackRenderer = UnityRuntimeServices.GetProperty(jetpackTransform, "renderer");
			Boo.Lang.Runtime.RuntimeServices.SetProperty(jetpackRenderer, "enabled", false);
			// Writes the changed renderer back onto the transform's renderer member through the
			// runtime; the same write-back follows each renderer toggle below.
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1]
			{
				new UnityRuntimeServices.MemberValueTypeChange(jetpackTransform, "renderer", jetpackRenderer)
			});
			transform.Find("JetPack Flames").particleEmitter.emit = false;
			transform.Find("JetPack Flames2").particleEmitter.emit = false;
			return;
		}
		// Only the power-up in the manager's active slot reacts to space.
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), gameObject))
		{
			return;
		}
		if (UnityEngine.Input.GetKey("space"))
		{
			// Fuel of exactly 0 takes the empty branch. The last thrust frame can push fuel
			// slightly below zero, for example 0.01 - 0.02 = -0.01.
			if (!(fuel <= 0))
			{
				// Play only when the clip is not already playing, so holding space does not
				// restart it every frame.
				if (!Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(jetPackSoundObj, "audio"), "isPlaying")))
				{
					UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(jetPackSoundObj, "audio"), "Play", new object[0], typeof(UnityEngine.MonoBehaviour));
				}
				jetpackInUse = true;
				currAnt.animation.CrossFade("rocket");
				object jetpackTransform = UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[1] { "Jetpack" }, typeof(UnityEngine.MonoBehaviour));
				object jetpackRenderer = UnityRuntimeServices.GetProperty(jetpackTransform, "renderer");
				Boo.Lang.Runtime.RuntimeServices.SetProperty(jetpackRenderer, "enabled", true);
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1]
				{
					new UnityRuntimeServices.MemberValueTypeChange(jetpackTransform, "renderer", jetpackRenderer)
				});
				transform.Find("JetPack Flames").particleEmitter.emit = true;
				transform.Find("JetPack Flames2").particleEmitter.emit = true;
				// With controls disabled, sound, flames and the model still turn on, but there is
				// no lift and no fuel drain.
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(EscapeWindowScript, "disableControls"), false))
				{
					// Above an upward speed of 75 the boost is 75 per second; at or below 75 it is
					// 200 per second. With deltaTime 0.02, a speed of 80 becomes 81.5 and a speed
					// of 10 becomes 14.
					if (!(currAnt.rigidbody.velocity.y <= 75))
					{
						float newY = currAnt.rigidbody.velocity.y + 75 * UnityEngine.Time.deltaTime;
						UnityEngine.Vector3 velocity = currAnt.rigidbody.velocity;
						velocity.y = newY;
						currAnt.rigidbody.velocity = velocity;
					}
					else
					{
						float newY = currAnt.rigidbody.velocity.y + 200 * UnityEngine.Time.deltaTime;
						UnityEngine.Vector3 velocity = currAnt.rigidbody.velocity;
						velocity.y = newY;
						currAnt.rigidbody.velocity = velocity;
					}
					// Fuel only drains inside the controls-enabled branch, at one unit per second
					// of thrust.
					fuel -= 1 * UnityEngine.Time.deltaTime;
					// The bar is chosen by which manager slot holds this object; if it is in
					// neither slot, no bar is updated.
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(PUManagerScript, "powerUp1"), gameObject))
					{
						UnityRuntimeServices.Invoke(GUI_PowerBar1_Red, "UpdateRedBarWidth", new object[1] { fuel }, typeof(UnityEngine.MonoBehaviour));
					}
					else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(PUManagerScript, "powerUp2"), gameObject))
					{
						UnityRuntimeServices.Invoke(GUI_PowerBar2_Red, "UpdateRedBarWidth", new object[1] { fuel }, typeof(UnityEngine.MonoBehaviour));
					}
				}
			}
			else
			{
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(jetPackSoundObj, "audio"), "isPlaying")))
				{
					UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(jetPackSoundObj, "audio"), "Stop", new object[0], typeof(UnityEngine.MonoBehaviour));
				}
				// This branch repeats every frame while space is held on empty, so ShowX and
				// GrayscaleTexture are called again each frame.
				outOfUses = true;
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(PUManagerScript, "powerUp1"), gameObject))
				{
					UnityRuntimeServices.Invoke(GUI_RedX1_Script, "ShowX", new object[0], typeof(UnityEngine.MonoBehaviour));
					UnityRuntimeServices.Invoke(GUI_PowerUp1Script, "GrayscaleTexture", new object[0], typeof(UnityEngine.MonoBehaviour));
				}
				else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(PUManagerScript, "powerUp2"), gameObject))
				{
					UnityRuntimeServices.Invoke(GUI_RedX2_Script, "ShowX", new object[0], typeof(UnityEngine.MonoBehaviour));
					UnityRuntimeServices.Invoke(GUI_PowerUp2Script, "GrayscaleTexture", new object[0], typeof(UnityEngine.MonoBehaviour));
				}
				jetpackInUse = false;
				currAnt.animation.CrossFade("wings");
				transform.Find("JetPack Flames").particleEmitter.emit = false;
				transform.Find("JetPack Flames2").particleEmitter.emit = false;
				object jetpackTransform = UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[1] { "Jetpack" }, typeof(UnityEngine.MonoBehaviour));
				object jetpackRenderer = UnityRuntimeServices.GetProperty(jetpackTransform, "renderer");
				Boo.Lang.Runtime.RuntimeServices.SetProperty(jetpackRenderer, "enabled", false);
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1]
				{
					new UnityRuntimeServices.MemberValueTypeChange(jetpackTransform, "renderer", jetpackRenderer)
				});
			}
		}
		else
		{
			// This branch runs every frame space is not held, so the sound stop, the wings
			// crossfade and the hiding repeat each frame.
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(jetPackSoundObj, "audio"), "isPlaying")))
			{
				UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(jetPackSoundObj, "audio"), "Stop", new object[0], typeof(UnityEngine.MonoBehaviour));
			}
			jetpackInUse = false;
			currAnt.animation.CrossFade("wings");
			transform.Find("JetPack Flames").particleEmitter.emit = false;
			transform.Find("JetPack Flames2").particleEmitter.emit = false;
			object jetpackTransform = UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[1] { "Jetpack" }, typeof(UnityEngine.MonoBehaviour));
			object jetpackRenderer = UnityRuntimeServices.GetProperty(jetpackTransform, "renderer");
			Boo.Lang.Runtime.RuntimeServices.SetProperty(jetpackRenderer, "enabled", false);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1]
			{
				new UnityRuntimeServices.MemberValueTypeChange(jetpackTransform, "renderer", jetpackRenderer)
			});
		}
	}
}

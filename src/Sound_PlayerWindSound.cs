/*
 * Plays a wind sound whose loudness follows the cannon projectile's speed. Update reads the
 * projectile's rigidbody velocity through the cannon component each frame. It starts the audio
 * source on the "Sound_Ant_wind" object once the projectile moves, and while it plays, sets the
 * volume from speed. It never stops the sound.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Sound_PlayerWindSound : MonoBehaviour
{
	public object windSoundObj;

	public object CannonMovementScript;

	public float objVel;

	public virtual void Start()
	{
		this.windSoundObj = GameObject.Find("Sound_Ant_wind");
		this.CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
	}

	public virtual void Update()
	{
		// With no projectile assigned the sound is left untouched.
		if (!RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "objectToFire"), null))
		{
			this.objVel = System.Convert.ToSingle(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "objectToFire"), "rigidbody"), "velocity"), "magnitude"));
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan",
				UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "objectToFire"), "rigidbody"), "velocity"), "magnitude"),
				0)))
			{
				// The frame that starts playback does not set volume; scaling begins on the next
				// frame.
				if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.windSoundObj, "audio"), "isPlaying")))
				{
					UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.windSoundObj, "audio"), "Play", new object[0], typeof(MonoBehaviour));
				}
				else if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.windSoundObj, "audio"), "isPlaying")))
				{
					// Volume is speed × 0.001, clamped to 0..0.4. For example, a speed of 250
					// gives 0.25, and 600 gives 0.4.
					float value = Mathf.Clamp(System.Convert.ToSingle(RuntimeServices.InvokeBinaryOperator("op_Multiply",
						UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "objectToFire"), "rigidbody"), "velocity"), "magnitude"),
						0.001f)), 0f, 0.4f);
					object windAudio = UnityRuntimeServices.GetProperty(this.windSoundObj, "audio");
					RuntimeServices.SetProperty(windAudio, "volume", value);
					UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1]
					{
						new UnityRuntimeServices.MemberValueTypeChange(this.windSoundObj, "audio", windAudio)
					});
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}

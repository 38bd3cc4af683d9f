/*
 * Draws the red fill inside the first power-up slot's timer bar and changes its length as the
 * power-up's time runs. Start finds the slot icon and its script, the manager, the frame bar and
 * the cannon component. When the cannon holds an object, Start also caches that object's power-up
 * children, then shows the red texture at zero width on the frame's spot. ResizeRedBar matches the
 * fill to the frame's active or inactive size. UpdateRedBarWidth turns a time left into a width
 * for whichever power-up is in slot one.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_PowerBar1_Red : MonoBehaviour
{
	public object GUI_PowerUp1;
	public object GUI_PowerUp1Script;
	public object PowerUp_ManagerScript;
	public object GUI_PowerUpBar1;
	public object CannonMovementScript;
	public object objectToFire;
	public object PowerUpJetPack;
	public object PowerUpTimeSlow;
	public object PowerUpParachute;
	public object PowerUpWings;
	public object PowerUpTeleport;
	public Texture2D redBar;

	public virtual void Start()
	{
		GUI_PowerUp1 = GameObject.Find("GUI_PowerUp1");
		GUI_PowerUp1Script = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
		PowerUp_ManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		GUI_PowerUpBar1 = GameObject.Find("GUI_PowerBar1");
		CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		objectToFire = ((dynamic)GameObject.Find("CannonBase").GetComponent("CannonMovement")).objectToFire;
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(objectToFire))
		{
			PowerUpJetPack = ((dynamic)((dynamic)objectToFire).transform.Find("Jetpack")).gameObject;
			PowerUpTimeSlow = ((dynamic)((dynamic)objectToFire).transform.Find("TimeSlow")).gameObject;
			PowerUpParachute = ((dynamic)((dynamic)objectToFire).transform.Find("Parachute")).gameObject;
			PowerUpWings = ((dynamic)((dynamic)objectToFire).transform.Find("Wings")).gameObject;
			PowerUpTeleport = ((dynamic)((dynamic)objectToFire).transform.Find("Teleport")).gameObject;
		}
		guiTexture.texture = redBar;
		guiTexture.enabled = true;
		Rect pixelInset = guiTexture.pixelInset;
		// Zero width, so no fill shows before the first UpdateRedBarWidth call.
		pixelInset.width = 0;
		guiTexture.pixelInset = pixelInset;
		Vector3 position = transform.position;
		position.x = (float)((dynamic)GUI_PowerUp1).transform.position.x;
		transform.position = position;
		position = transform.position;
		position.y = (float)(((dynamic)GUI_PowerUp1).transform.position.y + 0.09f);
		transform.position = position;
	}

	public virtual void ResizeRedBar()
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GUI_PowerUp1, null) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GUI_PowerUpBar1, null))
		{
			GUI_PowerUp1 = GameObject.Find("GUI_PowerUp1");
			GUI_PowerUp1Script = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
			GUI_PowerUpBar1 = GameObject.Find("GUI_PowerBar1");
		}
		Rect pixelInset;
		Vector3 position;
		// Width is scaled rather than set so the current fill level survives the switch; the two
		// factors multiply to about 1, so -71 becomes about -116.6 when active and returns to -71
		// when inactive.
		if ((bool)((dynamic)GUI_PowerUp1Script).isActive)
		{
			pixelInset = guiTexture.pixelInset;
			pixelInset.width = pixelInset.width * 1.6428572f;
			pixelInset.height = 16;
			guiTexture.pixelInset = pixelInset;
			position = transform.position;
			position.y = (float)(((dynamic)GUI_PowerUp1).transform.position.y + 0.11f);
			transform.position = position;
		}
		else
		{
			pixelInset = guiTexture.pixelInset;
			pixelInset.width = pixelInset.width * 0.6086956f;
			pixelInset.height = 10;
			guiTexture.pixelInset = pixelInset;
			position = transform.position;
			position.y = (float)(((dynamic)GUI_PowerUp1).transform.position.y + 0.07f);
			transform.position = position;
		}
		pixelInset = guiTexture.pixelInset;
		// The fill starts 46 percent of the frame's width right of the transform, 27.6 pixels for
		// a 60-wide frame and 46 for a 100-wide one, so the frame's ResizeHealthBar must run first
		// for this to read the new width.
		pixelInset.x = (float)(((dynamic)GUI_PowerUpBar1).guiTexture.pixelInset.width * 0.46f);
		pixelInset.y = -(pixelInset.height / 2);
		guiTexture.pixelInset = pixelInset;
	}

	/// <summary>
	/// Widths are negative, so the fill extends leftward from its x offset. Each branch maps time
	/// left t over a span of 3 (jetpack), 1 (time slow) or 2 (teleport) to a width from -71 at t =
	/// 0 to 0 at t = span: jetpack t = 1.5 gives (1.5 - 3) * -71 / -3 = -35.5. Any other power-up
	/// in slot one leaves the width unchanged.
	/// </summary>
	public virtual void UpdateRedBarWidth(object PowerUpTimeLeft)
	{
		Rect pixelInset;
		if (((dynamic)PowerUp_ManagerScript).powerUp1 == ((dynamic)((dynamic)CannonMovementScript).PowerUpJetPack).gameObject)
		{
			pixelInset = guiTexture.pixelInset;
			pixelInset.width = (float)(((((dynamic)PowerUpTimeLeft - 3f) * -71) / -3));
			guiTexture.pixelInset = pixelInset;
			// A negative time left would push past -71, so the width is held at the full bar
			// length.
			if (guiTexture.pixelInset.width < -71)
			{
				pixelInset = guiTexture.pixelInset;
				pixelInset.width = -71;
				guiTexture.pixelInset = pixelInset;
			}
		}
		else
		{
			if (((dynamic)PowerUp_ManagerScript).powerUp1 == ((dynamic)((dynamic)CannonMovementScript).PowerUpTimeSlow).gameObject)
			{
				pixelInset = guiTexture.pixelInset;
				pixelInset.width = (float)(((((dynamic)PowerUpTimeLeft - 1f) * -71) / -1f));
				guiTexture.pixelInset = pixelInset;
				if (guiTexture.pixelInset.width < -71)
				{
					pixelInset = guiTexture.pixelInset;
					pixelInset.width = -71;
					guiTexture.pixelInset = pixelInset;
				}
			}
			else
			{
				if (((dynamic)PowerUp_ManagerScript).powerUp1 == ((dynamic)((dynamic)CannonMovementScript).PowerUpTeleport).gameObject)
				{
					pixelInset = guiTexture.pixelInset;
					pixelInset.width = (float)(((((dynamic)PowerUpTimeLeft - 2f) * -71) / -2f));
					guiTexture.pixelInset = pixelInset;
					if (guiTexture.pixelInset.width < -71)
					{
						pixelInset = guiTexture.pixelInset;
						pixelInset.width = -71;
						guiTexture.pixelInset = pixelInset;
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}

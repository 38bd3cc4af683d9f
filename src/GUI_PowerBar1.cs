/*
 * Shows the background frame of the first power-up slot's timer bar and keeps it aligned above the
 * slot icon. Start finds the slot icon, its script, the manager and the red fill bar, assigns the
 * frame texture hidden, and places it at the icon's x and 0.09 above it. Showing and hiding toggle
 * the frame and the red bar together, so both appear at once.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_PowerBar1 : MonoBehaviour
{
	public object GUI_PowerUp1;
	public object GUI_PowerUp1Script;
	public object PowerUp_ManagerScript;
	public object GUI_PowerBar1_Red;
	public Texture2D healthBar;

	public virtual void Start()
	{
		GUI_PowerUp1 = GameObject.Find("GUI_PowerUp1");
		GUI_PowerUp1Script = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
		PowerUp_ManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		GUI_PowerBar1_Red = GameObject.Find("GUI_PowerBar1_Red").guiTexture;
		guiTexture.texture = healthBar;
		guiTexture.enabled = false;
		Vector3 position = transform.position;
		position.x = (float)((dynamic)GUI_PowerUp1).transform.position.x;
		transform.position = position;
		position = transform.position;
		position.y = (float)(((dynamic)GUI_PowerUp1).transform.position.y + 0.09f);
		transform.position = position;
	}

	public virtual void ShowHealthBar()
	{
		guiTexture.enabled = true;
		((dynamic)GUI_PowerBar1_Red).enabled = true;
	}

	public virtual void HideHealthBar()
	{
		guiTexture.enabled = false;
		((dynamic)GUI_PowerBar1_Red).enabled = false;
	}

	public virtual void ResizeHealthBar()
	{
		// The references can be lost when the slot object is replaced, so they are found again by
		// name before use.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GUI_PowerUp1, null))
		{
			GUI_PowerUp1 = GameObject.Find("GUI_PowerUp1");
			GUI_PowerUp1Script = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
		}
		Rect pixelInset;
		Vector3 position;
		// Active slot gives a 100 by 20 frame 0.11 above the icon; inactive gives 60 by 12 at 0.07
		// above.
		if ((bool)((dynamic)GUI_PowerUp1Script).isActive)
		{
			pixelInset = guiTexture.pixelInset;
			pixelInset.width = 100;
			pixelInset.height = 20;
			guiTexture.pixelInset = pixelInset;
			position = transform.position;
			position.y = (float)(((dynamic)GUI_PowerUp1).transform.position.y + 0.11f);
			transform.position = position;
		}
		else
		{
			pixelInset = guiTexture.pixelInset;
			pixelInset.width = 60;
			pixelInset.height = 12;
			guiTexture.pixelInset = pixelInset;
			position = transform.position;
			position.y = (float)(((dynamic)GUI_PowerUp1).transform.position.y + 0.07f);
			transform.position = position;
		}
		// Centres the inset on the transform: a 100 by 20 frame gets x -50 and y -10, a 60 by 12
		// frame gets -30 and -6.
		pixelInset = guiTexture.pixelInset;
		pixelInset.x = -(pixelInset.width / 2);
		pixelInset.y = -(pixelInset.height / 2);
		guiTexture.pixelInset = pixelInset;
	}

	public virtual void Main()
	{
	}
}

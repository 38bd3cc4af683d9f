/*
 * At start, gives the angle bar its outline texture, hides the outline and its label, and sets the
 * label to one letter per line.
 */
using UnityEngine;
using System;

[Serializable]
public class GUI_AnglePowerBar : MonoBehaviour
{
	public Texture2D powerBarOutline;
	
	public GUI_AnglePowerBar () {}
	public virtual void Start ()
	{
		this.guiTexture.texture = powerBarOutline;
		this.guiTexture.enabled = false;
		this.guiText.enabled = false;
		this.guiText.text = "a\nn\ng\nl\ne";
	}

	public virtual void Main () {}
}

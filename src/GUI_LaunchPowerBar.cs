/*
 * At start, gives the launch bar its outline texture, hides the outline and its label, and sets
 * the label to one letter per line.
 */
using UnityEngine;
using System;

[Serializable]
public class GUI_LaunchPowerBar : MonoBehaviour
{
	public Texture2D powerBarOutline;
	
	public GUI_LaunchPowerBar () {}
	public virtual void Start ()
	{
		this.guiTexture.texture = powerBarOutline;
		this.guiTexture.enabled = false;
		this.guiText.enabled = false;
		this.guiText.text = "p\no\nw\ne\nr";
	}

	public virtual void Main () {}
}

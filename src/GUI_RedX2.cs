/*
 * Shows, hides and resizes a screen marker texture, which starts hidden. ResizeX looks up the
 * GUI_PowerUp2 component by object name and reads its isActive property. It sets the marker to 96
 * pixels square while that is true and 56 otherwise, then centres the inset on the texture's
 * position.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GUI_RedX2 : MonoBehaviour
{
    public object GUI_PowerUp2Script;

    public GUI_RedX2()
    {
    }

    public void Start()
    {
        GUI_PowerUp2Script = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
        guiTexture.enabled = false;
    }

    public void ShowX()
    {
        guiTexture.enabled = true;
    }

    public void HideX()
    {
        guiTexture.enabled = false;
    }

    public void ResizeX()
    {
        // Covers a call to ResizeX that comes before Start has run, or after Start's lookup found
        // nothing.
        if (RuntimeServices.EqualityOperator(GUI_PowerUp2Script, null))
            GUI_PowerUp2Script = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
        Rect pixelInset;
        if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "isActive")))
        {
            // pixelInset hands back a copy of the Rect, so the copy is edited and assigned back.
            pixelInset = guiTexture.pixelInset;
            pixelInset.width = 96;
            pixelInset.height = 96;
            guiTexture.pixelInset = pixelInset;
        }
        else
        {
            pixelInset = guiTexture.pixelInset;
            pixelInset.width = 56;
            pixelInset.height = 56;
            guiTexture.pixelInset = pixelInset;
        }
        pixelInset = guiTexture.pixelInset;
        // Negative half-size offsets centre the marker, e.g. width 56 gives x = -28.
        pixelInset.x = -(pixelInset.width / 2);
        pixelInset.y = -(pixelInset.height / 2);
        guiTexture.pixelInset = pixelInset;
    }

    public void Main()
    {
    }
}

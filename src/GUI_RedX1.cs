using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GUI_RedX1 : MonoBehaviour
{
    public object GUI_PowerUp1Script;

    public GUI_RedX1()
    {
    }

    public void Start()
    {
        GUI_PowerUp1Script = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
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
        // Start may not have run yet when ResizeX is first called, so the lookup is repeated here.
        if (RuntimeServices.EqualityOperator(GUI_PowerUp1Script, null))
            GUI_PowerUp1Script = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
        int num;
        int num2;
        int num3;
        int num4;
        // Active power-up gets a 96x96 marker, inactive a 56x56 one.
        if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "isActive")))
        {
            num = 96;
            // pixelInset is a struct, so each change is made on a copy and assigned back.
            var pixelInset = guiTexture.pixelInset;
            float num5 = pixelInset.width = num;
            Rect rect = guiTexture.pixelInset = pixelInset;
            num2 = 96;
            pixelInset = guiTexture.pixelInset;
            num5 = pixelInset.height = num2;
            rect = guiTexture.pixelInset = pixelInset;
        }
        else
        {
            num3 = 56;
            var pixelInset = guiTexture.pixelInset;
            float num5 = pixelInset.width = num3;
            Rect rect = guiTexture.pixelInset = pixelInset;
            num4 = 56;
            pixelInset = guiTexture.pixelInset;
            num5 = pixelInset.height = num4;
            rect = guiTexture.pixelInset = pixelInset;
        }
        // Offsets are taken after the size is set so the marker stays centred; a 96 wide marker
        // gets x = -48.
        float num6 = -(guiTexture.pixelInset.width / 2);
        var pixelInset2 = guiTexture.pixelInset;
        float num7 = pixelInset2.x = num6;
        Rect rect2 = guiTexture.pixelInset = pixelInset2;
        num6 = -(guiTexture.pixelInset.height / 2);
        pixelInset2 = guiTexture.pixelInset;
        num7 = pixelInset2.y = num6;
        rect2 = guiTexture.pixelInset = pixelInset2;
    }

    public void Main()
    {
    }
}

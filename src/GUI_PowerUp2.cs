/*
 * Drives the second power-up slot icon, which mirrors GUI_PowerUp1 but starts small. Start finds
 * slot 1, the manager, the escape window and slot 2's power bar, red bar, red X and uses counter
 * by object name, then reads the zone and level. Start sizes the slot and shows Blank only for
 * zone 0 level 0, or for zone 1 and above with level 2 and above. Update toggles isActive on E
 * under the same checks as slot 1, so the two slots flip together and trade the large size.
 * ResizeTexture then passes the change on to this slot's pieces.
 */
using UnityEngine;

[System.Serializable]
public class GUI_PowerUp2 : MonoBehaviour
{
  public GUILayer guilayer;
  public GUIElement guielement;
  public object GUI_PowerUp1;
  public object PowerUp_Manager;
  public object CannonMovementScript;
  public object GUI_PowerUpSelectionScript;
  public object GUI_PowerBar2Script;
  public object GUI_PowerBar2_RedScript;
  public object EscapeWindowScript;
  public object GUI_RedX2_Script;
  public object GUI_NumberUses2Script;
  public Texture2D PowerUp2;
  public Texture2D Jetpack;
  public Texture2D Parachute;
  public Texture2D TimeSlow;
  public Texture2D Wings;
  public Texture2D Teleport;
  public Texture2D Blank;
  public Texture2D Jetpack_Grayscale;
  public Texture2D Parachute_Grayscale;
  public Texture2D TimeSlow_Grayscale;
  public Texture2D Wings_Grayscale;
  public Texture2D Teleport_Grayscale;
  public bool isActive;
  public Texture2D grayscaleTextureToUse;
  public Texture2D coloredTextureToUse;
  public int ourZone;
  public int ourLevel;
  
  public virtual void Start()
  {
    // Starts opposite to slot 1. After the first allowed E press this slot is 96 by 96 and slot 1
    // is 56 by 56.
    isActive = false;
    GUI_PowerUp1 = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
    PowerUp_Manager = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
    CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
    GUI_PowerUpSelectionScript = GameObject.Find("MAIN").GetComponent("GUI_PowerUpSelection");
    GUI_PowerBar2Script = GameObject.Find("GUI_PowerBar2").GetComponent("GUI_PowerBar2");
    GUI_PowerBar2_RedScript = GameObject.Find("GUI_PowerBar2_Red").GetComponent("GUI_PowerBar2_Red");
    EscapeWindowScript = GameObject.Find("MAIN").GetComponent("EscapeWindow");
    GUI_RedX2_Script = GameObject.Find("GUI_RedX2").GetComponent("GUI_RedX2");
    GUI_NumberUses2Script = GameObject.Find("GUI_NumberUses2").GetComponent("GUI_NumberUses2");
    // Without this object zone and level are 0, which passes both the Start check and the toggle
    // check.
    if (GameObject.Find("RememberScript") != null)
    {
      ourZone = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "ourCurrentZone"));
      ourLevel = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "ourCurrentLevel"));
    }
    else
    {
      ourZone = 0;
      ourLevel = 0;
    }
    // This test is narrower than the toggle test in Update. Zone 2 level 1 fails here, so Start
    // leaves the slot's inset and texture as the scene set them, though E can still toggle and
    // resize it. Zone 1 level 1 fails both tests.
    if (ourZone >= 1 && ourLevel >= 2 || ourZone == 0 && ourLevel == 0)
    {
      // isActive is false here, so this sizes the slot and its pieces to 56 by 56.
      ResizeTexture();
      base.guiTexture.texture = Blank;
    }
  }
  
  public virtual void Update()
  {
    // Gating matches slot 1: E pressed this frame, both manager slots filled, disableControls
    // false, and the zone and level test.
    if (Input.GetKeyDown("e"))
    {
      if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(PowerUp_Manager, "powerUp1"), null) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(PowerUp_Manager, "powerUp2"), null))
        return;
      if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(EscapeWindowScript, "disableControls"), false))
      {
        // Example: zone 1 level 2 and zone 3 level 1 pass, while zone 1 level 1 and zone 0 level 2
        // do not.
        if (ourZone >= 1 && ourLevel >= 2 || (ourZone == 0 && ourLevel == 0 || ourZone >= 2))
        {
          isActive = !isActive;
          ResizeTexture();
        }
      }
    }
  }
  
  public virtual void ResizeTexture()
  {
    // The slot is 96 x 96 when active and 56 x 56 when inactive, centred on its transform as its
    // red X is. The bar is resized before the red fill, which reads the bar's width.
    Rect pixelInset = base.guiTexture.pixelInset;
    pixelInset.width = isActive ? 96 : 56;
    pixelInset.height = isActive ? 96 : 56;
    // Inactive example: width 56 gives x = -28 and y = -28, so the small slot stays centred on the
    // same point as the large one.
    pixelInset.x = -(pixelInset.width / 2);
    pixelInset.y = -(pixelInset.height / 2);
    // The Rect copy must be assigned back, because editing the copy alone changes nothing on the
    // GUITexture.
    base.guiTexture.pixelInset = pixelInset;
    // These are called by method name through late binding, after the new inset is set, in the
    // same order as slot 1.
    UnityScript.Lang.UnityRuntimeServices.Invoke(GUI_PowerBar2Script, "ResizeHealthBar", new object[0], typeof(MonoBehaviour));
    UnityScript.Lang.UnityRuntimeServices.Invoke(GUI_PowerBar2_RedScript, "ResizeRedBar", new object[0], typeof(MonoBehaviour));
    UnityScript.Lang.UnityRuntimeServices.Invoke(GUI_RedX2_Script, "ResizeX", new object[0], typeof(MonoBehaviour));
    UnityScript.Lang.UnityRuntimeServices.Invoke(GUI_NumberUses2Script, "RepositionText", new object[0], typeof(MonoBehaviour));
  }
  
  public virtual void GrayscaleTexture()
  {
    // This class never assigns grayscaleTextureToUse, so it shows whatever texture was put in that
    // field from outside.
    base.guiTexture.texture = grayscaleTextureToUse;
  }
  
  public virtual void ColorTexture()
  {
    base.guiTexture.texture = coloredTextureToUse;
  }
  
  public virtual void SaveColoredTexture()
  {
    // Call this before GrayscaleTexture so ColorTexture can restore the icon. The cast needs the
    // current texture to be a Texture2D or null.
    coloredTextureToUse = ((Texture2D) Boo.Lang.Runtime.RuntimeServices.Coerce(base.guiTexture.texture, typeof(Texture2D)));
  }
  
  public virtual void Main()
  {
  }
}

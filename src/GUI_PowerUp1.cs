/*
 * Drives the first of two power-up slot icons on screen. Start finds the partner slot, the
 * power-up manager, the escape window and this slot's power bar, red bar, red X and uses counter
 * by object name. It then reads the current zone and level, sizes the slot large and shows the
 * Blank texture. Each E press toggles isActive and resizes the slot and its pieces, but only when
 * both manager slots are filled, controls are not disabled and the zone and level allow it. The
 * texture methods let other scripts gray out the icon and restore it.
 */
using UnityEngine;

[System.Serializable]
public class GUI_PowerUp1 : MonoBehaviour
{
  public GUILayer guilayer;
  public GUIElement guielement;
  public object GUI_PowerUp2;
  public object PowerUp_Manager;
  public object CannonMovementScript;
  public object GUI_PowerUpSelectionScript;
  public object GUI_PowerBar1Script;
  public object GUI_PowerBar1_RedScript;
  public object EscapeWindowScript;
  public object GUI_RedX1_Script;
  public object GUI_NumberUses1Script;
  public Texture2D PowerUp1;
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
  /// <summary>
  /// True means this slot is the large one. Start sets it true and each allowed E press flips it,
  /// so it alternates with GUI_PowerUp2, which starts false.
  /// </summary>
  public bool isActive;
  public Texture2D grayscaleTextureToUse;
  public Texture2D coloredTextureToUse;
  /// <summary>
  /// Zone and level are read once in Start and gate the E toggle in Update. Both stay 0 when no
  /// RememberScript object exists.
  /// </summary>
  public int ourZone;
  public int ourLevel;
  
  public virtual void Start()
  {
    isActive = true;
    // Each lookup needs a scene object of exactly that name. GameObject.Find returns null
    // otherwise, and the GetComponent call on that null then throws.
    GUI_PowerUp2 = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
    PowerUp_Manager = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
    CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
    GUI_PowerUpSelectionScript = GameObject.Find("MAIN").GetComponent("GUI_PowerUpSelection");
    GUI_PowerBar1Script = GameObject.Find("GUI_PowerBar1").GetComponent("GUI_PowerBar1");
    GUI_PowerBar1_RedScript = GameObject.Find("GUI_PowerBar1_Red").GetComponent("GUI_PowerBar1_Red");
    EscapeWindowScript = GameObject.Find("MAIN").GetComponent("EscapeWindow");
    GUI_RedX1_Script = GameObject.Find("GUI_RedX1").GetComponent("GUI_RedX1");
    GUI_NumberUses1Script = GameObject.Find("GUI_NumberUses1").GetComponent("GUI_NumberUses1");
    // Without this object the zone and level fall back to 0, and 0/0 passes the toggle check in
    // Update.
    if (GameObject.Find("RememberScript") != null)
    {
      // The property is read by name through late binding and unboxed to an int.
      ourZone = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "ourCurrentZone"));
      ourLevel = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "ourCurrentLevel"));
    }
    else
    {
      ourZone = 0;
      ourLevel = 0;
    }
    // isActive is already true here, so the slot and its pieces start at 96 by 96 before the Blank
    // texture is shown.
    ResizeTexture();
    base.guiTexture.texture = Blank;
  }
  
  public virtual void OnGUI()
  {
    GUI.depth = 0;
  }
  
  public virtual void Update()
  {
    // GetKeyDown is true only in the frame the key goes down, so holding E flips the slot once.
    if (Input.GetKeyDown("e"))
    {
      // Nothing toggles until the manager holds a value in both powerUp1 and powerUp2.
      if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(PowerUp_Manager, "powerUp1"), null) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(PowerUp_Manager, "powerUp2"), null))
        return;
      if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(EscapeWindowScript, "disableControls"), false))
      {
        // Allowed: zone 1 level 2 (first test), zone 0 level 0, and any level of zone 2 or higher.
        // Blocked: zone 1 level 1, or zone 0 level 3.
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
    // Centring example: width 96 gives x = -48, so the inset spans -48 to 48 around the
    // transform's screen point. At 56 it spans -28 to 28.
    pixelInset.x = -(pixelInset.width / 2);
    pixelInset.y = -(pixelInset.height / 2);
    // Rect is a struct, so the edited copy has to be written back for the change to take effect.
    base.guiTexture.pixelInset = pixelInset;
    // These helpers are called by method name through late binding, so a renamed method fails only
    // when this line runs.
    UnityScript.Lang.UnityRuntimeServices.Invoke(GUI_PowerBar1Script, "ResizeHealthBar", new object[0], typeof(MonoBehaviour));
    UnityScript.Lang.UnityRuntimeServices.Invoke(GUI_PowerBar1_RedScript, "ResizeRedBar", new object[0], typeof(MonoBehaviour));
    UnityScript.Lang.UnityRuntimeServices.Invoke(GUI_RedX1_Script, "ResizeX", new object[0], typeof(MonoBehaviour));
    UnityScript.Lang.UnityRuntimeServices.Invoke(GUI_NumberUses1Script, "RepositionText", new object[0], typeof(MonoBehaviour));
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
    // Call this before GrayscaleTexture so ColorTexture can put the current icon back. The cast
    // needs the current texture to be a Texture2D or null.
    coloredTextureToUse = ((Texture2D) Boo.Lang.Runtime.RuntimeServices.Coerce(base.guiTexture.texture, typeof(Texture2D)));
  }
  
  public virtual void Main()
  {
  }
}

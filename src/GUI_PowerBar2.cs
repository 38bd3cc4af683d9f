using UnityEngine;

[System.Serializable]
public class GUI_PowerBar2 : MonoBehaviour
{
  public object GUI_PowerUp2;
  public object GUI_PowerUp2Script;
  public object PowerUp_ManagerScript;
  public object GUI_PowerBar2_Red;
  public Texture2D healthBar;
  
  public virtual void Start()
  {
    GUI_PowerUp2 = GameObject.Find("GUI_PowerUp2");
    GUI_PowerUp2Script = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
    PowerUp_ManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
    GUI_PowerBar2_Red = GameObject.Find("GUI_PowerBar2_Red").guiTexture;
    base.guiTexture.texture = healthBar;
    base.guiTexture.enabled = false;
    // The bar takes the slot's x position and sits 0.09 above it, halfway between the inactive
    // (0.07) and active (0.11) offsets that ResizeHealthBar uses.
    object x = UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(GUI_PowerUp2, "transform"), "position"), "x");
    Vector3 v = base.transform.position;
    v.x = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(x);
    base.transform.position = v;
    object y = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(GUI_PowerUp2, "transform"), "position"), "y"), 0.09f);
    v = base.transform.position;
    v.y = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(y);
    base.transform.position = v;
  }
  
  /// <summary>
  /// The red fill is shown and hidden together with this bar.
  /// </summary>
  public virtual void ShowHealthBar()
  {
    base.guiTexture.enabled = true;
    Boo.Lang.Runtime.RuntimeServices.SetProperty(GUI_PowerBar2_Red, "enabled", true);
  }
  
  public virtual void HideHealthBar()
  {
    base.guiTexture.enabled = false;
    Boo.Lang.Runtime.RuntimeServices.SetProperty(GUI_PowerBar2_Red, "enabled", false);
  }
  
  /// <summary>
  /// The bar is 100 x 20 and sits 0.11 above the slot when the slot is active. It is 60 x 12 and
  /// sits 0.07 above when inactive.
  /// </summary>
  public virtual void ResizeHealthBar()
  {
    // The slot reference is looked up again by name if it compares equal to null.
    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GUI_PowerUp2, null))
    {
      GUI_PowerUp2 = GameObject.Find("GUI_PowerUp2");
      GUI_PowerUp2Script = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
    }
    if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "isActive")))
    {
      Rect widthInset = base.guiTexture.pixelInset;
      widthInset.width = 100;
      base.guiTexture.pixelInset = widthInset;
      Rect heightInset = base.guiTexture.pixelInset;
      heightInset.height = 20;
      base.guiTexture.pixelInset = heightInset;
      object y = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(GUI_PowerUp2, "transform"), "position"), "y"), 0.11f);
      Vector3 v = base.transform.position;
      v.y = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(y);
      base.transform.position = v;
    }
    else
    {
      Rect widthInset = base.guiTexture.pixelInset;
      widthInset.width = 60;
      base.guiTexture.pixelInset = widthInset;
      Rect heightInset = base.guiTexture.pixelInset;
      heightInset.height = 12;
      base.guiTexture.pixelInset = heightInset;
      object y = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(GUI_PowerUp2, "transform"), "position"), "y"), 0.07f);
      Vector3 v = base.transform.position;
      v.y = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(y);
      base.transform.position = v;
    }
    // The bar is centred on its transform by offsetting it half its size. For example, a width of
    // 100 gives x = -50, and a height of 20 gives y = -10.
    float x = -(base.guiTexture.pixelInset.width / 2);
    Rect pixelInset = base.guiTexture.pixelInset;
    pixelInset.x = x;
    base.guiTexture.pixelInset = pixelInset;
    float yOffset = -(base.guiTexture.pixelInset.height / 2);
    pixelInset = base.guiTexture.pixelInset;
    pixelInset.y = yOffset;
    base.guiTexture.pixelInset = pixelInset;
  }
  
  public virtual void Main()
  {
  }
}

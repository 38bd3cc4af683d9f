using UnityEngine;

[System.Serializable]
public class GUI_PowerBar2_Red : MonoBehaviour
{
  public object GUI_PowerUp2;
  public object GUI_PowerUp2Script;
  public object PowerUp_ManagerScript;
  public object GUI_PowerUpBar2;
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
    GUI_PowerUp2 = GameObject.Find("GUI_PowerUp2");
    GUI_PowerUp2Script = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
    PowerUp_ManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
    GUI_PowerUpBar2 = GameObject.Find("GUI_PowerBar2");
    CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
    objectToFire = UnityScript.Lang.UnityRuntimeServices.GetProperty(GameObject.Find("CannonBase").GetComponent("CannonMovement"), "objectToFire");
    if (Boo.Lang.Runtime.RuntimeServices.ToBool(objectToFire))
    {
      PowerUpJetPack = UnityScript.Lang.UnityRuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[] { "Jetpack" }), "gameObject");
      PowerUpTimeSlow = UnityScript.Lang.UnityRuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[] { "TimeSlow" }), "gameObject");
      PowerUpParachute = UnityScript.Lang.UnityRuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[] { "Parachute" }), "gameObject");
      PowerUpWings = UnityScript.Lang.UnityRuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[] { "Wings" }), "gameObject");
      PowerUpTeleport = UnityScript.Lang.UnityRuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[] { "Teleport" }), "gameObject");
    }
    base.guiTexture.texture = redBar;
    base.guiTexture.enabled = true;
    Rect pixelInset = base.guiTexture.pixelInset;
    pixelInset.width = 0;
    base.guiTexture.pixelInset = pixelInset;
    object x = UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(GUI_PowerUp2, "transform"), "position"), "x");
    Vector3 v = base.transform.position;
    v.x = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(x);
    base.transform.position = v;
    object y = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(GUI_PowerUp2, "transform"), "position"), "y"), 0.09f);
    v = base.transform.position;
    v.y = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(y);
    base.transform.position = v;
  }
  
  public virtual void ResizeRedBar()
  {
    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GUI_PowerUp2, null) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GUI_PowerUpBar2, null))
    {
      GUI_PowerUp2 = GameObject.Find("GUI_PowerUp2");
      GUI_PowerUp2Script = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
      GUI_PowerUpBar2 = GameObject.Find("GUI_PowerBar2");
    }
    if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "isActive")))
    {
      float width = base.guiTexture.pixelInset.width * 1.6428572f;
      Rect widthInset = base.guiTexture.pixelInset;
      widthInset.width = width;
      base.guiTexture.pixelInset = widthInset;
      Rect heightInset = base.guiTexture.pixelInset;
      heightInset.height = 16;
      base.guiTexture.pixelInset = heightInset;
      object y = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(GUI_PowerUp2, "transform"), "position"), "y"), 0.11f);
      Vector3 v = base.transform.position;
      v.y = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(y);
      base.transform.position = v;
    }
    else
    {
      float width = base.guiTexture.pixelInset.width * 0.6086956f;
      Rect widthInset = base.guiTexture.pixelInset;
      widthInset.width = width;
      base.guiTexture.pixelInset = widthInset;
      Rect heightInset = base.guiTexture.pixelInset;
      heightInset.height = 10;
      base.guiTexture.pixelInset = heightInset;
      object y = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(GUI_PowerUp2, "transform"), "position"), "y"), 0.07f);
      Vector3 v = base.transform.position;
      v.y = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(y);
      base.transform.position = v;
    }
    object x = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(GUI_PowerUpBar2, "guiTexture"), "pixelInset"), "width"), 0.46f);
    Rect pixelInset = base.guiTexture.pixelInset;
    pixelInset.x = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(x);
    base.guiTexture.pixelInset = pixelInset;
    float yOffset = -(base.guiTexture.pixelInset.height / 2);
    pixelInset = base.guiTexture.pixelInset;
    pixelInset.y = yOffset;
    base.guiTexture.pixelInset = pixelInset;
  }

  /// <summary>
  /// Does nothing unless the manager's powerUp2 equals the jetpack, time-slow or teleport object
  /// held by the cannon's CannonMovement script; for any other power-up the width is left as it
  /// was.
  /// </summary>
  public virtual void UpdateRedBarWidth(object PowerUpTimeLeft)
  {
    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(PowerUp_ManagerScript, "powerUp2"), UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpJetPack"), "gameObject")))
    {
      // Width is (time left - 3) * 71 / 3: 3 seconds left gives 0, 1.5 gives -35.5 and 0 gives
      // -71. More than 3 seconds gives a positive width, and anything below -71 is held at -71.
      object lhs = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", PowerUpTimeLeft, 3f), -71);
      object x = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", lhs, -3);
      Rect pixelInset = base.guiTexture.pixelInset;
      pixelInset.width = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(x);
      base.guiTexture.pixelInset = pixelInset;
      // The test is negated so that a NaN width also fails it and is set to -71.
      if (!(base.guiTexture.pixelInset.width >= -71f))
      {
        pixelInset = base.guiTexture.pixelInset;
        pixelInset.width = -71f;
        base.guiTexture.pixelInset = pixelInset;
      }
    }
    else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(PowerUp_ManagerScript, "powerUp2"), UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTimeSlow"), "gameObject")))
    {
      // The same rule over 1 second: (time left - 1) * 71, so 0.5 seconds left gives -35.5.
      object lhs = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", PowerUpTimeLeft, 1f), -71);
      object x = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", lhs, -1.0f);
      Rect pixelInset = base.guiTexture.pixelInset;
      pixelInset.width = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(x);
      base.guiTexture.pixelInset = pixelInset;
      if (!(base.guiTexture.pixelInset.width >= -71f))
      {
        pixelInset = base.guiTexture.pixelInset;
        pixelInset.width = -71f;
        base.guiTexture.pixelInset = pixelInset;
      }
    }
    else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(PowerUp_ManagerScript, "powerUp2"), UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTeleport"), "gameObject")))
    {
      // The same rule over 2 seconds: (time left - 2) * 71 / 2, so 1 second left gives -35.5.
      object lhs = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", PowerUpTimeLeft, 2f), -71);
      object x = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", lhs, -2.0f);
      Rect pixelInset = base.guiTexture.pixelInset;
      pixelInset.width = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(x);
      base.guiTexture.pixelInset = pixelInset;
      if (!(base.guiTexture.pixelInset.width >= -71f))
      {
        pixelInset = base.guiTexture.pixelInset;
        pixelInset.width = -71f;
        base.guiTexture.pixelInset = pixelInset;
      }
    }
  }
  
  public virtual void Main()
  {
  }
}

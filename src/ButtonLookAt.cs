/*
 * Drives four main menu buttons found by name in Start. Each fixed step turns them to face the
 * world point under the mouse cursor, unless mouseIsOverAButton is set. Over a button,
 * MouseEntered pulls the hovered button 35 units toward this object, and MouseExited returns every
 * button to the homePos stored on its MenuButtons component. HideButtons and ShowButtons toggle
 * all four at once through the shared buttonArray. Start must run before any of these, since all
 * of them read the fields it fills.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

#pragma warning disable 109

[Serializable]
public class ButtonLookAt : MonoBehaviour
{
    public Vector3 screenCenter;

    public GameObject levelSelectButton;

    public GameObject howToButton;

    public GameObject hysteriaButton;

    public GameObject creditsButton;

    /// <summary>
    /// Gates the facing step in FixedUpdate, so a hovered button keeps its orientation while it is
    /// pulled forward; nothing in this class sets it.
    /// </summary>
    public bool mouseIsOverAButton;

    /// <summary>
    /// Compared by equality against each entry of buttonArray in MouseEntered, so only the matching
    /// button moves.
    /// </summary>
    public GameObject buttonMouseIsOver;

    public UnityScript.Lang.Array buttonArray;

    public ButtonLookAt()
    {

    }

    public virtual void Start()
    {
        levelSelectButton = GameObject.Find("LevelSelect");
        howToButton = GameObject.Find("HowToPlay");
        hysteriaButton = GameObject.Find("TalneVex");
        creditsButton = GameObject.Find("Credits");
        buttonArray = new UnityScript.Lang.Array(new object[]
                                {
                                    levelSelectButton,
                                    howToButton,
                                    hysteriaButton,
                                    creditsButton
                                });
    }

    public virtual void FixedUpdate()
    {
        // The depth for the cursor point comes only from the level select button's distance to
        // this object, and all four buttons then share that one target.
        float distanceToButton = Vector3.Distance(transform.position, levelSelectButton.transform.position);
        // Uses the Camera on this same object. At a button distance of 100 the cursor is projected
        // 50 units in front of the camera, so the buttons point back toward the viewer and follow
        // the mouse.
        Vector3 screenPosition = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distanceToButton - 50));
        if (!mouseIsOverAButton)
        {
            levelSelectButton.transform.LookAt(screenPosition);
            howToButton.transform.LookAt(screenPosition);
            hysteriaButton.transform.LookAt(screenPosition);
            creditsButton.transform.LookAt(screenPosition);
        }
    }

    public virtual void MouseEntered()
    {
        for (int i = 0; i < buttonArray.length; i++)
        {
            if (RuntimeServices.EqualityOperator(buttonArray[i], buttonMouseIsOver))
            {
                // The direction runs from the button toward this object. With this object at
                // (0,0,-100) and the button at (0,0,0), the normalized direction is (0,0,-1) and
                // the new position is (0,0,-35), so the button moves 35 units toward the viewer.
                object ourVector = RuntimeServices.InvokeBinaryOperator("op_Subtraction", transform.position, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(buttonArray[i], "transform"), "position"));
                object ourPosition = RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(buttonArray[i], "transform"), "position"), RuntimeServices.InvokeBinaryOperator("op_Multiply", ((Vector3)ourVector).normalized, 35));
                object button = buttonArray[i];
                object ourTransform = UnityRuntimeServices.GetProperty(button, "transform");
                RuntimeServices.SetProperty(ourTransform, "position", ourPosition);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(button, "transform", ourTransform) });
            }
        }
    }

    public virtual void MouseExited()
    {
        for (int i = 0; i < buttonArray.length; i++)
        {
            // Every button is reset, not just the one that moved, so each one needs a MenuButtons
            // component holding a homePos.
            object newPosition = UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(buttonArray[i], "GetComponent", new object[] { "MenuButtons" }), "homePos");
            object button = buttonArray[i];
            object ourTransform = UnityRuntimeServices.GetProperty(button, "transform");
            RuntimeServices.SetProperty(ourTransform, "position", newPosition);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(button, "transform", ourTransform) });
        }
    }

    public virtual void HideButtons()
    {
        // The array holds GameObjects, so gameObject returns the button itself and active switches
        // the whole object off.
        for (int i = 0; i < buttonArray.length; i++)
        {
            object button = buttonArray[i];
            object ourGameObject = UnityRuntimeServices.GetProperty(button, "gameObject");
            RuntimeServices.SetProperty(ourGameObject, "active", false);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(button, "gameObject", ourGameObject) });
        }
    }

    public virtual void ShowButtons()
    {
        for (int i = 0; i < buttonArray.length; i++)
        {
            object button = buttonArray[i];
            object ourGameObject = UnityRuntimeServices.GetProperty(button, "gameObject");
            RuntimeServices.SetProperty(ourGameObject, "active", true);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(button, "gameObject", ourGameObject) });
        }
    }

    public virtual void Main()
    {
    }
}

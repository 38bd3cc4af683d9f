/*
 * Draws in-game control hints as arrow images with text labels at fixed pixel positions, plus a
 * Show Tips toggle in the bottom-left corner. Start builds the rectangles, reads the current zone
 * and level from the persistent RememberScript object, and on first launch turns tips on there.
 * Each OnGUI pass syncs the toggle with RememberScript's shouldShowTips. Hints are drawn only
 * while both that flag and the local showTips are true, and each hint group has its own showTip_
 * flag. Zone 1 level 1 gets single-power-up and parachute wording; every other level gets
 * two-power-up and switch wording. AnimateArrow bobs a rectangle vertically between bounds it
 * records on its first call.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

#pragma warning disable 109

[Serializable]
public class TipsGUI : MonoBehaviour
{
    public bool showTips;

    public bool showTip_PowerUp;

    public bool showTip_Cannon;

    public bool showTip_LaunchBar;

    public bool showTip_AntControl;

    public bool showTip_UsePowerUp;

    public Texture arrowImage;

    public Texture arrowLeft;

    public Texture arrowRight;

    /// <summary>
    /// Recorded when AnimateArrow captures its bounds.
    /// </summary>
    public float storeTime;

    /// <summary>
    /// Holds the next y from the latest AnimateArrow step, which is then assigned to
    /// rect_PowerUp.y.
    /// </summary>
    public float lerpAmount;

    /// <summary>
    /// Direction flag for AnimateArrow: true moves y up in value (down the screen), false moves it
    /// back.
    /// </summary>
    public bool needToLerpDown;

    /// <summary>
    /// Set once by AnimateArrow to the starting y plus 20, so the arrow travels 20 pixels; with a
    /// start of 420, maxY is 440 and minY is 420.
    /// </summary>
    public int maxY;

    public int minY;

    /// <summary>
    /// Once true, AnimateArrow keeps the first bounds it captured, even when it is later given a
    /// different rectangle.
    /// </summary>
    public bool gotMinMax;

    public Rect rect_PowerUp;

    public Rect rect_PowerUp_text;

    public Rect rect_Cannon;

    public Rect rect_Cannon_text;

    public Rect rect_LaunchBar;

    public Rect rect_LaunchBar_text;

    public Rect rect_LaunchBar_text2;

    public Rect rect_AntControl;

    public Rect rect_AntControl_text;

    public Rect rect_UsePowerUp;

    public Rect rect_UsePowerUp_text;

    public Rect rect_UsePowerUp_text2;

    public Rect rect_UsePowerUp2;

    public Rect rect_UsePowerUp2_text;

    public Rect rect_UsePowerUp2_text2;

    public int ourZone;

    public int ourLevel;

    public GUISkin tipsGUISkin;

    public GUIStyle toggleStyle;

    public GUIStyle textStyle;

    public TipsGUI()
    {
        needToLerpDown = true;
    }

    public virtual void Start()
    {
        // The toggle and label styles come from the assigned skin, so tipsGUISkin must be set
        // before Start runs.
        toggleStyle = tipsGUISkin.toggle;
        textStyle = tipsGUISkin.label;
        // Positions are in absolute GUI pixels and are not scaled to the screen. Only the toggle
        // in OnGUI is anchored to the screen height.
        rect_PowerUp = new Rect(680, 420, 50, 50);
        rect_PowerUp_text = new Rect(635, 470, 160, 20);
        rect_Cannon = new Rect(350, 440, 50, 50);
        rect_Cannon_text = new Rect(330, 495, 140, 20);
        rect_LaunchBar = new Rect(185, 272, 50, 50);
        rect_LaunchBar_text = new Rect(10, 270, 170, 20);
        rect_LaunchBar_text2 = new Rect(5, 290, 170, 20);
        rect_AntControl = new Rect(255, 272, 50, 50);
        rect_AntControl_text = new Rect(100, 285, 170, 20);
        rect_UsePowerUp = new Rect(320, 518, 50, 50);
        rect_UsePowerUp_text = new Rect(365, 532, 185, 20);
        // The second power up set sits 15 pixels to the right of the first and has two text lines,
        // for the wording used outside zone 1 level 1.
        rect_UsePowerUp2 = new Rect(335, 518, 50, 50);
        rect_UsePowerUp2_text = new Rect(375, 522, 185, 20);
        rect_UsePowerUp2_text2 = new Rect(355, 542, 185, 20);
        // Without RememberScript, zone and level fall back to 0, which selects the non-zone-1
        // wording. OnGUI also draws nothing in that case.
        if (GameObject.Find("RememberScript") != null)
        {
            ourZone = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "ourCurrentZone"));
            ourLevel = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "ourCurrentLevel"));
        }
        else
        {
            ourZone = 0;
            ourLevel = 0;
        }
        //This statement is for when the game is first launched - if it is the first run,
        //we will want to display tooltips, regardless of whether the toggle for tips is turned on or off
        if (GameObject.Find("RememberScript") != null && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "initializedTips"), false))
        {
            // Marking initializedTips in the same step makes this run only once per RememberScript
            // object. After that, the player's toggle choice decides.
            RuntimeServices.SetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "shouldShowTips", true);
            RuntimeServices.SetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "initializedTips", true);
        }
    }

    public virtual void OnGUI()
    {
        if (GameObject.Find("RememberScript") != null)
        {
            // GUI.Toggle returns the new state each frame, and it is written straight back. The
            // stored flag is therefore both the toggle's input and its output, and a click flips
            // it. On a 600-pixel-high screen the toggle sits at y 575.
            if (GUI.Toggle(new Rect(5, Screen.height - 25, 90, 20), RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "shouldShowTips")), "Show Tips", toggleStyle))
            {
                RuntimeServices.SetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "shouldShowTips", true);
            }
            else
            {
                RuntimeServices.SetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "shouldShowTips", false);
            }
        }
        // Both switches must be on: showTips is local to this component, and shouldShowTips is the
        // shared, player-controlled setting.
        if (showTips && GameObject.Find("RememberScript") != null && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "shouldShowTips"), true))
        {
            if (ourZone == 1)
            {
                // Level 1 of zone 1 has one power up, so the hint reads "Select power up first",
                // and the use hint names the parachute at the first rectangle set.
                if (ourLevel == 1)
                {
                    if (showTip_PowerUp)
                    {
                        GUI.Label(rect_PowerUp, arrowImage);
                        GUI.Label(rect_PowerUp_text, "Select power up first", textStyle);
                    }
                    if (showTip_Cannon)
                    {
                        GUI.Label(rect_Cannon, arrowImage);
                        GUI.Label(rect_Cannon_text, "WASD to aim cannon", textStyle);
                    }
                    if (showTip_LaunchBar)
                    {
                        GUI.Label(rect_LaunchBar, arrowRight);
                        GUI.Label(rect_LaunchBar_text, "Hold SPACE to build power", textStyle);
                        GUI.Label(rect_LaunchBar_text2, "Release SPACE to launch", textStyle);
                    }
                    if (showTip_AntControl)
                    {
                        GUI.Label(rect_AntControl, arrowRight);
                        GUI.Label(rect_AntControl_text, "WASD to steer ant", textStyle);
                    }
                    if (showTip_UsePowerUp)
                    {
                        GUI.Label(rect_UsePowerUp, arrowLeft);
                        GUI.Label(rect_UsePowerUp_text, "SPACE to activate parachute", textStyle);
                    }
                }
                else
                {
                    // This branch and the one for other zones draw the same hints, using the
                    // second use-power-up rectangles and the E switch line.
                    if (showTip_PowerUp)
                    {
                        GUI.Label(rect_PowerUp, arrowImage);
                        GUI.Label(rect_PowerUp_text, "Select 2 power ups first", textStyle);
                    }
                    if (showTip_Cannon)
                    {
                        GUI.Label(rect_Cannon, arrowImage);
                        GUI.Label(rect_Cannon_text, "WASD to aim cannon", textStyle);
                    }
                    if (showTip_LaunchBar)
                    {
                        GUI.Label(rect_LaunchBar, arrowRight);
                        GUI.Label(rect_LaunchBar_text, "Hold SPACE to build power", textStyle);
                        GUI.Label(rect_LaunchBar_text2, "Release SPACE to launch", textStyle);
                    }
                    if (showTip_AntControl)
                    {
                        GUI.Label(rect_AntControl, arrowRight);
                        GUI.Label(rect_AntControl_text, "WASD to steer ant", textStyle);
                    }
                    if (showTip_UsePowerUp)
                    {
                        GUI.Label(rect_UsePowerUp2, arrowLeft);
                        GUI.Label(rect_UsePowerUp2_text, "SPACE to activate power up", textStyle);
                        GUI.Label(rect_UsePowerUp2_text2, "E to switch power ups", textStyle);
                    }
                }
            }
            else
            {
                // Every zone other than 1, including the fallback zone 0, reaches this branch.
                if (showTip_PowerUp)
                {
                    GUI.Label(rect_PowerUp, arrowImage);
                    GUI.Label(rect_PowerUp_text, "Select 2 power ups first", textStyle);
                }
                if (showTip_Cannon)
                {
                    GUI.Label(rect_Cannon, arrowImage);
                    GUI.Label(rect_Cannon_text, "WASD to aim cannon", textStyle);
                }
                if (showTip_LaunchBar)
                {
                    GUI.Label(rect_LaunchBar, arrowRight);
                    GUI.Label(rect_LaunchBar_text, "Hold SPACE to build power", textStyle);
                    GUI.Label(rect_LaunchBar_text2, "Release SPACE to launch", textStyle);
                }
                if (showTip_AntControl)
                {
                    GUI.Label(rect_AntControl, arrowRight);
                    GUI.Label(rect_AntControl_text, "WASD to steer ant", textStyle);
                }
                if (showTip_UsePowerUp)
                {
                    GUI.Label(rect_UsePowerUp2, arrowLeft);
                    GUI.Label(rect_UsePowerUp2_text, "SPACE to activate power up", textStyle);
                    GUI.Label(rect_UsePowerUp2_text2, "E to switch power ups", textStyle);
                }
            }
        }
    }

    public virtual void AnimateArrow(object rectToAnimate)
    {
        // The first call fixes the bounds from the rectangle's current y and resets the direction
        // to increasing y.
        if (!gotMinMax)
        {
            storeTime = Time.time;
            needToLerpDown = true;
            maxY = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(rectToAnimate, "y"), 20));
            minY = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(rectToAnimate, "y"));
            gotMinMax = true;
        }
        if (needToLerpDown)
        {
            // Lerping halfway from y to y plus 40 times deltaTime moves y by 20 times deltaTime.
            // At y 420 and a deltaTime of 0.02, the target is 420.8 and the result is 420.4, about
            // 20 pixels per second.
            lerpAmount = Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(rectToAnimate, "y")), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(rectToAnimate, "y"), 40 * Time.deltaTime)), 0.5f);
            // The bound is checked against the rectangle's y before the new value is applied, so y
            // may pass maxY by one step before the direction flips.
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", UnityRuntimeServices.GetProperty(rectToAnimate, "y"), maxY)))
            {
                needToLerpDown = false;
            }
            else
            {
                // The step is written to rect_PowerUp.y, whatever rectangle was passed in.
                rect_PowerUp.y = lerpAmount;
            }
        }
        else
        {
            // Mirrors the downward step: the result is y minus 20 times deltaTime, and it reverses
            // once y reaches minY.
            lerpAmount = Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(rectToAnimate, "y")), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(rectToAnimate, "y"), 40 * Time.deltaTime)), 0.5f);
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", UnityRuntimeServices.GetProperty(rectToAnimate, "y"), minY)))
            {
                needToLerpDown = true;
            }
            else
            {
                rect_PowerUp.y = lerpAmount;
            }
        }
    }

    public virtual void Main()
    {

    }
}

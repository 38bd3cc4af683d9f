/*
 * Swings the pivot about its local x axis between 40 degrees and 320 degrees (minus 40), one step
 * per frame. Two flags name the side being swung toward, and Swing flips both together at each
 * end. Before each step, one of four linear formulas sets lerpingSpeed, so motion is fastest at
 * maximumSpeed near 0 and slows to minimumSpeed at either end.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SwingSet : MonoBehaviour
{
    public object cameraPathingScript;
    public GameObject tireSwingPivot;
    /// <summary>
    /// Starts true from the constructor while isLerpingToLeftSide starts false; Swing only ever
    /// toggles the two together, so they stay opposite.
    /// </summary>
    public bool isLerpingToRightSide;
    public bool isLerpingToLeftSide;
    public bool changeLerpDirection;
    /// <summary>
    /// Degrees per second for the current step, rewritten by a CalculateSpeed method every frame
    /// just before it is used.
    /// </summary>
    public float lerpingSpeed;
    public float minimumSpeed;
    public float maximumSpeed;

    public SwingSet()
    {
        isLerpingToRightSide = true;
    }

    public virtual void Start()
    {
        cameraPathingScript = GetComponentInChildren(typeof(WaypointPathing));
        // These overwrite any values set in the Inspector, and the first step runs at full speed.
        minimumSpeed = 15;
        maximumSpeed = 30;
        lerpingSpeed = maximumSpeed;
    }

    public virtual void Update()
    {
        Swing();
    }

    public virtual void CalculateSpeed_RightLerpingOutwards()
    {
        // Right side going out, x from 0 to 40: with 15 and 30, x = 20 gives 20 * -15 / 40 + 30 =
        // 22.5.
        lerpingSpeed = tireSwingPivot.transform.localEulerAngles.x * (minimumSpeed - maximumSpeed) / 40.0F + maximumSpeed;
    }

    public virtual void CalculateSpeed_LeftLerpingOutwards()
    {
        // Left side going out, x from 359.9 down to 320: 359.9 gives 30 and 320 gives -39.9 * -15
        // / -39.9 + 30 = 15.
        lerpingSpeed = (tireSwingPivot.transform.localEulerAngles.x - 359.9F) * (minimumSpeed - maximumSpeed) / (-39.9F) + maximumSpeed;
    }

    public virtual void CalculateSpeed_RightLerpingInwards()
    {
        // Right side coming back, x from 40 to 0: 40 gives minimumSpeed and 0 gives (-40 * 15 /
        // -40) + 15 = 30.
        lerpingSpeed = (tireSwingPivot.transform.localEulerAngles.x - 40.0F) * (maximumSpeed - minimumSpeed) / (-40.0F) + minimumSpeed;
    }

    public virtual void CalculateSpeed_LeftLerpingInwards()
    {
        // Left range while heading right: 320 gives minimumSpeed and 359.9 gives maximumSpeed.
        lerpingSpeed = (tireSwingPivot.transform.localEulerAngles.x - 320) * (maximumSpeed - minimumSpeed) / 39.9F + minimumSpeed;
    }

    public virtual void Swing()
    {
        if (isLerpingToRightSide)
        {
            if (tireSwingPivot.transform.localEulerAngles.x <= 40 && tireSwingPivot.transform.localEulerAngles.x > -1)
            {
                CalculateSpeed_RightLerpingOutwards();
                // Both vectors point along +x, so only the length changes, moving x toward 40.5 by
                // at most lerpingSpeed * deltaTime; aiming past 40 ensures the 40-to-41 window
                // below is reached.
                tireSwingPivot.transform.localEulerAngles = Vector3.RotateTowards(new Vector3(tireSwingPivot.transform.localEulerAngles.x, 0, 0), new Vector3(40.5F, 0, 0), lerpingSpeed * Time.deltaTime, lerpingSpeed * Time.deltaTime);
                if (tireSwingPivot.transform.localEulerAngles.x >= 40.0F && tireSwingPivot.transform.localEulerAngles.x < 41.0F)
                {
                    isLerpingToRightSide = !isLerpingToRightSide;
                    isLerpingToLeftSide = !isLerpingToLeftSide;
                }
            }
            else
            {
                CalculateSpeed_LeftLerpingInwards();
                // x is still in the 320-to-360 range; the negated deltas move it away from the
                // zero target, so it climbs until it wraps past 360 to 0.
                tireSwingPivot.transform.localEulerAngles = Vector3.RotateTowards(new Vector3(tireSwingPivot.transform.localEulerAngles.x, 0, 0), new Vector3(0, 0, 0), -lerpingSpeed * Time.deltaTime, -lerpingSpeed * Time.deltaTime);
            }
        }
        // This is not an else, so after a flip above the left block runs in the same frame.
        if (isLerpingToLeftSide)
        {
            if ((tireSwingPivot.transform.localEulerAngles.x >= 320 && tireSwingPivot.transform.localEulerAngles.x <= 359.9F) || tireSwingPivot.transform.localEulerAngles.x == 0)
            {
                CalculateSpeed_LeftLerpingOutwards();
                tireSwingPivot.transform.localEulerAngles = Vector3.RotateTowards(new Vector3(tireSwingPivot.transform.localEulerAngles.x, 0, 0), new Vector3(320, 0, 0), lerpingSpeed * Time.deltaTime, lerpingSpeed * Time.deltaTime);
                if (tireSwingPivot.transform.localEulerAngles.x >= 320.0F && tireSwingPivot.transform.localEulerAngles.x < 321.0F)
                {
                    isLerpingToRightSide = !isLerpingToRightSide;
                    isLerpingToLeftSide = !isLerpingToLeftSide;
                }
            }
            else
            {
                CalculateSpeed_RightLerpingInwards();
                tireSwingPivot.transform.localEulerAngles = Vector3.RotateTowards(new Vector3(tireSwingPivot.transform.localEulerAngles.x, 0, 0), new Vector3(0, 0, 0), lerpingSpeed * Time.deltaTime, lerpingSpeed * Time.deltaTime);
                // Near 0 the angle jumps to 359.9 so the next frame takes the outward branch above
                // and swings down to 320.
                if (tireSwingPivot.transform.localEulerAngles.x < 0.1F)
                {
                    var angles = tireSwingPivot.transform.localEulerAngles;
                    angles.x = 359.9F;
                    tireSwingPivot.transform.localEulerAngles = angles;
                }
            }
        }
    }
}

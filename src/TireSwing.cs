/*
 * Rocks the pivot about the z axis of its world rotation between 40 and 320 degrees (minus 40).
 * Each frame Swing uses a side flag and the current angle to choose a branch, sets lerpingSpeed
 * from a linear formula, then steps the angle. The speed is maximumSpeed at 0 and minimumSpeed at
 * either end, and both flags flip when an end is reached.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TireSwing : MonoBehaviour
{
    public object cameraPathingScript;
    public GameObject tireSwingPivot;
    /// <summary>
    /// Set by the constructor; Swing toggles it only together with isLerpingToLeftSide, so exactly
    /// one side is active.
    /// </summary>
    public bool isLerpingToRightSide;
    public bool isLerpingToLeftSide;
    public bool changeLerpDirection;
    public float lerpingSpeed;
    public float minimumSpeed;
    public float maximumSpeed;

    public TireSwing()
    {
        isLerpingToRightSide = true;
    }

    public virtual void Start()
    {
        cameraPathingScript = GetComponentInChildren(typeof(WaypointPathing));
        minimumSpeed = 15;
        maximumSpeed = 30;
        // Inspector values for the speeds are replaced here, 15 and 30.
        lerpingSpeed = maximumSpeed;
    }

    public virtual void Update()
    {
        Swing();
    }

    public virtual void CalculateSpeed_RightLerpingOutwards()
    {
        // With the defaults, z = 0 gives 30, z = 40 gives 15, z = 10 gives 10 * -15 / 40 + 30 =
        // 26.25.
        lerpingSpeed = tireSwingPivot.transform.eulerAngles.z * (minimumSpeed - maximumSpeed) / 40.0F + maximumSpeed;
    }

    public virtual void CalculateSpeed_LeftLerpingOutwards()
    {
        // z = 359.9 gives maximumSpeed; z = 320 gives minimumSpeed.
        lerpingSpeed = (tireSwingPivot.transform.eulerAngles.z - 359.9F) * (minimumSpeed - maximumSpeed) / (-39.9F) + maximumSpeed;
    }

    public virtual void CalculateSpeed_RightLerpingInwards()
    {
        // Returning from 40 toward 0, the speed rises from minimumSpeed to maximumSpeed.
        lerpingSpeed = (tireSwingPivot.transform.eulerAngles.z - 40.0F) * (maximumSpeed - minimumSpeed) / (-40.0F) + minimumSpeed;
    }

    public virtual void CalculateSpeed_LeftLerpingInwards()
    {
        // Applies while z is still between 320 and 360 but the right flag is set.
        lerpingSpeed = (tireSwingPivot.transform.eulerAngles.z - 320) * (maximumSpeed - minimumSpeed) / 39.9F + minimumSpeed;
    }

    public virtual void Swing()
    {
        if (isLerpingToRightSide)
        {
            if (tireSwingPivot.transform.eulerAngles.z <= 40 && tireSwingPivot.transform.eulerAngles.z > -1)
            {
                CalculateSpeed_RightLerpingOutwards();
                // Writing a vector with zero x and y resets those world angles every frame;
                // RotateTowards only changes the length here, so z moves toward 40.5 by
                // lerpingSpeed * deltaTime.
                tireSwingPivot.transform.eulerAngles = Vector3.RotateTowards(new Vector3(0, 0, tireSwingPivot.transform.eulerAngles.z), new Vector3(0, 0, 40.5F), lerpingSpeed * Time.deltaTime, lerpingSpeed * Time.deltaTime);
                if (tireSwingPivot.transform.eulerAngles.z >= 40.0F && tireSwingPivot.transform.eulerAngles.z < 41.0F)
                {
                    isLerpingToRightSide = !isLerpingToRightSide;
                    isLerpingToLeftSide = !isLerpingToLeftSide;
                }
            }
            else
            {
                CalculateSpeed_LeftLerpingInwards();
                // Negated deltas push z away from 0, so it rises through the left range and wraps
                // past 360.
                tireSwingPivot.transform.eulerAngles = Vector3.RotateTowards(new Vector3(0, 0, tireSwingPivot.transform.eulerAngles.z), new Vector3(0, 0, 0), -lerpingSpeed * Time.deltaTime, -lerpingSpeed * Time.deltaTime);
            }
        }
        // Not an else: a flip in the right block hands over within the same frame.
        if (isLerpingToLeftSide)
        {
            if ((tireSwingPivot.transform.eulerAngles.z >= 320 && tireSwingPivot.transform.eulerAngles.z <= 359.9F) || tireSwingPivot.transform.eulerAngles.z == 0)
            {
                CalculateSpeed_LeftLerpingOutwards();
                tireSwingPivot.transform.eulerAngles = Vector3.RotateTowards(new Vector3(0, 0, tireSwingPivot.transform.eulerAngles.z), new Vector3(0, 0, 320), lerpingSpeed * Time.deltaTime, lerpingSpeed * Time.deltaTime);
                if (tireSwingPivot.transform.eulerAngles.z >= 320.0F && tireSwingPivot.transform.eulerAngles.z < 321.0F)
                {
                    isLerpingToRightSide = !isLerpingToRightSide;
                    isLerpingToLeftSide = !isLerpingToLeftSide;
                }
            }
            else
            {
                CalculateSpeed_RightLerpingInwards();
                tireSwingPivot.transform.eulerAngles = Vector3.RotateTowards(new Vector3(0, 0, tireSwingPivot.transform.eulerAngles.z), new Vector3(0, 0, 0), lerpingSpeed * Time.deltaTime, lerpingSpeed * Time.deltaTime);
                // Below 0.1 the angle is moved to 359.9, where the outward left branch above picks
                // it up next frame.
                if (tireSwingPivot.transform.eulerAngles.z < 0.1F)
                {
                    var angles = tireSwingPivot.transform.eulerAngles;
                    angles.z = 359.9F;
                    tireSwingPivot.transform.eulerAngles = angles;
                }
            }
        }
    }
}

/*
 * Shows a distance readout each frame for the object that CannonMovement currently exposes as
 * objectToFire. Start caches that component, the target position and the target marker texture.
 * Update measures the object's ground distance to the target and shows it only under the
 * conditions it checks.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HUDDistance : MonoBehaviour
{
    public GameObject objectToFire;
    public object CannonMovementScript;
    public Vector3 targetPos;
    public float distanceToTarget;
    public float dist;
    public object HUD_TargetMarker;

    public HUDDistance()
    {
    }

    public void Start()
    {
        CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
        // The target position is read once here, so later moves of the target are not tracked.
        targetPos = GameObject.Find("PicnicTableLookAtTarget").transform.position;
        HUD_TargetMarker = GameObject.Find("HUD_TargetMarker").guiTexture;
        // Starts at 100 so the distance test in Update passes until a real distance is measured.
        dist = 100f;
    }

    public void Update()
    {
        if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "objectToFire")))
        {
            // Setting y to 0 on both points makes dist a horizontal ground distance that ignores
            // height.
            Vector3 flatPosition = new Vector3(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "objectToFire"), "transform"), "position"), "x")),
                0,
                RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "objectToFire"), "transform"), "position"), "z")));
            Vector3 flatTarget = new Vector3(targetPos.x, 0, targetPos.z);
            dist = Vector3.Distance(flatPosition, flatTarget);
            // Full 3D distance, kept separately and not used for the text below.
            distanceToTarget = Vector3.Distance((Vector3) UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "objectToFire"), "transform"), "position"), targetPos);
            // Rounding makes the text show whole units, e.g. 82.6 becomes 83.
            dist = Mathf.Round(dist);
        }
        // Text is shown only while an object exists, dist is at least 75 and the marker is
        // enabled. Because rounding comes first, 74.6 becomes 75 and still shows.
        if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "objectToFire")) && !(dist < 75f) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(HUD_TargetMarker, "enabled"), true))
            guiText.text = "Distance\n" + dist;
        else
            guiText.text = string.Empty;
    }

    public void Main()
    {
    }
}

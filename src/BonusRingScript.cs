/*
 * A pickup trigger for a bonus ring: when an object tagged Player enters it, it plays the bonus
 * ring sound, adds one to ringsGathered on the Score component of the MAIN object, and destroys
 * the ring's parent object. Start must run first, because it caches the score component and sound
 * object that the trigger uses.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

#pragma warning disable 109

[Serializable]
public class BonusRingScript : MonoBehaviour
{
    public object scoreScript;

    public object previousRingAmount;

    public object bonusRingSound;

    public BonusRingScript()
    {

    }

    public virtual void Start()
    {
        scoreScript = GameObject.Find("MAIN").GetComponent("Score");
        previousRingAmount = UnityRuntimeServices.GetProperty(scoreScript, "ringsGathered");
        bonusRingSound = GameObject.Find("Sound_Bonus_Ring");
    }

    public virtual void OnTriggerEnter(Collider collidedObject)
    {
        if (collidedObject.gameObject.tag == "Player")
        {
            UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(bonusRingSound, "audio"), "Play", new object[0], typeof(MonoBehaviour));
            // Reads ringsGathered through late binding, adds 1 and writes it back, so a count of 4
            // becomes 5; destroying the parent next removes the whole ring, this trigger included.
            RuntimeServices.SetProperty(scoreScript, "ringsGathered", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(scoreScript, "ringsGathered"), 1));
            UnityEngine.Object.Destroy(transform.parent.gameObject);
        }
    }

    public virtual void Main()
    {

    }
}

using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class frogTongueTest : MonoBehaviour
{
    public object frogTonguePoint;

    public frogTongueTest()
    {
    }

    public virtual void Start()
    {
        frogTonguePoint = GameObject.Find("FrogTonguePoint");
    }

    public virtual void Update()
    {
        Transform tongueTransform = ((GameObject)frogTonguePoint).transform;
        // Scale grows along the tongue's own up axis by 15 units per second without limit, so the
        // tongue keeps lengthening for as long as this runs.
        tongueTransform.localScale = tongueTransform.localScale + Vector3.up * 15 * Time.deltaTime;
    }
}

/*
 * Animates this object's local scale toward a target over a set time, using coroutines that public
 * methods start on demand. ScaleMeUp heads for ScaleUp and ScaleMeDown heads for ScaleDown. Each
 * takes LerpTime seconds and starts from whatever scale the object has when it is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectsScaleUp : MonoBehaviour
{
    public float LerpTime = 3.0f;
    public Vector3 ScaleUp = new Vector3(2.0f, 2.0f, 2.0f);
    public Vector3 ScaleDown = new Vector3(1.0f, 1.0f, 1.0f);

    private bool _coroutineRunning = false;


    void Start()
    {
       
    }


    public void ScaleMeUp()
    {
        StartCoroutine(scaleUp(LerpTime, ScaleUp));
    }

    public void ScaleMeDown()
    {
        StartCoroutine(scaleDown(LerpTime, ScaleDown));
    }

    /// <summary>
    /// The lerp fraction is elapsed time divided by lerpTime, so progress is linear in time. With
    /// lerpTime 3, after 1.5 s a change from (1,1,1) to (2,2,2) sits at (1.5,1.5,1.5).
    /// </summary>
    IEnumerator scaleUp(float lerpTime, Vector3 scale)
    {
        _coroutineRunning = true;
        // The starting scale is captured once, so the lerp always runs from this fixed value
        // rather than from the scale changed on earlier frames.
        Vector3 currentScale = transform.localScale;
        float elapsedTime = 0.0f;
        while (elapsedTime < lerpTime)
        {
            transform.localScale = Vector3.Lerp(currentScale, scale, (elapsedTime / lerpTime));
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        _coroutineRunning = false;
    }

    IEnumerator scaleDown(float lerpTime, Vector3 scale)
    {
        _coroutineRunning = true;
        Vector3 currentScale = transform.localScale;
        float elapsedTime = 0.0f;
        while (elapsedTime < lerpTime)
        {
            transform.localScale = Vector3.Lerp(currentScale, scale, (elapsedTime / lerpTime));
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        _coroutineRunning = false;
    }
}

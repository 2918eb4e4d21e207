/*
 * Pulses this object's scale without end. It grows from its starting scale to ScaleTo over
 * LerpTime, shrinks back over the same time, snaps to the start scale, and starts the cycle again
 * as a new coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleDownscale : MonoBehaviour
{
    public float LerpTime = 3.0f;
    public Vector3 ScaleTo = new Vector3(3.0f, 3.0f, 3.0f);
    private bool _coroutineRunning = false;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(scaleCube(LerpTime, ScaleTo));
    }



   IEnumerator scaleCube(float lerpTime, Vector3 scale)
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


        elapsedTime = 0.0f;
        while (elapsedTime < lerpTime)
        {
            transform.localScale = Vector3.Lerp(scale, currentScale, (elapsedTime / lerpTime));
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        // Snapping back before restarting means every cycle captures the same start scale. With
        // LerpTime 3, one cycle takes about 6 seconds.
        transform.localScale = currentScale;
        StartCoroutine(scaleCube(LerpTime, ScaleTo));
    }



}

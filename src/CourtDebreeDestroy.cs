/*
 * On Start, scales this object from its current scale towards ScaleTo over LerpTime seconds, then
 * destroys the game object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CourtDebreeDestroy : MonoBehaviour
{
    public float LerpTime = 3f;
    public Vector3 ScaleTo = new Vector3(3, 3, 3);
    private bool _coroutineRunning;

    void Start()
    {
        StartCoroutine(scaleCube(LerpTime, ScaleTo));
    }

    IEnumerator scaleCube(float lerpTime, Vector3 scale)
    {
        _coroutineRunning = true;

        Vector3 currentScale = transform.localScale;
        float elapsedTime = 0f;

        while (elapsedTime < lerpTime)
        {
            // The blend factor is elapsed/lerpTime; with LerpTime 3, after 1.5 seconds the scale
            // is halfway to ScaleTo. The loop stops before the factor reaches 1.
            transform.localScale = Vector3.Lerp(currentScale, scale, (elapsedTime / lerpTime));
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        Destroy(this.gameObject);
    }
}

/*
 * Asks for 60 frames per second when the object awakes.
 */
using UnityEngine;

public class TargetFrameRate : MonoBehaviour
{
    public void Awake()
    {
        Application.targetFrameRate = 60;
    }
}

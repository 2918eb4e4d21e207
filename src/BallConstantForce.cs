using UnityEngine;

/// <summary>
/// Holds the chosen ball's normal and fire models, which the shop sets.
/// </summary>
public class BallConstantForce : MonoBehaviour
{
    public GameObject normalBall;
    public GameObject fireBall;
}

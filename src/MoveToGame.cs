/*
 * Loads build index 1 as soon as this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MoveToGame : MonoBehaviour
{
    void Start()
    {
       SceneManager.LoadScene(1);
    }
}

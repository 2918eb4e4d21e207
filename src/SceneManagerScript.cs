/*
 * Scene loading helpers: reload the active scene, move to the next scene in build order, or load a
 * fixed scene. The scene also restarts when a ball enters this object's trigger.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class SceneManagerScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public void RestartScene()
    {
       
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }


    public void LoadNextScene()
    {
        // Needs a scene at the next build index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void ReloadScenes()
    {
        SceneManager.LoadScene("ControlsJoystickNormal");
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Ball"))
        {
            // Reloads the active scene by name.
            RestartScene();
        }
    }

   
}

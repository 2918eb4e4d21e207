/*
 * Hides the default court and shows one court from a pool by index, wrapping any index past the
 * end of the pool to 0.
 */
using UnityEngine;

public class RandomCourt : MonoBehaviour
{
    public GameObject[] objectPool;
    private int currentIndex = 0;
    public GameObject defaultCourt;

    // Start is called before the first frame update
    void Start()
    {

    }


    public void NewRandomCourt(int index)
    {
        if (index >= objectPool.Length)
        {
            index = 0;
        }

        defaultCourt.SetActive(false);
        objectPool[index].SetActive(true);
    }


    /// <summary>
    /// Same as NewRandomCourt, but also saves 0 to "courtIndex" when the index wraps. With a pool
    /// of 4, index 4 shows court 0.
    /// </summary>
    public void NewCourt(int index)
    {
        Debug.Log("loadujem index terena "+index);
        if (index >= objectPool.Length)
        {
            index = 0;
            PlayerPrefs.SetInt("courtIndex", 0);

        }

        defaultCourt.SetActive(false);
        objectPool[index].SetActive(true);
    }
}

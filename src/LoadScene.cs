/*
 * Reload is ignored until more than 1.5 s have passed since Start, counted in Update. After that,
 * each call loads build index 3 half a second later. InstantReload loads build index 0 at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DalmevanInteractive.Sauce;
using UnityEngine.UI;

public class LoadScene : MonoBehaviour
{

   public float timer;
    public bool allowclick;
    public GameObject FadeOutAnim;
   
    void Start()
    {
        timer = 0;
        allowclick = false;
    }

    public void Reload()
    {
        if(allowclick) {

            StartCoroutine("LoadNextScene");
        }
    }
    void Update()
    {
        timer += Time.deltaTime;
        {
            if (timer > 1.5f)
            {
                allowclick = true;
            }
        }
    }

    IEnumerator LoadNextScene()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(3);
    }

    public void InstantReload()
    {
         SceneManager.LoadScene(0);
    }
}

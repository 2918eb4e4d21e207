/*
 * Blends the camera's solid background and the scene fog from currentColor toward a target color.
 * Start picks the first color and the target index, from the saved index in the "colorChange"
 * cohort or at random otherwise. ChangeColor restarts the blend from the camera's present color.
 * When isDebug is 1 and iGnoreDebugColor is 0, the target is debugColor instead of an entry of
 * theColors.
 */
using UnityEngine;
using DalmevanInteractive.Sauce;

public class LerpColor : MonoBehaviour
{

    public Color[] theColors; int color1; public int color2;
    public Color currentColor; public Color debugColor;
    public Camera cam;
    public bool lerpNow;
    private float starttime;
    public float duration = 2;
    public float durationTime = 2;
    public float speed = 2;

    void Start()
    {
        cam = GetComponent<Camera>();
        cam.clearFlags = CameraClearFlags.SolidColor;


        if (DalmevanSauce.GetPlayerCohort() == "colorChange")
        {
            // The saved index must lie within theColors. color2 gets the same index, so the first
            // blend here ends on the color it starts from.
            currentColor = theColors[PlayerPrefs.GetInt("currentGameBackgroundColor")];
            cam.backgroundColor = currentColor;

            color2 = PlayerPrefs.GetInt("currentGameBackgroundColor");
            cam.backgroundColor = currentColor;
            RenderSettings.fogColor = currentColor;
            starttime = Time.time;
        }
        else
        {
            currentColor = theColors[Random.Range(0, theColors.Length)];
            cam.backgroundColor = currentColor;

            color2 = Random.Range(0, theColors.Length);
            cam.backgroundColor = currentColor;
            RenderSettings.fogColor = currentColor;
            starttime = Time.time;
        }


        if (PlayerPrefs.GetInt("isDebug") == 1)
        {

            if (PlayerPrefs.GetInt("iGnoreDebugColor") == 0)
            {
                Debug.Log("start lerp color ignorisem debug color = false");

                // If the parse fails, currentColor keeps the value chosen above. Either way,
                // ChangeColor then starts the blend from the camera's present color.
                if (ColorUtility.TryParseHtmlString(PlayerPrefs.GetString("setHexBackgroundColor"), out debugColor))
                {
                    currentColor = debugColor;
                }
                ChangeColor();
            }

        }

    }

    public void ChangeColor()
    {
        Debug.Log("menjam boju upravo");

        // The two branches differ only in drawing a new random target; the debug branch keeps
        // debugColor as the target.
        if (PlayerPrefs.GetInt("isDebug") == 0 || PlayerPrefs.GetInt("iGnoreDebugColor") == 1)
        {
            color2 = Random.Range(0, theColors.Length);
            starttime = Time.time;
            currentColor = cam.backgroundColor;

            lerpNow = true;
            durationTime = 2; ;
        }
        else
        {
            starttime = Time.time;
            currentColor = cam.backgroundColor;

            lerpNow = true;
            durationTime = 2; ;
        }

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.H))
        {
            ChangeColor();
        }
        if (PlayerPrefs.GetInt("isDebug") == 0 || PlayerPrefs.GetInt("iGnoreDebugColor") == 1)
        {
            // Color.Lerp clamps its factor to 0..1, so with speed 2 the blend is complete 0.5 s
            // after starttime. Example: at 0.25 s, u is 0.5, which is halfway.
            float u = (Time.time - starttime) * speed;
            cam.backgroundColor = Color.Lerp(currentColor, theColors[color2], u);
            RenderSettings.fogColor = Color.Lerp(currentColor, theColors[color2], u);

        }
        else
        {
            float t = (Time.time - starttime) * speed;
            cam.backgroundColor = Color.Lerp(currentColor, debugColor, t);
            RenderSettings.fogColor = Color.Lerp(currentColor, debugColor, t);
        }
    }
}

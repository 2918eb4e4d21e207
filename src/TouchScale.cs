using UnityEngine;

public class TouchScale : MonoBehaviour
{

    public float LerpTime = 3;
    public Vector3 ScaleTo = new Vector3(3, 3, 3);

    public float speed ;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // X and Y change by a fixed 0.1; only Z is scaled by frame time and speed.
            transform.localScale += new Vector3(-0.1f, -0.1f, -0.1f * (Time.deltaTime * speed));
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Release grows it back.
            transform.localScale += new Vector3(0.1f, 0.1f, 0.1f * (Time.deltaTime * speed));
        }
    }

    public void ScaleUp()
    {

    }
    public void ScaleDown()
    {

    }
}

/*
 * Activates every object named Bandage01 or Bandage02 among this object and its descendants,
 * including inactive ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnhideBandages : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public void ShowBandage()
    {
        var children = new List<Transform>();
        GetComponentsInChildren<Transform>(true, children);
        foreach (var child in children)
        {
            if (child.name == "Bandage01")
            {
                child.gameObject.SetActive(true);

            }
            if (child.name == "Bandage02")
            {
                child.gameObject.SetActive(true);

            }
        }



    }
}

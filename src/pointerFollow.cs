using UnityEngine;

/// <summary>
/// Keeps this object under the player on X and Z while keeping its own height.
/// </summary>
public class pointerFollow : MonoBehaviour
{
    public GameObject player;
    // Update is called once per frame
    void Update()
    {
        if (player != null)
            transform.position = new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z);
    }
}

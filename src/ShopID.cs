using UnityEngine;

/// <summary>
/// Holds the ID the shop uses for this item.
/// </summary>
public class ShopID : MonoBehaviour
{
    public int shopMyID;
    // Start is called before the first frame update
    void Start()
    {

    }

    
}

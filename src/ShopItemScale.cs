using UnityEngine;

public class ShopItemScale : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any 2D trigger entering makes this item 1.2 times larger; leaving sets it back to 1.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // A Vector2 sets Z scale to zero.
        gameObject.transform.localScale = new Vector2(1.2f, 1.2f);
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        gameObject.transform.localScale = new Vector2(1.0f, 1.0f);
    }
}

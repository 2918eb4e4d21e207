/*
 * Detects which shop item enters this 2D trigger and tells the shop manager to preview it.
 * OnTriggerEnter2D stores the item's transform and its ShopID number, then calls one shop manager
 * method chosen by the category flags. SpawnBackground later puts a copy of selectedItem under
 * that stored item, but only when its ID matches the saved skin.
 */
using UnityEngine;

public class ShopCollider : MonoBehaviour
{
    public bool activateSkins;
    public bool ballTrigger;
    public bool hatsTrigger;
    public bool customSkinTrigger;
    public bool glassesTrigger;
    public GameObject selectedItem;
    public GameObject currentSpawnedItem;
    public Transform currentObject;
    int theID;
    // Start is called before the first frame update
    void Start()
    {
      
    }

   

    public void SpawnBackground()
    {
        // An item must already have entered the trigger so that currentObject is set. Only one
        // copy is kept, because the previous spawn is destroyed first.
        if (PlayerPrefs.GetInt("currentCharaterSkin") == theID)
        {
            if (currentSpawnedItem != null)
            {
                Destroy(currentSpawnedItem);
            }

            GameObject newCharacter = Instantiate(selectedItem);
            newCharacter.transform.parent = currentObject.transform;
            // The copy is placed 100 units along local x and becomes the item's first child.
            newCharacter.transform.localPosition = new Vector3(100, 0, 0);
            newCharacter.transform.SetSiblingIndex(0);
            newCharacter.SetActive(true);
            currentSpawnedItem = newCharacter;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        currentObject = collision.transform;
        // The entering collider must carry a ShopID.
        int itemID = collision.GetComponent<ShopID>().shopMyID;
        theID = itemID;
        Debug.Log("collider usaio");
        // The flags are tested in order and only the first true one acts. With none set, the item
        // is only recorded.
        if (activateSkins)
        {
            GameManager._theGamemanagerInstance._shopManager.NextCharacter(itemID);
            
        }
        else if (ballTrigger)
        {
            GameManager._theGamemanagerInstance._shopManager.NextBall(itemID);
        }
        else if (hatsTrigger)
        {
            GameManager._theGamemanagerInstance._shopManager.NextHat(itemID);
        }
        else if (customSkinTrigger)
        {
            GameManager._theGamemanagerInstance._shopManager.NextCustomSkin(itemID);
        }
        else if(glassesTrigger)
        {
            GameManager._theGamemanagerInstance._shopManager.NextGlasses(itemID);
        }
        
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        Debug.Log("collider izasao");
    }
}

/*
 * On Start, fills three image slots with sprites drawn independently from smileyEmoticons, so a
 * sprite may appear more than once. The array must not be empty, because an index of 0 into an
 * empty array throws.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
public class EmojiTornamentManager : MonoBehaviour
{
    public Sprite[] smileyEmoticons;

    public Image position1;
    public Image position2;
    public Image position3;

    int position1ID;
    int position2ID;
    int position3ID;
    // Start is called before the first frame update
    void Start()
    {
        position1ID = Random.Range(0, smileyEmoticons.Length);
        position1.sprite = smileyEmoticons[position1ID];

        position2ID = Random.Range(0, smileyEmoticons.Length);
        position2.sprite = smileyEmoticons[position2ID];

        position3ID = Random.Range(0, smileyEmoticons.Length);
        position3.sprite = smileyEmoticons[position3ID];
    }
}

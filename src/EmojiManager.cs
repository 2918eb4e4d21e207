/*
 * Fills emoticon image slots with random sprites and shows a pop-up object. ShowEmoticons picks a
 * category string for each of three slots and draws a random index into that category's array. It
 * puts that sprite on both the player image and the enemy image of the slot, then activates and
 * plays either the player or the enemy emoticon. ShowEmoticonsPlayerWin works only for the player
 * and fills slots four to six from the smiley array. Both methods return at once when GameManager
 * is in debug with showSmile equal to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
public class EmojiManager : MonoBehaviour
{
    /// <summary>
    /// Any array read by a branch must hold at least one sprite. Integer Random.Range(0, 0) gives
    /// 0, and indexing an empty array throws.
    /// </summary>
    public Sprite[] smileyEmoticons;
    public Sprite[] trollEmoticons;
    public Sprite[] positiveEmoticons;
    public Sprite[] richEmoticons;
    public Sprite[] angryEmoticons;

    /// <summary>
    /// Slots one to three; ShowEmoticons gives each the same sprite as the enemy image with the
    /// same number.
    /// </summary>
    public Image position1;
    public Image position2;
    public Image position3;

    /// <summary>
    /// Slots four to six are written only by the smiley branches of ShowEmoticonsPlayerWin.
    /// </summary>
    public Image position4;
    public Image position5;
    public Image position6;

    /// <summary>
    /// Enemy-side copies of slots one to three; each gets the sprite at the same index as its
    /// player-side slot.
    /// </summary>
    public Image enemyposition1;
    public Image enemyposition2;
    public Image enemyposition3;

    /// <summary>
    /// Last index drawn for each slot, kept between calls. ShowEmoticonsPlayerWin reuses these
    /// three for slots four to six.
    /// </summary>
    int position1ID;
    int position2ID;
    int position3ID;

    public GameObject playerEmoticon;
    public GameObject enemyEmoticon;

    public string[] emoticonsType;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// player only chooses which pop-up object is shown; in the branches used here, both the player
    /// and enemy images are written either way.
    /// </summary>
    public void ShowEmoticons(bool player)
    {
        // In debug with showSmile at 1, no sprite changes and no pop-up is shown.
        if (GameManager._theGamemanagerInstance.isDebug && GameManager._theGamemanagerInstance.showSmile == 1) return;

        var ints0 = Random.Range(0, emoticonsType.Length);
        var ints1 = Random.Range(0, emoticonsType.Length);
        var ints2 = Random.Range(0, emoticonsType.Length);

        // All three categories are fixed to "angry", so each switch below takes its angry branch.
        string prvi = "angry";
        string drugi = "angry";
        string treci = "angry";


        switch (prvi)
        {
            case "smiley":
                // Integer Range excludes the maximum, so with 5 smiley sprites the index is 0 to
                // 4.
                position1ID = Random.Range(0, smileyEmoticons.Length);
                position1.sprite = smileyEmoticons[position1ID];
                enemyposition1.sprite = smileyEmoticons[position1ID];

                break;
            case "troll":
                position1ID = Random.Range(0, trollEmoticons.Length);
                position1.sprite = trollEmoticons[position1ID];
                enemyposition1.sprite = trollEmoticons[position1ID];

                break;
            case "positive":
                position1ID = Random.Range(0, positiveEmoticons.Length);
                position1.sprite = positiveEmoticons[position1ID];
                enemyposition1.sprite = positiveEmoticons[position1ID];

                break;
            case "rich":
                position1ID = Random.Range(0, richEmoticons.Length);
                position1.sprite = richEmoticons[position1ID];
                enemyposition1.sprite = positiveEmoticons[position1ID];

                break;
            case "angry":
                // Draws one index and uses it for both sides, so player slot one and enemy slot
                // one always match.
                position1ID = Random.Range(0, angryEmoticons.Length);
                position1.sprite = angryEmoticons[position1ID];
                enemyposition1.sprite = angryEmoticons[position1ID];

                break;
            // Any category string without a case falls back to the smiley set.
            default:
                position1ID = Random.Range(0, smileyEmoticons.Length);
                position1.sprite = smileyEmoticons[position1ID];
                enemyposition1.sprite = smileyEmoticons[position1ID];

                break;
        }

        // Slot two is drawn independently of slot one, so two slots can show the same sprite. That
        // is certain when the array holds one sprite.
        switch (drugi)
        {
            case "smiley":
                position2ID = Random.Range(0, smileyEmoticons.Length);
                position2.sprite = smileyEmoticons[position2ID];
                enemyposition2.sprite = smileyEmoticons[position2ID];

                break;
            case "troll":
                position2ID = Random.Range(0, trollEmoticons.Length);
                position2.sprite = trollEmoticons[position2ID];
                enemyposition2.sprite = trollEmoticons[position2ID];

                break;
            case "positive":
                position2ID = Random.Range(0, positiveEmoticons.Length);
                position2.sprite = positiveEmoticons[position2ID];
                enemyposition2.sprite = positiveEmoticons[position2ID];

                break;
            case "rich":
                position2ID = Random.Range(0, richEmoticons.Length);
                position2.sprite = richEmoticons[position2ID];
                enemyposition2.sprite = richEmoticons[position2ID];

                break;
            case "angry":
                position2ID = Random.Range(0, angryEmoticons.Length);
                position2.sprite = angryEmoticons[position2ID];
                enemyposition2.sprite = angryEmoticons[position2ID];

                break;
            default:
                position2ID = Random.Range(0, smileyEmoticons.Length);
                position2.sprite = smileyEmoticons[position2ID];
                enemyposition2.sprite = smileyEmoticons[position2ID];

                break;
        }

        // Slot three follows the same rules, with its own draw stored in position3ID.
        switch (treci)
        {
            case "smiley":
                position3ID = Random.Range(0, smileyEmoticons.Length);
                position3.sprite = smileyEmoticons[position3ID];
                enemyposition3.sprite = smileyEmoticons[position3ID];

                break;
            case "troll":
                position3ID = Random.Range(0, trollEmoticons.Length);
                position3.sprite = trollEmoticons[position3ID];
                enemyposition3.sprite = trollEmoticons[position3ID];

                break;
            case "positive":
                position3ID = Random.Range(0, positiveEmoticons.Length);
                position3.sprite = positiveEmoticons[position3ID];
                enemyposition3.sprite = positiveEmoticons[position3ID];

                break;
            case "rich":
                position3ID = Random.Range(0, richEmoticons.Length);
                position3.sprite = richEmoticons[position3ID];
                enemyposition3.sprite = richEmoticons[position3ID];

                break;
            case "angry":
                position3ID = Random.Range(0, angryEmoticons.Length);
                position3.sprite = angryEmoticons[position3ID];
                enemyposition3.sprite = angryEmoticons[position3ID];

                break;
            default:
                position3ID = Random.Range(0, smileyEmoticons.Length);
                position3.sprite = smileyEmoticons[position3ID];
                enemyposition3.sprite = smileyEmoticons[position3ID];

                break;
        }

        // Only the chosen side's pop-up is activated. The other one is left in whatever state it
        // already had.
        if (player)
        {
            playerEmoticon.SetActive(true);
            playerEmoticon.GetComponent<Animator>().Play(0);
        }
        else
        {
            enemyEmoticon.SetActive(true);
            enemyEmoticon.GetComponent<Animator>().Play(0);
        }
        

    }

    /// <summary>
    /// Win variant: returns at once unless player is true, and it only ever shows the player
    /// pop-up.
    /// </summary>
    public void ShowEmoticonsPlayerWin(bool player)
    {
        if (!player)
        {
            return;
        }

        if (GameManager._theGamemanagerInstance.isDebug && GameManager._theGamemanagerInstance.showSmile == 1) return;

        var ints0 = Random.Range(0, emoticonsType.Length);
        var ints1 = Random.Range(0, emoticonsType.Length);
        var ints2 = Random.Range(0, emoticonsType.Length);

        // All three categories are fixed to "smiley", so each switch below takes its smiley
        // branch.
        string prvi = "smiley";
        string drugi = "smiley";
        string treci = "smiley";


        switch (prvi)
        {
            case "smiley":
                // Writes slot four only and leaves the enemy images unchanged. It reuses
                // position1ID, which overwrites the index kept from ShowEmoticons.
                position1ID = Random.Range(0, smileyEmoticons.Length);
                position4.sprite = smileyEmoticons[position1ID];

                break;
            // The non-smiley branches here write slots one to three and the enemy images, as
            // ShowEmoticons does.
            case "troll":
                position1ID = Random.Range(0, trollEmoticons.Length);
                position1.sprite = trollEmoticons[position1ID];
                enemyposition1.sprite = trollEmoticons[position1ID];

                break;
            case "positive":
                position1ID = Random.Range(0, positiveEmoticons.Length);
                position1.sprite = positiveEmoticons[position1ID];
                enemyposition1.sprite = positiveEmoticons[position1ID];

                break;
            case "rich":
                position1ID = Random.Range(0, richEmoticons.Length);
                position1.sprite = richEmoticons[position1ID];
                enemyposition1.sprite = positiveEmoticons[position1ID];

                break;
            case "angry":
                position1ID = Random.Range(0, angryEmoticons.Length);
                position1.sprite = angryEmoticons[position1ID];
                enemyposition1.sprite = angryEmoticons[position1ID];

                break;
            default:
                position1ID = Random.Range(0, smileyEmoticons.Length);
                position1.sprite = smileyEmoticons[position1ID];
                enemyposition1.sprite = smileyEmoticons[position1ID];

                break;
        }

        switch (drugi)
        {
            case "smiley":
                position2ID = Random.Range(0, smileyEmoticons.Length);
                // Slot five, drawn independently, so it may repeat slot four's sprite.
                position5.sprite = smileyEmoticons[position2ID];

                break;
            case "troll":
                position2ID = Random.Range(0, trollEmoticons.Length);
                position2.sprite = trollEmoticons[position2ID];
                enemyposition2.sprite = trollEmoticons[position2ID];

                break;
            case "positive":
                position2ID = Random.Range(0, positiveEmoticons.Length);
                position2.sprite = positiveEmoticons[position2ID];
                enemyposition2.sprite = positiveEmoticons[position2ID];

                break;
            case "rich":
                position2ID = Random.Range(0, richEmoticons.Length);
                position2.sprite = richEmoticons[position2ID];
                enemyposition2.sprite = richEmoticons[position2ID];

                break;
            case "angry":
                position2ID = Random.Range(0, angryEmoticons.Length);
                position2.sprite = angryEmoticons[position2ID];
                enemyposition2.sprite = angryEmoticons[position2ID];

                break;
            default:
                position2ID = Random.Range(0, smileyEmoticons.Length);
                position2.sprite = smileyEmoticons[position2ID];
                enemyposition2.sprite = smileyEmoticons[position2ID];

                break;
        }

        switch (treci)
        {
            case "smiley":
                position3ID = Random.Range(0, smileyEmoticons.Length);
                // Slot six, stored in position3ID.
                position6.sprite = smileyEmoticons[position3ID];

                break;
            case "troll":
                position3ID = Random.Range(0, trollEmoticons.Length);
                position3.sprite = trollEmoticons[position3ID];
                enemyposition3.sprite = trollEmoticons[position3ID];

                break;
            case "positive":
                position3ID = Random.Range(0, positiveEmoticons.Length);
                position3.sprite = positiveEmoticons[position3ID];
                enemyposition3.sprite = positiveEmoticons[position3ID];

                break;
            case "rich":
                position3ID = Random.Range(0, richEmoticons.Length);
                position3.sprite = richEmoticons[position3ID];
                enemyposition3.sprite = richEmoticons[position3ID];

                break;
            case "angry":
                position3ID = Random.Range(0, angryEmoticons.Length);
                position3.sprite = angryEmoticons[position3ID];
                enemyposition3.sprite = angryEmoticons[position3ID];

                break;
            default:
                position3ID = Random.Range(0, smileyEmoticons.Length);
                position3.sprite = smileyEmoticons[position3ID];
                enemyposition3.sprite = smileyEmoticons[position3ID];

                break;
        }

        // The player pop-up is activated and played even when it is already active.
        playerEmoticon.SetActive(true);
        playerEmoticon.GetComponent<Animator>().Play(0);


    }
}

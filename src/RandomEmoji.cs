/*
 * Shows a random emoji sprite and a random cheer message, chosen from fixed lists, each time
 * ChangeEmoji is called.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RandomEmoji : MonoBehaviour
{
    public Sprite[] emojis;
    public Image emojiImage;

    public string[] randomMessageText;
    public TextMeshProUGUI randomMessage;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any list set in the Inspector with these nine messages.
        randomMessageText = new string[] { "YEAH!", "OMG", "WOOHOO", "BOOM!", "NICE", "PERFECT!", "CRAZY", "HAHAHA", "SORRY!" };
    }

    public void ChangeEmoji()
    {
        // Integer Random.Range excludes its maximum, so every index drawn is valid as long as
        // emojis is not empty.
        emojiImage.sprite = emojis[Random.Range(0, emojis.Length)];
        randomMessage.text = randomMessageText[Random.Range(0, randomMessageText.Length)];

        // Logs the chosen message behind a fixed prefix.
        GGManager.Log("扣杀：" + randomMessage.text);
    }
}

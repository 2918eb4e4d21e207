/*
 * On start, shows one of three fixed strings at random in the text field.
 */
using UnityEngine;
using TMPro;

public class WinLostMessage : MonoBehaviour
{
    public TextMeshProUGUI textField;
    private string[] texts = new string[3] { "Text1", "Text2", "TEXT THREE" };

    void Start()
    {
        textField.text = texts[Random.Range(0, texts.Length)];
    }

    void Update()
    {

    }
}

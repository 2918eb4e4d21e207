using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.IO;

public class NameGenerator : MonoBehaviour
{
    public List<string> firstnames; //A list of firstnames
    public List<string> surnames; // A list of surnames
    public List<string> fullName; // A list of full names

    public string enemyName; // The chosen name

    public TextMeshProUGUI playerName; //The Text field to display the player name on UI
    public TextAsset nameText;
    // Start is called before the first frame update
    void Start()
    {
        SetupNames();
    }

    /// <summary>
    /// Each line of nameText is one candidate name. Names add up in fullName if this is called
    /// again.
    /// </summary>
    public void SetupNames()
    {
        // Splitting on '\n' leaves any '\r' at the end of a name when the file has CRLF line
        // endings. A trailing newline is trimmed first, so it adds no empty name.
        var lines = nameText.text.TrimEnd("\n"[0]).Split("\n"[0]);
        // Parse to the target list line by line
        foreach (var line in lines)
        {
            fullName.Add(line);
        }
        // The int Random.Range excludes the count, so any line can be picked. An empty text still
        // gives one empty entry.
        int index = Random.Range(0, fullName.Count);
        playerName.text = fullName[index];
        enemyName = fullName[index];
    }


    static void ReadString()
    {
        string path = "Assets/Resources/playernames.txt";

        //Read the text from directly
        var reader = new StreamReader(path);
        reader.Close();
    }
    private string generateName()
    {

        //We randomly choose  first and second names                    
        string Firstname = firstnames[Random.Range(0, firstnames.Count)];
        string Lastname = surnames[Random.Range(0, surnames.Count)];
        string fullName = Firstname + " " + Lastname;

        //We assign the names on the UI text
       playerName.text = fullName;
      
        return fullName;
    }
}

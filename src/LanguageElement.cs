using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Label registered in LanguageSystem.elements; its text is the word of key in the chosen language.
/// </summary>
public class LanguageElement : MonoBehaviour {

    public string key;

    void Start()
    {
        // Nothing else writes the labels at launch, so each one applies the saved language itself.
        UpdateLanguage(PlayerPrefs.GetInt("language"));
    }

    public void UpdateLanguage(int id)
    {
        GetComponent<Text>().text = Languages.GetWord(key, id);
    }
}

/*
 * Applies and shows the chosen UI language. The single instance updates its registered
 * LanguageElement objects and saves the choice in the "language" PlayerPrefs entry that Languages
 * reads. It also swaps flag sprites loaded from Resources at "languages/" plus the language index
 * plus a state digit: 1 for the selected button and 0 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LanguageSystem : MonoBehaviour {

    public List<LanguageElement> elements = new List<LanguageElement>();
    public Image[] languageButton;
    public Image languageMenuButton;
    public static LanguageSystem instance;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        this.languageButton[PlayerPrefs.GetInt("language")].sprite = Resources.Load<Sprite>("languages/" + PlayerPrefs.GetInt("language") + "1");
        this.languageMenuButton.sprite = Resources.Load<Sprite>("languages/" + PlayerPrefs.GetInt("language") + "0");
    }

    public void SetLanguage(int languageID)
    {
        for (int i = 0; i < elements.Count; i++)
        {
            elements[i].GetComponent<LanguageElement>().UpdateLanguage(languageID);
        }
        PlayerPrefs.SetInt("language", languageID);
        MissionManager.instance.UpdateMissionText();
       languageMenuButton.sprite= Resources.Load<Sprite>("languages/" + languageID + "0");
        // Every button must be reset to its 0 sprite before the next line, or the chosen button's
        // 1 sprite would be overwritten.
        this.ResetLanguages(languageID);
        this.languageButton[languageID].sprite = Resources.Load<Sprite>("languages/" + languageID + "1");
    }

    public void ResetLanguages(int languageID)
    {
        for (int i = 0; i < this.languageButton.Length; i++)
        {
            this.languageButton[i].sprite = Resources.Load<Sprite>("languages/" + i + "0");
        }
    }
}

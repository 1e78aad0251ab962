/*
 * Writes a default for each listed PlayerPrefs key that doesn't exist yet, leaving stored values
 * alone, and then loads scene index 1. Because the defaults are written before the next scene
 * loads, code that reads these keys, such as ColorBase with "currentColor" and "save", finds a
 * value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Studio : MonoBehaviour
{
    
    void Start()
    {
        if (!PlayerPrefs.HasKey("currentColor")) { PlayerPrefs.SetInt("currentColor", 0); }
        if (!PlayerPrefs.HasKey("lastMusic")) { PlayerPrefs.SetInt("lastMusic", -1); }
        if (!PlayerPrefs.HasKey("crystals")) { PlayerPrefs.SetInt("crystals", 0); }

        if (!PlayerPrefs.HasKey("bust0")) { PlayerPrefs.SetInt("bust0", 0); }
        if (!PlayerPrefs.HasKey("bust1")) { PlayerPrefs.SetInt("bust1", 0); }
        if (!PlayerPrefs.HasKey("bust2")) { PlayerPrefs.SetInt("bust2", 0); }
        if (!PlayerPrefs.HasKey("bust3")) { PlayerPrefs.SetInt("bust3", 0); }

        if (!PlayerPrefs.HasKey("music")) { PlayerPrefs.SetInt("music", 1); }

        // On first run the language follows the device's system language name, which
        // Languages.GetLanguageId maps to an id.
        if (!PlayerPrefs.HasKey("language")) { PlayerPrefs.SetInt("language", Languages.GetLanguageId(Application.systemLanguage.ToString())); }
        
        if (!PlayerPrefs.HasKey("guide0")) { PlayerPrefs.SetInt("guide0", 0); }
        if (!PlayerPrefs.HasKey("guide1")) { PlayerPrefs.SetInt("guide1", 0); }
        if (!PlayerPrefs.HasKey("guide2")) { PlayerPrefs.SetInt("guide2", 0); }
        if (!PlayerPrefs.HasKey("guide3")) { PlayerPrefs.SetInt("guide3", 0); }
        if (!PlayerPrefs.HasKey("guide4")) { PlayerPrefs.SetInt("guide4", 0); }

        if (!PlayerPrefs.HasKey("mission")) { PlayerPrefs.SetInt("mission", 0); }
        if (!PlayerPrefs.HasKey("state1")) { PlayerPrefs.SetInt("state1", 0); }
        if (!PlayerPrefs.HasKey("state2")) { PlayerPrefs.SetInt("state2", 0); }
        if (!PlayerPrefs.HasKey("bonusGP")) { PlayerPrefs.SetInt("bonusGP", 0); }
        // One digit per colour in ColorBase.colors, where 1 means unlocked, and the first three
        // start open.
        if (!PlayerPrefs.HasKey("save")) { PlayerPrefs.SetString("save", "1110000000000000000000000000000"); }

        // The preceding writes are held by PlayerPrefs in memory, and the next scene reads them
        // from that same store.
        SceneManager.LoadScene(1);
    }
}

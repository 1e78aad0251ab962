/*
 * Runs the colour shop and paints the chosen colour over the scene's lights, materials and UI.
 * Awake reads the stored "currentColor" index, moves the shop highlight to it and applies it.
 * Start then parses the "save" string into colorIsOpen, collects the unlocked colours into
 * playerColors and fills each shop entry with its price or its unlocked look. colors, colorIsOpen,
 * Cost and the children of colorShop are matched by index, and SaveColor writes colorIsOpen back
 * in the format Start reads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ColorBase : MonoBehaviour
{
    public static ColorBase instance;
    /// <summary>
    /// Unlocked colours, built in Start. SetRandomColor needs at least one entry, because
    /// Random.Range(0, 0) returns 0 and indexing an empty list throws.
    /// </summary>
    public List<Color> playerColors = new List<Color>();

    public Color[] colors;
    /// <summary>
    /// 1 marks an unlocked colour and 0 a locked one; the array is rebuilt from the save string in
    /// Start.
    /// </summary>
    public int[] colorIsOpen;
    /// <summary>
    /// After SecureCosts each entry holds the price plus Menu.instance.secureNummer, so readers
    /// subtract that amount to get the real price.
    /// </summary>
    public int[] Cost;
    public GameObject colorShop;
    public GameObject colorPrefab;
    public Image playButton;
    public Image[] buttons;
    public Text[] texts;
    public Image joystick;

    [Header("Color")]
    public Light light;
    public Light menuLight;
    public Material material;
    public Material zoneMat;
    public Material destroyMaterial;
    public Material playerEffectMaterial;


    /// <summary>
    /// The highlight currently shown; hiding it before activating the next one keeps a single
    /// highlight visible.
    /// </summary>
    GameObject selectedColor;
    Image selectedColorColor;

    private void Awake() {
        instance = this;
        // GetInt yields 0 when the key is missing, which selects the first colour.
        int selectedIndex = PlayerPrefs.GetInt("currentColor");
        UpdateSelectedColor(selectedIndex);
        SetColor(selectedIndex);
    }

    /// <summary>
    /// Обновление выделения выбранного цвета 
    /// </summary>
    /// <param name="i">Индекс элемента</param>
    public void UpdateSelectedColor(int i) {
        if (selectedColor != null) {
            selectedColor.SetActive(false);
        }
        // Expects shop child i to belong to colors[i] and to own a child named SelectedColor.
        selectedColor = colorShop.transform.GetChild(i).Find("SelectedColor").gameObject;
        selectedColorColor = selectedColor.GetComponent<Image>();
        selectedColorColor.color = colors[i];
        selectedColor.SetActive(true);
    }

    /// <summary>
    /// Иначе детектится очень легко!
    /// </summary>
    public void SecureCosts() {
        // Each call shifts every cost again. Start calls it once, before the prices are shown.
        for(int i = 0; i < Cost.Length; i++) {
            Cost[i] += Menu.instance.secureNummer;
        }
    }

    void Start()
    {
        string saveString = PlayerPrefs.GetString("save");
        // A colour with no digit in the save string, such as one added after the save was made,
        // starts locked.
        this.colorIsOpen = new int[colors.Length];
        SecureCosts();

        for (int i = 0; i < colors.Length; i++)
        {
            // Digit i of the save string is the state of colour i, so "110" opens colours 0 and 1
            // and leaves colour 2 locked. A non-digit character makes int.Parse throw.
            colorIsOpen[i] = i < saveString.Length ? int.Parse(saveString[i].ToString()) : 0;
            if (colorIsOpen[i] == 1) { playerColors.Add(colors[i]); };
        }

        for (int i = 0; i < colors.Length; i++)
        {
            Transform child = colorShop.transform.GetChild(i);
            if (colorIsOpen[i] == 0)
            { child.Find("Text").GetComponent<Text>().text = (Cost[i]-Menu.instance.secureNummer).ToString(); }
            else
            {
                child.Find("Text").GetComponent<Text>().text = string.Empty;
                child.Find("Cristal").gameObject.SetActive(false);
                if (i == 25 || i == 26 || i == 27 || i == 28) { child.Find("key").gameObject.SetActive(false); }
            }
            child.Find("Icon").GetComponent<Image>().color = colors[i];
        }
    }

    /// <summary>
    /// Only repaints the scene; updating the highlight and the stored index is left to the caller.
    /// </summary>
    public void SelectColor(int i) {
        SetColor(i);
    }


    /// <summary>
    /// Устанавливает рандомный цвет из тех, что открыты у игрока
    /// </summary>
    public void SetRandomColor() {
        int rndColorIndex = Random.Range(0, playerColors.Count);

        light.color = playerColors[rndColorIndex];
        menuLight.color = playerColors[rndColorIndex];
        material.SetColor("_EmissionColor", playerColors[rndColorIndex]);
        zoneMat.color = playerColors[rndColorIndex];
        playerEffectMaterial.SetColor("_BaseColor", new Color(playerColors[rndColorIndex].r, playerColors[rndColorIndex].g, playerColors[rndColorIndex].b, 0.3f));
        playButton.color = playerColors[rndColorIndex];
        joystick.color = playerColors[rndColorIndex];
        destroyMaterial.SetColor("_EmissionColor", playerColors[rndColorIndex]);
        for (int i = 0; i < buttons.Length; i++) {
            if (buttons[i] != null) {
                // Replaces only RGB and keeps each button's own alpha; null slots are skipped.
                buttons[i].color = new Color(playerColors[rndColorIndex].r, playerColors[rndColorIndex].g, playerColors[rndColorIndex].b, buttons[i].color.a);
            }
        }
        for (int i = 0; i < texts.Length; i++) {
            if (texts[i] != null) {
                texts[i].color = new Color(playerColors[rndColorIndex].r, playerColors[rndColorIndex].g, playerColors[rndColorIndex].b, texts[i].color.a);
            }
        }

    }

    /// <summary>
    /// Устанавливет выбранный цвет
    /// </summary>
    /// <param name="i">Индекс элемента</param>
    public void SetColor(int i) {

        // Paints the same targets as SetRandomColor, using colors[i]; the index isn't checked
        // against colorIsOpen.
        light.color = colors[i];
        menuLight.color = colors[i];
        material.SetColor("_EmissionColor", colors[i]);
        playerEffectMaterial.SetColor("_BaseColor", new Color(colors[i].r, colors[i].g, colors[i].b, 0.3f));
        zoneMat.color = colors[i];
        playButton.color = colors[i];
        joystick.color = colors[i];
        destroyMaterial.SetColor("_EmissionColor", colors[i]);
        for (int j = 0; j < buttons.Length; j++) {
            if (buttons[j] != null) {
                buttons[j].color = new Color(colors[i].r, colors[i].g, colors[i].b, buttons[j].color.a);
            }
        }
        for (int j = 0; j < texts.Length; j++) {
            if (texts[j] != null) {
                texts[j].color = new Color(colors[i].r, colors[i].g, colors[i].b, texts[j].color.a);
            }
        }
    }

    /// <summary>
    /// Сохранение открытых цветов
    /// </summary>
    public void SaveColor() {
        string saveString = string.Empty;
        for (int i = 0; i < colorIsOpen.Length; i++) {
            // Each entry becomes one character while it stays a single digit, which matches the
            // per-character parse in Start.
            saveString += colorIsOpen[i].ToString();
        }
        PlayerPrefs.SetString("save", saveString);
    }
}

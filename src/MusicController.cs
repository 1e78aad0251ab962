/*
 * Chooses background music clips at random, avoiding the index saved under "lastMusic" in
 * PlayerPrefs so the same clip is not chosen twice in a row.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {

    public static MusicController instance;

    [Header("Music")]
    public AudioClip[] musicList;
    public AudioSource musicSource;

    int lastMusic;

    private void Awake() {
        instance = this;
    }

    // Start is called before the first frame update
    void Start() {
        // A random index is chosen and saved here only when the stored value is -1.
        if(PlayerPrefs.GetInt("lastMusic") == -1) {
            lastMusic = Random.Range(0, musicList.Length);
            SaveLastMusic();
        }
    }
    private void SelectMusic() {
        lastMusic = Random.Range(0, musicList.Length);
        // Only assigns the clip; starting playback is left to whoever calls RandomMusic.
        musicSource.clip = musicList[lastMusic];
    }
    public void RandomMusic() {
        do {
            SelectMusic();
        } while (musicList.Length > 1 && lastMusic == PlayerPrefs.GetInt("lastMusic"));
        SaveLastMusic();
    }

    private void SaveLastMusic() {
        PlayerPrefs.SetInt("lastMusic",lastMusic);
    }
}

using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
    [Fact]
    public void BootWritesEveryDefaultAndLoadsTheGame()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "zone-run-tests");
        PlayerPrefs.DeleteAll();
        bool gameLoaded = false;
        SceneManager.builders.Clear();
        SceneManager.builders.Add(() => new GameObject("Studio").AddComponent<Studio>());
        SceneManager.builders.Add(() => gameLoaded = true);

        Loop.Load(0);
        Loop.Frame(1 / 30f);

        Assert.True(gameLoaded);
        Assert.Equal("1110000000000000000000000000000", PlayerPrefs.GetString("save"));
        Assert.Equal(-1, PlayerPrefs.GetInt("lastMusic"));
        Assert.Equal(Languages.GetLanguageId(Application.systemLanguage.ToString()), PlayerPrefs.GetInt("language"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        foreach (string key in new[] { "currentColor", "crystals", "bust3", "guide4", "mission", "state2", "bonusGP" })
        {
            Assert.True(PlayerPrefs.HasKey(key), key);
        }
    }
}

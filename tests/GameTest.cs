using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty preferences and drives the game as the host does.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "zone-run-tests");
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        Time.timeScale = 1;
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        Advertisement.result = ShowResult.Finished;
        UnityPurchasing.pays = false;
        // Scenes loaded by earlier tests left their shops subscribed to the static event.
        typeof(PurchaseManager).GetField("OnPurchaseConsumable", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    protected static Transform Player { get { return Global.instance.player; } }
    protected static Menu Menu { get { return global::Menu.instance; } }

    /// <summary>
    /// Boots the game after writing the given preferences, as a returning player's.
    /// </summary>
    protected static void Boot(params (string key, int value)[] prefs)
    {
        foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
        Host.Boot();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Execute(command);
    }

    /// <summary>
    /// Boots past the guides and plays until the countdown is over.
    /// </summary>
    protected static void StartRun(params (string key, int value)[] prefs)
    {
        Boot(prefs);
        Run("Menu.CloseAllGuide", "Menu.Play", "wait 3.2");
    }

    /// <summary>
    /// Puts the player somewhere and lets the physics see it.
    /// </summary>
    protected static void MovePlayer(Vector3 position, float seconds = 0.1f)
    {
        Player.position = position;
        Run("wait " + seconds.ToString(CultureInfo.InvariantCulture));
    }

    protected static GameObject Spawn(string prefab, Vector3 position)
    {
        GameObject clone = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(prefab));
        clone.transform.position = position;
        return clone;
    }

    /// <summary>
    /// A tile of a tier, not turned, placed at a position.
    /// </summary>
    protected static GameObject Tile(GameObject prefab, Vector3 position)
    {
        GameObject tile = UnityEngine.Object.Instantiate(prefab);
        tile.GetComponent<Sector>().rotate = false;
        tile.transform.position = position;
        return tile;
    }

    protected static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    protected static void LoadScene(Action build)
    {
        SceneManager.builders.Clear();
        SceneManager.builders.Add(build);
        Loop.Load(0);
    }
}

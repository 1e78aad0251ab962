/*
 * Shows a rewarded Unity Ads video and grants the reward chosen by the type field when playback
 * finishes: a respawn, a five-minute double-farm bonus, or crystals. Start initializes the ads
 * service and takes the shield object from Menu, which HandleShowResult hides after every result.
 * Update counts the double-farm time down, shows it as minutes and seconds, and switches the bonus
 * off once it runs out.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdController : MonoBehaviour {

    public static AdController instance;
    public _type type;

    public float x2Time;
    public Text x2Text;
    public GameObject x2Cristal;

    GameObject shild;

    public enum _type
    {
        Respawn,
        X2,
        Cristals
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);
        shild = Menu.instance.shild;
    }

    void Update()
    {
        // A positive timer ticks down each frame. On the frame it drops below zero, the bonus is
        // ended and the label and crystal button are restored. A timer at exactly zero triggers
        // neither branch.
        if(x2Time > 0)
        {
            x2Time -= Time.deltaTime;
            x2Text.text = TimeConverter(x2Time);
        }
        if(x2Time < 0)
        {
            x2Time = 0;
            Global.instance.doubleFarm = false;
            x2Text.text = "X2";
            x2Cristal.SetActive(true);
        }
    }

    public void ShowRewardedVideo()
    {
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
        	Debug.Log("Игрок посмотрел видео");
        	if(type == _type.Respawn)
        	{
        		Menu.instance.Respawn();
        	}
            if (type == _type.X2)
            {
                Global.instance.doubleFarm = true;
                // Adds 300 seconds, so watching again extends a running bonus rather than
                // resetting it.
                x2Time += 300;
                x2Cristal.SetActive(false);
                Menu.instance.donatWindow.SetActive(true);
            }
            if(type == _type.Cristals)
            {
                MissionManager.instance.OpenDonatBonus(10);
            }
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Игрок пропустил видео");
            if(type == _type.Respawn)
            {
                Menu.instance.SetRestart();
            }
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Проблема с видео");
            if(type == _type.Respawn)
            {
                Menu.instance.SetRestart();
            }
        }
        shild.SetActive(false);
    }

    string TimeConverter(float _sec)
    {
        string minute;
        string sek;
        // Example: 125.7 seconds gives minute 2 and seki 5, which is padded to "2:05".
        minute = ((int)(_sec / 60)).ToString();
        int seki = (int)(_sec % 60);
        if(seki < 10)
        {
            sek = "0" + seki;
        }
        else
        {
            sek = seki.ToString();
        }
        return minute + ":" + sek;
    }
}

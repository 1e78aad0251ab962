/*
 * Runs the bonuses the player collects: speed, light, zone slowdown and hammer destroys. The Add
 * methods extend a timer or counter and play a pickup particle and sound. Update counts the timers
 * down only while the zone is active and shows the remaining seconds. A timer below zero acts as
 * an end signal: Update clamps it to zero, hides its indicator and restores the controller's speed
 * or light. Other scripts reach it through the static instance set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BustsController : MonoBehaviour {

    public static BustsController instance;

    [Header("Speed")]
    public float speedBustBonus = 60;
    public GameObject speedBustIndivator;
    public Text speedBustText;
    private float speedBustedTime;

    [Header("Destroy")]
    public int destroys;
    public int destroysBonus = 10;
    public GameObject hammerBustIndivator;
    public Text hammerBustText;

    [Header("Light")]
    public float lightBustBonus = 60;
    public GameObject lightBustIndivator;
    public Text lightBustText;
    private float lightBustedTime;

    [Header("Zone")]
    public float zoneBonus = 2;
    public GameObject zoneBustIndivator;
    public Text zoneBustText;
    private float zoneBustedTime;

    /// <summary>
    /// Start adds Menu's secureNummer to each cost, so calling SecureCosts a second time shifts
    /// them again.
    /// </summary>
    public int[] costs = new int[4] { 5, 5, 10, 5 };

    public GameObject player;

    public ParticleSystem particle;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        UpdateText();
        SecureCosts();
    }

    public void SecureCosts()
    {
        for (int i = 0; i < costs.Length; i++)
        {
            costs[i] += Menu.instance.secureNummer;
        }
    }

    /// <summary>
    /// Sets the timers to zero rather than below it, so Update's end branches do not run and the
    /// controller's speed and light are left as they are.
    /// </summary>
    public void StopAll()
    {
        destroys = 0;
        speedBustedTime = 0;
        lightBustedTime = 0;
        zoneBustedTime = 0;

        speedBustIndivator.SetActive(false);
        hammerBustIndivator.SetActive(false);
        lightBustIndivator.SetActive(false);
        zoneBustIndivator.SetActive(false);
    }

    public void StopSpeed()
    {
        if (speedBustedTime > 0)
        {
            // A negative value makes the next Update end the speed bonus and restore standard
            // speed.
            speedBustedTime = -1;
        }
    }

    void Update()
    {
        // Speed is forced to the boosted value on every active frame, so changes made elsewhere
        // are overwritten while the bonus runs.
        if (speedBustedTime > 0 && Zone.instance.isActive == true)
        {
            if (Controller.instance.speed != Controller.instance.bustedSpeed)
            {
                Controller.instance.speed = Controller.instance.bustedSpeed;
            }

            speedBustIndivator.SetActive(true);
            speedBustedTime -= Time.deltaTime;
            UpdateText();
        }

        if (lightBustedTime > 0 && Zone.instance.isActive == true)
        {
            lightBustIndivator.SetActive(true);
            lightBustedTime -= Time.deltaTime;
            UpdateText();
        }

        if (zoneBustedTime > 0 && Zone.instance.isActive == true)
        {
            zoneBustIndivator.SetActive(true);
            zoneBustedTime -= Time.deltaTime;
            UpdateText();
        }

        // Also reached on the frame a countdown overshoots zero, so a bonus ends without any call
        // from outside.
        if (speedBustedTime < 0)
        {
            speedBustedTime = 0;
            UpdateText();
            speedBustIndivator.SetActive(false);
            Controller.instance.speed = Controller.instance.standartSpeed;
        }
        if (lightBustedTime < 0)
        {
            lightBustedTime = 0;
            UpdateText();
            lightBustIndivator.SetActive(false);
            Controller.instance.SetLightIntensity();
        }
        if (zoneBustedTime < 0)
        {
            zoneBustedTime = 0;
            UpdateText();
            zoneBustIndivator.SetActive(false);
        }
    }

    public void AddSpeedBust()
    {
        speedBustedTime += speedBustBonus;
        StartCoroutine(Simulate());
        Controller.instance.PlayPickUpAudio();
    }

    public void AddSearchBust()
    {

    }

    public void AddLightBust()
    {
        // SetLightIntensity is called at the start only if no light bonus is running; further
        // pickups just add time.
        if(lightBustedTime <= 0)
        {
            Controller.instance.SetLightIntensity();
        }
        lightBustedTime += lightBustBonus;
        StartCoroutine(Simulate());
        Controller.instance.PlayPickUpAudio();
    }

    public void AddZoneBust()
    {
        if(Zone.instance.speed - zoneBonus < Zone.instance.speedMin)
        {
            Zone.instance.speed = Zone.instance.speedMin;
        }
        else
        {
            Zone.instance.speed -= zoneBonus;
        }
        // With the default zoneBonus of 2, this adds eight upgrade intervals, for example 80
        // seconds when timeToUpgrade is 10.
        zoneBustedTime += Zone.instance.timeToUpgrade * (zoneBonus * 4);
        Zone.instance.up = false;
        StartCoroutine(Simulate());
        Controller.instance.PlayPickUpAudio();
    }

    public void AddDestroyBust()
    {
        destroys += destroysBonus;
        StartCoroutine(Simulate());
        // The indicator is switched on before UpdateText, which only writes labels whose indicator
        // is active.
        hammerBustIndivator.SetActive(true);
        UpdateText();
        Controller.instance.PlayPickUpAudio();
    }

    void UpdateText()
    {
        if(speedBustIndivator.activeSelf)
            speedBustText.text = ((int)speedBustedTime).ToString();
        if(hammerBustIndivator.activeSelf)
            hammerBustText.text = destroys.ToString();
        if(lightBustIndivator.activeSelf)
            lightBustText.text = ((int)lightBustedTime).ToString();
        if (zoneBustIndivator.activeSelf)
            zoneBustText.text = ((int)zoneBustedTime).ToString();
    }

    public void UseDestroyBust()
    {
        destroys--;
        UpdateText();
        if (destroys <= 0)
        {
            hammerBustIndivator.SetActive(false);
        }
    }

    /// <summary>
    /// Moves the particle system to the player, plays it for one second, then stops it.
    /// </summary>
    public IEnumerator Simulate()
    {
        particle.gameObject.transform.position = Controller.instance.gameObject.transform.position;
        particle.Play();
        yield return new WaitForSeconds(1);
        particle.Stop();
    }
}

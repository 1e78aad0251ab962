/*
 * Marks a pickup whose flags choose which bonuses it grants when the player touches it. Start
 * gives unique-colour pickups a random palette entry and reads the zone's transform, and Update
 * hides the pickup once it is well inside the zone. On contact each set flag is applied
 * independently, so one pickup can award several bonuses, and afterward its parent object is
 * destroyed.
 */
using UnityEngine;

public class Bust : MonoBehaviour {

    public bool isSpeedBust;
    public bool isZoneBust;
    public bool isDestroyBust;
    public bool isUniqueColor;
    public bool isSearchBust;
    public bool isLightBust;

    Transform zone;
    int colorID;

    const int points = 5;
    const int pointsColor = 50;

    void Start()
    {
        if (isUniqueColor == true)
        {
            // Integer Range excludes the upper bound, so colorID is 25, 26, 27 or 28.
            colorID = Random.Range(25, 29);
            Transform parent = transform.parent;
            parent.Find("cube").GetComponent<Renderer>().material.SetColor("_EmissionColor", ColorBase.instance.colors[colorID]);
            parent.Find("cube/light").GetComponent<Light>().color = ColorBase.instance.colors[colorID];
        }

        zone = Zone.instance.transform;
    }

    void Update()
    {
        float distance = Vector3.Distance(transform.position, new Vector3(0, 0, 0));
        // Treats half the zone's x scale as a radius around the world origin. With a scale of 40,
        // the pickup is hidden once it is closer than 18 units to the origin.
        if (distance < zone.localScale.x / 2 - 2)
        {
            gameObject.SetActive(false);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            // Counted for every pickup before its specific flags are checked.
            MissionManager.instance.CheckTask(new TaskType(TaskType._type.findAnyBust), 1);
            if (isSpeedBust)
            {
                Global.instance.AddPoints(points);
                BustsController.instance.AddSpeedBust();
                MissionManager.instance.CheckTask(new TaskType(TaskType._type.findBustSpeed), 1);
            }
            if (isZoneBust)
            {
                Global.instance.AddPoints(points);
                BustsController.instance.AddZoneBust();
                MissionManager.instance.CheckTask(new TaskType(TaskType._type.findBustZone), 1);
            }
            if (isDestroyBust)
            {
                Global.instance.AddPoints(points);
                BustsController.instance.AddDestroyBust();
                MissionManager.instance.CheckTask(new TaskType(TaskType._type.findBustHammer), 1);
            }
            if (isSearchBust)
            {
                BustsController.instance.AddSearchBust();
            }
            if (isLightBust)
            {
                Global.instance.AddPoints(points);
                BustsController.instance.AddLightBust();
                MissionManager.instance.CheckTask(new TaskType(TaskType._type.findBustLight), 1);
            }
            if (isUniqueColor)
            {
                Global.instance.AddPoints(pointsColor);
                MissionManager.instance.CheckTask(new TaskType(TaskType._type.findColor), 1);
                // The colour is unlocked, saved and its shop lock icon hidden only the first time
                // it is found. currentColor is still set on every pickup.
                if (ColorBase.instance.colorIsOpen[colorID] == 0)
                {
                    ColorBase.instance.playerColors.Add(ColorBase.instance.colors[colorID]);
                    ColorBase.instance.colorIsOpen[colorID] = 1;
                    ColorBase.instance.SaveColor();

                    // Relies on the shop's child order matching the colour indices.
                    ColorBase.instance.colorShop.transform.GetChild(colorID).Find("key").gameObject.SetActive(false);
                }
                // The guide opens only while its PlayerPrefs flag is still 0, and unset keys read
                // as 0.
                if (PlayerPrefs.GetInt("guide4") == 0)
                {
                    Menu.instance.OpenGuide();
                    Menu.instance.Guide4.SetActive(true);
                }
                PlayerPrefs.SetInt("currentColor", colorID);
                Controller.instance.PlayPickUpAudio();
                // Runs on the controller, since this pickup is destroyed below and would halt it.
                BustsController.instance.StartCoroutine(BustsController.instance.Simulate());
            }
            if(!isUniqueColor)
            {
                if (PlayerPrefs.GetInt("guide3")==0)
                {
                    Menu.instance.OpenGuide();
                    Menu.instance.Guide3.SetActive(true);
                }
            }
            // Destroys the parent, which removes the whole pickup including its cube and light,
            // not just this trigger.
            Destroy(transform.parent.gameObject);
        }
    }
}

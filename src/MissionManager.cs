/*
 * Tracks progress on the current two-goal mission and pays out its prizes. The mission index is
 * stored in PlayerPrefs, and its goals, targets and prizes are read from the Tasks array.
 * CheckTask adds gameplay points to the matching counters. CheckReady1 latches the ready flag once
 * every goal is met, and CheckReady then reveals the bonus button. GetBonus grants the prizes and
 * advances to the next mission. A mission index equal to the array length means every mission is
 * done, so each method skips mission logic and hides the progress rows in that case.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so other scripts can reach the single manager from their own Start.
    /// </summary>
    public static MissionManager instance;
    public GameObject BonusButton;
    public TaskType._type task1;
    public TaskType._type task2;
    public PrizeType._type bonus1;
    public PrizeType._type bonus2;
    public PrizeType._type bonus3;
    public Image[] bonusImage;
    public Text[] bonusText;
    public GameObject[] bonusObject;
    public GameObject bonusWindow;
    public Animator missionButtonAnim;

    /// <summary>
    /// max* are goal targets, count* are prize quantities, and state* are current progress toward
    /// max1 and max2.
    /// </summary>
    int max1;
    int max2;
    int count1;
    int count2;
    int count3;
    int state1;
    int state2;

    [Header("UI")]
    public Slider slider1;
    public Slider slider2;
    public Text text1;
    public Text text2;
    public Text missionName1;
    public Text missionName2;
    public Text TaskButtonText;
   
    /// <summary>
    /// Latched true once all goals are met; it blocks further progress in CheckTask until GetBonus
    /// resets it for the next mission.
    /// </summary>
    bool ready = false;
   
    /// <summary>
    /// Index into tasks.tsk; it is persisted under "mission", and a value equal to tsk.Length means
    /// all missions are finished.
    /// </summary>
    int missionID;

    public Tasks tasks;

    Menu menu;

    private void Awake() {
        instance = this;
    }

    // Start is called before the first frame update
    void Start() {
        missionID = PlayerPrefs.GetInt("mission");
        // The label and pointsProcent both use the one-based mission number: mission 0 shows "X1"
        // and sets pointsProcent to 1.
        TaskButtonText.text = "X" + (missionID+1);
        Global.instance.pointsProcent = missionID + 1;
        // menu is only assigned here, so CheckReady1, GetBonus and the window methods must not run
        // before Start.
        menu = Global.instance.SCRIPTS.GetComponent<Menu>();
        if(missionID == tasks.tsk.Length) {
            missionName1.gameObject.SetActive(false);
            missionName2.gameObject.SetActive(false);
            slider1.gameObject.SetActive(false);
            slider2.gameObject.SetActive(false);
        } 

        // Only loads mission data while an entry exists, because GetMission indexes
        // tsk[missionID].
        if (missionID == tasks.tsk.Length) { } else UpdateMission();
    }

    public void UpdateText() {
        text1.text = state1 + "/" + max1;
        text2.text = state2 + "/" + max2;
        slider1.value = state1;
        slider2.value = state2;
    }

    public void UpdateMission() {
        // Copies the current entry's goals, targets, prizes and counts into this object's fields,
        // overwriting those of the previous mission.
        tasks.GetMission(missionID, out task1, out task2, out max1, out max2, out bonus1, out bonus2, out bonus3, out count1, out count2, out count3);
        // A second goal of empty (value 0) hides its row and zeroes max2, so that only the first
        // goal decides readiness.
        if(task2 == 0) {
            missionName2.gameObject.SetActive(false);
            slider2.gameObject.SetActive(false);
            PlayerPrefs.SetInt("state2", 0);
            max2 = 0;
        }
        if(task2 != 0) {
            missionName2.gameObject.SetActive(true);
            slider2.gameObject.SetActive(true);
            // maxValue is set before UpdateText assigns value, since a Slider clamps value to its
            // range and an older, smaller max would cut the restored progress.
            slider2.maxValue = max2;
            state2 = PlayerPrefs.GetInt("state2");
            missionName2.text = Languages.GetTaskText(task2);
        }
        state1 = PlayerPrefs.GetInt("state1");
        slider1.maxValue = max1;
        missionName1.text = Languages.GetTaskText(task1);
        UpdateText();
        // Re-evaluates readiness from the restored progress, so a mission finished in an earlier
        // session shows its bonus button again.
        CheckReady1();
        CheckReady();
    }


    /// <summary>
    /// i is the amount of progress to add for goal type t; both goals can match the same type and
    /// then both advance.
    /// </summary>
    public void CheckTask(TaskType t, int i) {
        Debug.Log("ОЧКИ: " + i);
        if (missionID == tasks.tsk.Length) {

        } else {
            if(!ready) {
                if(task1 == t.type) {
                    // Only the in-memory counters change here; they reach PlayerPrefs through
                    // UpdateInfoAfterGame.
                    state1 += i;
                    // Progress is capped at the target: with state1 8, max1 10 and i 5, state1
                    // becomes 10 rather than 13.
                    if (state1 > max1) state1 = max1;
                    CheckReady1();
                }
                if (task2 == t.type) {
                    state2 += i;
                    if (state2 > max2) state2 = max2;
                    CheckReady1();
                }
            }

        }
    }

    /// <summary>
    /// Sets ready when state1 equals max1 and, if a second goal exists, state2 equals max2; while
    /// the menu is open it also refreshes the labels and saves progress.
    /// </summary>
    public void CheckReady1() {
        if(menu.isMenu) {
            UpdateText();
        }
        if (missionID == tasks.tsk.Length) {

        } else {
            if (state1 == max1) {
                // The equality tests depend on CheckTask's capping, which keeps state from ever
                // passing its max.
                if (task2 != TaskType._type.empty && state2 == max2) {
                    ready = true;
                    if (menu.isMenu) {
                        UpdateInfoAfterGame();
                    }
                    Debug.Log("All ready!");
                }
                if(task2 == TaskType._type.empty) {
                    ready = true;
                    if (menu.isMenu) {
                        UpdateInfoAfterGame();
                    }
                    Debug.Log("All ready!");
                }

            }
        }
        
    }

    /// <summary>
    /// Only changes the UI: it plays the update animation on the mission button and shows
    /// BonusButton.
    /// </summary>
    public void CheckReady() {
        if (missionID == tasks.tsk.Length) {

        } else {
            if (ready) {
                Debug.Log("CheckReady: " + state1 + "  " + max1);
                missionButtonAnim.SetBool("update", true);
                missionButtonAnim.Play("missionButtonUpdate", 0);
                BonusButton.SetActive(true);

            }
        }
    }

    /// <summary>
    /// Saves both counters under "state1" and "state2", so they are restored by UpdateMission on
    /// the next load.
    /// </summary>
    public void UpdateInfoAfterGame() {

        PlayerPrefs.SetInt("state1", state1);
        PlayerPrefs.SetInt("state2", state2);

        UpdateText();
        CheckReady();
    }

    /// <summary>
    /// Hides the menu controls through their animator "open" flags and shows one slot per non-empty
    /// prize; CloseBonusWindow reverses this.
    /// </summary>
    public void GetBonus() {
        missionButtonAnim.SetBool("update", false);
        menu.menuButton.SetBool("open", false);
        menu.optionsButton.SetBool("open", false);
        menu.playButton.SetBool("open", false);

        menu.x2Tablo.SetBool("open", false);

        menu.menuButton.SetBool("open", false);
        menu.missionButton.SetActive(false);
        menu.cristalsDonatButton.gameObject.SetActive(false);

        if (bonus1 != PrizeType._type.empty) {
            bonusObject[0].SetActive(true);
            // The sprite is loaded from Resources under the name GetPrizeName returns, and
            // UsePrize then grants the prize in count1.
            bonusImage[0].sprite = Resources.Load<Sprite>(PrizeType.GetPrizeName(bonus1));
            bonusText[0].text = count1 + "";
            PrizeType.UsePrize(bonus1, count1);

        } else bonusObject[0].SetActive(false);

        if (bonus2 != PrizeType._type.empty) {
            bonusObject[1].SetActive(true);
            bonusImage[1].sprite = Resources.Load<Sprite>(PrizeType.GetPrizeName(bonus2));
            bonusText[1].text = count2 + "";
            PrizeType.UsePrize(bonus2, count2);
        } else bonusObject[1].SetActive(false);

        if (bonus3 != PrizeType._type.empty) {
            bonusObject[2].SetActive(true);
            bonusImage[2].sprite = Resources.Load<Sprite>(PrizeType.GetPrizeName(bonus3));
            bonusText[2].text = count3 + "";

            PrizeType.UsePrize(bonus3, count3);
        } else bonusObject[2].SetActive(false);

        // Advances only while a mission remains. The saved progress is cleared and ready is reset,
        // so the next mission starts at 0/max.
        if (missionID < tasks.tsk.Length) {
            bonusWindow.SetActive(true);
            menu.OpenMissionWindow();
            missionID++;
            PlayerPrefs.SetInt("mission", missionID);
            PlayerPrefs.SetInt("state1", 0);
            PlayerPrefs.SetInt("state2", 0);
            Global.instance.pointsProcent = missionID + 1;
            TaskButtonText.text = "X" + (missionID + 1);
            ready = false;
            // With 3 missions and missionID going from 2 to 3, the index equals the length, so the
            // rows are hidden instead of loading a missing entry.
            if (missionID == tasks.tsk.Length) { } else UpdateMission();
            BonusButton.SetActive(false);
        }
        if (missionID == tasks.tsk.Length) {
            missionName1.gameObject.SetActive(false);
            missionName2.gameObject.SetActive(false);
            slider1.gameObject.SetActive(false);
            slider2.gameObject.SetActive(false);
        }
    }

    public void CloseBonusWindow() {
        menu.menuButton.SetBool("open", true);
        menu.optionsButton.SetBool("open", true);
        menu.playButton.SetBool("open", true);

        menu.x2Tablo.SetBool("open", true);


        menu.menuButton.SetBool("open", true);
        menu.missionButton.SetActive(true);
        menu.cristalsDonatButton.gameObject.SetActive(true);
        if (missionID == tasks.tsk.Length) {
            missionName1.gameObject.SetActive(false);
            missionName2.gameObject.SetActive(false);
            slider1.gameObject.SetActive(false);
            slider2.gameObject.SetActive(false);
        }
        bonusWindow.SetActive(false);
    }

    /// <summary>
    /// Reuses the bonus window to show a crystal amount of bonus in the first slot only, and grants
    /// it through UsePrize.
    /// </summary>
    public void OpenDonatBonus(int bonus) {

        missionButtonAnim.SetBool("update", false);
        menu.donatWindow.SetActive(false);
        menu.menuButton.SetBool("open", false);
        menu.optionsButton.SetBool("open", false);
        menu.playButton.SetBool("open", false);

        menu.x2Tablo.SetBool("open", false);

        menu.menuButton.SetBool("open", false);
        menu.missionButton.SetActive(false);
        menu.cristalsDonatButton.gameObject.SetActive(false);
        bonusWindow.SetActive(true);

        bonusObject[0].SetActive(true);

        bonusObject[1].SetActive(false);
        bonusObject[2].SetActive(false);

        bonusImage[0].sprite = Resources.Load<Sprite>(PrizeType.GetPrizeName(PrizeType._type.crystals));
        bonusText[0].text = "" + bonus;
        PrizeType.UsePrize(PrizeType._type.crystals, bonus);


    }

    /// <summary>
    /// Re-reads the goal names from Languages without touching progress or targets.
    /// </summary>
    public void UpdateMissionText() {
        missionName1.text = Languages.GetTaskText(task1);
        if (task2 != 0) missionName2.text = Languages.GetTaskText(task2);
    }
}

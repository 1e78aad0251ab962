/*
 * Keeps the crystal balance, the run's score and the pool of block prefabs unlocked by distance.
 * Every frame the player is active, Update rebuilds points from the maximum distance and the
 * bonus, and starts the crystal timer once per run. It also appends each distance band's blocks to
 * generateBlock the first time the player is within that band. The balance lives in SecureInt
 * values and is written to the "crystals" PlayerPrefs key by the purchase and reward methods.
 * Restart and Reset clear the per-run state, so the next run starts with empty flags and an empty
 * list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Глобальный менеджер, в котором располагаются реализации и параметры всех игровых механик. Основной менеджер игрового процесса
/// </summary>
public class Global : MonoBehaviour
{
    [Header("Cristals")]
    public Text cristalsText;
    /// <summary>
    /// Total balance, which is persisted. currentCristals counts only this run's pickups and is
    /// zeroed by Restart.
    /// </summary>
    public SecureInt cristals;
    public SecureInt currentCristals;
    public ulong points;
    public int pointsBonus;
    public Text pointsText;
    /// <summary>
    /// Score multiplier applied to both distance points and bonus points.
    /// </summary>
    public int pointsProcent = 1;

    [Header("CristalUI")]
    public Animator cristalUIAnimator;

    public Transform SCRIPTS;

    public static Global instance;

    public Random random;

    public GameObject startBlock;

    public GameObject[] blocks100;
    public GameObject[] blocks500;
    public GameObject[] blocks1000;
    public GameObject[] blocks2000;
    public GameObject[] blocks5000;
    /// <summary>
    /// Block prefabs unlocked so far this run. Bands only add to it, so earlier bands stay in the
    /// pool.
    /// </summary>
    public List<GameObject> generateBlock = new List<GameObject>();

    public bool is100, is500, is1000, is2000, is5000;

    public GameObject sectors;
    public GameObject objects;

    public bool setProcentForCristal;
    /// <summary>
    /// cristalTime marks the 50-second timer as started; setProcentForCristal turns true when the
    /// timer ends.
    /// </summary>
    public bool cristalTime;

    /// <summary>
    /// Трансформ игрока, чтобы не обращаться к компоненту каждый кадр
    /// </summary>
    public Transform player;

    public bool doubleFarm;
    public int seed;

    void Awake()
    {
        instance = this;

        // Range with int bounds excludes the maximum, so the seed lies in [-100000, 99999].
        // Seeding UnityEngine.Random makes later draws, SecureInt offsets included, follow from
        // this seed.
        seed = UnityEngine.Random.Range(-100000, 100000);
        Random.InitState(seed);
        // Controller.Start reads SCRIPTS to find BustsController, which is why it is set in Awake.
        SCRIPTS = this.transform;
    }
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey("crystals")) { cristals = new SecureInt(PlayerPrefs.GetInt("crystals")); }
        else { cristals = new SecureInt(0); }
        cristalsText.text = cristals.GetValue().ToString();
        doubleFarm = false;
    }

    public int GetTotalPoints() {
        return (int)points;
    }

    // Update is called once per frame
    void Update()
    {
        if(player.gameObject.activeSelf)
        {
            int maxDistance = Controller.instance.GetMaxDistance(); 
            // With a max distance of 120, pointsProcent 2 and a bonus of 20, the score is 260.
            points = (ulong)(maxDistance * pointsProcent + pointsBonus);
           
            pointsText.text = points.ToString("N0");
        }

        // cristalTime stays true until Restart, so the coroutine starts once per run.
        if (!cristalTime && player.gameObject.activeSelf) {
            setProcentForCristal = false;
            StartCoroutine(SpawnCristal());
        }

        if (player.gameObject.activeSelf && !Menu.instance.isPause)
        {
            if (Controller.instance.canMove)
            {
                Menu.instance.xText.text = "X" + pointsProcent;
            }

                // Each band's blocks are appended once, guarded by that band's flag. At distance
                // 120, blocks500 join the blocks100 already in the list.
                if (Controller.instance.GetDistance() < 100 && !is100)
                {
                    for (int i = 0; i < blocks100.Length; i++)
                    {
                        generateBlock.Add(blocks100[i]);
                    }
                    is100 = true;
                }
                if (Controller.instance.GetDistance() >= 100 && Controller.instance.GetDistance() < 500 && !is500)
                {
                    for (int i = 0; i < blocks500.Length; i++)
                    {
                        generateBlock.Add(blocks500[i]);
                    }
                    is500 = true;
                }
                if (Controller.instance.GetDistance() >= 500 && Controller.instance.GetDistance() < 1000 && !is1000)
                {
                    for (int i = 0; i < blocks1000.Length; i++)
                    {
                        generateBlock.Add(blocks1000[i]);
                    }
                    is1000 = true;
                }
                if (Controller.instance.GetDistance() >= 1000 && Controller.instance.GetDistance() < 2000 && !is2000)
                {
                    for (int i = 0; i < blocks2000.Length; i++)
                    {
                        generateBlock.Add(blocks2000[i]);
                    }
                    is2000 = true;
                }
                if (Controller.instance.GetDistance() >= 2000 && !is5000)
                {
                    for (int i = 0; i < blocks5000.Length; i++)
                    {
                        generateBlock.Add(blocks5000[i]);
                    }
                    is5000 = true;
                }
        }
    }
    public void AddPoints(int count) {
        // With pointsProcent 2, a 10-point crystal adds 20. The next Update folds the bonus into
        // points and rewrites the text.
        pointsBonus += count * pointsProcent;
        pointsText.text = string.Empty + (points + (ulong)pointsBonus);
    }

    public void BuyBust(int i) {
        // Deducts i and saves the new balance at once.
        cristals = new SecureInt(cristals.GetValue() - i);
        cristalsText.text = cristals.ToString();

        SaveCrystals(cristals.GetValue());
    }
    
    /// <summary>
    /// Сброс параметров при перезапуске уровня
    /// </summary>
    public void Reset() {
        is100 = false;
        is500 = false;
        is1000 = false;
        is2000 = false;
        is5000 = false;
        // Clearing the pool together with the flags lets the bands refill it from the start on the
        // next run.
        generateBlock.Clear();
    }

    /// <summary>
    /// Симуляция эффекта спавна кристалла
    /// </summary>
    IEnumerator SpawnCristal() {
        cristalTime = true;

        // WaitForSeconds counts scaled time.
        yield return new WaitForSeconds(50);

        setProcentForCristal = true;
    }

    public void Restart() {
        Reset();
        points = 0;
        pointsBonus = 0;
        Menu.instance.xText.text = string.Empty;
        pointsText.text = string.Empty;
        startBlock.SetActive(true);

        cristalTime = false;
        currentCristals = new SecureInt(0);
        setProcentForCristal = false;

        seed = UnityEngine.Random.Range(-100000,100000);
    }

    /// <summary>
    /// Выдаёт монету игроку, добавляя её к общей сумме
    /// </summary>
    public void AddCristal() {
        // Every pickup is written to PlayerPrefs immediately, and each change builds a new
        // SecureInt with a fresh offset.
        cristals = new SecureInt(cristals.GetValue() + 1);
        currentCristals = new SecureInt(currentCristals.GetValue() + 1);
        PlayerPrefs.SetInt("crystals", cristals.GetValue());
        cristalsText.text = cristals.ToString();
        cristalUIAnimator.Play("cristalUIUpdate", 0);
    }

    public void AddManyCristals(int i)
    {
        cristals = new SecureInt(cristals.GetValue() + i);
        SaveCrystals(cristals.GetValue());
        cristalsText.text = cristals.ToString();
        cristalUIAnimator.Play("cristalUIUpdate", 0);
    }

    public void AddAdCristal() {
        // Fixed reward of 10, which is also reported to MissionManager as 10 crystals.
        cristals = new SecureInt(cristals.GetValue() + 10);
        PlayerPrefs.SetInt("crystals", cristals.GetValue());
        MissionManager.instance.CheckTask(new TaskType(TaskType._type.crystals), 10);
        cristalsText.text = cristals.GetValue().ToString();
    }

    public void Buy(int cost) {
        cristals = new SecureInt(cristals.GetValue() - cost);
        cristalsText.text = cristals.GetValue().ToString();
        PlayerPrefs.SetInt("crystals", cristals.GetValue());
    }

    private void OnApplicationQuit()
    {
        SaveCrystals(cristals.GetValue());
    }

    private void SaveCrystals(int value)
    {
        PlayerPrefs.SetInt("crystals", value);
    }

    public struct SecureInt
    {
        /// <summary>
        /// A random offset in [-1000, 999] is added on store and removed on read. A value of 50
        /// with an offset of -300 is held as -250 and read back as 50.
        /// </summary>
        private int offset;
        private int value;

        public SecureInt(int value)
        {
            offset = UnityEngine.Random.Range(-1000, 1000);
            this.value = value + offset;
        }

        public int GetValue()
        {
            return value - offset;
        }

        public override string ToString()
        {
            return GetValue().ToString();
        }

        /// <summary>
        /// The operators decode both sides and re-encode the result with a new offset.
        /// </summary>
        public static SecureInt operator +(SecureInt s1, SecureInt s2)
        {
            return new SecureInt(s1.GetValue() + s2.GetValue());
        }

        public static SecureInt operator -(SecureInt s1, SecureInt s2)
        {
            return new SecureInt(s1.GetValue() - s2.GetValue());
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Класс кристалла, подбирая его игрок получает монету
/// </summary>
public class Cristal : MonoBehaviour
{
    public GameObject cristal;
    ParticleSystem particle;

    /// <summary>
    /// Read when the component is created, so Global, Menu and Controller must already have run
    /// Awake. A crystal created earlier keeps null references.
    /// </summary>
    private Global glob = Global.instance;
    private Menu menu = Menu.instance;
    private Controller controller = Controller.instance;

    private const int points = 10;
    // Start is called before the first frame update
    void Start()
    {
        // One shared effect serves all crystals, and each pickup moves it to itself.
        particle = GameObject.Find("CristalEffect").GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Выполняет все действия необходимые для подбора кристалла
    /// </summary>
    /// <param name="other">Гейм-объект, который врезался в кристалл</param>
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            glob.AddCristal();
            // Worth 10 points times the multiplier current at pickup.
            glob.AddPoints(points);
            controller.PlayPickUpAudio();
            particle.gameObject.transform.position = this.transform.position;
            StartCoroutine(Simulate());
            if (PlayerPrefs.GetInt("guide2") == 0)
            {
                menu.OpenGuide();
                menu.Guide2.SetActive(true);
            }
            Destroy(cristal);
        }
    }

    /// <summary>
    /// Симуляция эффекста подбора кристалла
    /// </summary>
    IEnumerator Simulate() {
        particle.Play();
        yield return new WaitForSeconds(1f);
        particle.Stop();
    }
}

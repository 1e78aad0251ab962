/*
 * Slows the player inside this trigger. Entering drops the Controller speed to minSpeed and stops
 * the speed boost, staying keeps it there, and leaving restores standartSpeed.
 */
using UnityEngine;

public class Trap : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
		{
			Controller.instance.speed = Controller.instance.minSpeed;
			BustsController.instance.StopSpeed ();
		}
	}

	public void OnTriggerStay (Collider other)
	{
		if (other.tag == "Player")
		{
			Controller.instance.speed = Controller.instance.minSpeed;
		}
	}

	public void OnTriggerExit (Collider other)
	{
		if (other.tag == "Player")
		{
			Controller.instance.speed = Controller.instance.standartSpeed;
		}
	}
}

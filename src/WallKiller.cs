using UnityEngine;

public class WallKiller : MonoBehaviour
{
	public void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			// Integer Random.Range(0, mWall) yields 0..3, one of four wall messages.
			Controller.instance.dieMessage = Languages.GetMessageWall(Random.Range(0,Languages.mWall));

			Controller.instance.wall = gameObject.transform.parent.gameObject;
			Controller.instance.DieByWall();
			// Freezes the wall's animation at the moment of impact.
			gameObject.GetComponentInParent<Animator>().speed = 0;
		}
	}
}

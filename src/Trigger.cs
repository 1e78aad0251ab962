/*
 * Extends the level grid when the player touches this trigger. Each enabled side checks the cell
 * 25 units away and, if it is empty, spawns a random block prefab there under the shared sectors
 * object. While Global's setProcentForCristal flag is set, a block spawned in the player's
 * dominant direction gets the crystal bonus and the flag is cleared. Triggers that are not start
 * blocks destroy themselves after firing.
 */
using UnityEngine;

public class Trigger : MonoBehaviour
{
	[Header("Side")]
	public bool isLeft;
	public bool isRight;
	public bool isUp;
	public bool isDown;
	private Vector3 posBlock;
	private Transform blockPosition;
	private GameObject sectors;
	private Transform player;
	public bool isStartBlock;

	/// <summary>
	/// Height the occupancy rays start from. With the 10-unit ray length they probe down to y = -5.
	/// </summary>
	[Header("Sectors")]
	private float rayY = 5;

	void Start ()
	{
		// GetComponentInParent also checks the object it is called on, so this yields the parent's
		// own Transform. All neighbour offsets are measured from it.
		blockPosition = gameObject.transform.parent.GetComponentInParent <Transform>();
		posBlock = blockPosition.position;
		sectors = Global.instance.sectors;
		player = Global.instance.player;
	}

	public void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			if (isLeft)
			{
				// A downward ray from (x - 25, 5, z) that hits nothing means no collider lies
				// there between heights 5 and -5, so the left cell is free.
				if (!Physics.Raycast(new Vector3(blockPosition.position.x - 25,rayY,blockPosition.position.z),-Vector3.up, 10f))
				{
					Vector3 pos = new Vector3 (blockPosition.position.x - 25, blockPosition.position.y, blockPosition.position.z);
					// Integer Random.Range excludes its upper bound, so any index 0..Count-1 can
					// be picked. An empty generateBlock list would throw here.
					GameObject block = Instantiate(Global.instance.generateBlock[Random.Range(0,Global.instance.generateBlock.Count)]);
					block.transform.position = pos;
					block.transform.SetParent(sectors.transform);
					if (Global.instance.setProcentForCristal)
					{
						// The bonus goes left only when the player is at negative x with x below
						// z; for example, a player at (-30, 0, 10) qualifies.
						if (player.position.x < 0 )
						{
							if (player.position.x < player.position.z)
							{
								block.GetComponent<Sector>().cristalProcentBonus = true;
								// Clearing the flag here makes the bonus one-shot: later spawns
								// from any trigger skip it until the flag is set again.
								Global.instance.setProcentForCristal = false;
								Global.instance.cristalTime = false;
							}
						}
					}
				}
			}
			if (isRight)
			{
				// Same free-cell test as the left side, probing 25 units toward +x.
				if (!Physics.Raycast(new Vector3(blockPosition.position.x + 25,rayY, blockPosition.position.z),-Vector3.up, 10f))
				{

					Vector3 pos = new Vector3 (blockPosition.position.x + 25, blockPosition.position.y, blockPosition.position.z);
					GameObject block = Instantiate(Global.instance.generateBlock[Random.Range(0,Global.instance.generateBlock.Count)]);
					block.transform.position = pos;
					block.transform.SetParent(sectors.transform);
					if (Global.instance.setProcentForCristal)
					{
						// Mirror of the left case: the player must be at positive x with x above
						// z, for example (30, 0, -5).
						if (player.position.x > 0)
						{
							if (player.position.x > player.position.z)
							{
								block.GetComponent<Sector>().cristalProcentBonus = true;
								Global.instance.setProcentForCristal = false;
								Global.instance.cristalTime = false;
							}
						}
					}
				}
			}
			if (isUp)
			{
				// Probes the cell 25 units toward +z.
				if (!Physics.Raycast(new Vector3(blockPosition.position.x, rayY, blockPosition.position. z + 25),-Vector3.up, 10f))
				{
					Vector3 pos = new Vector3 (blockPosition.position.x, blockPosition.position.y, blockPosition.position.z + 25);
					GameObject block = Instantiate(Global.instance.generateBlock[Random.Range(0,Global.instance.generateBlock.Count)]);
					block.transform.position = pos;
					block.transform.SetParent(sectors.transform);
					if (Global.instance.setProcentForCristal)
					{
						// Requires positive z greater than x, for example (4, 0, 40).
						if (player.position.z > 0)
						{
							if (player.position.z > player.position.x)
							{
								block.GetComponent<Sector>().cristalProcentBonus = true;
								Global.instance.setProcentForCristal = false;
								Global.instance.cristalTime = false;
							}
						}
					}
				}
			}
			if(isDown)
			{
				// Probes the cell 25 units toward -z.
				if (!Physics.Raycast(new Vector3(blockPosition.position.x,rayY, blockPosition.position.z - 25),-Vector3.up,10f))
				{
					Vector3 pos = new Vector3 (blockPosition.position.x, blockPosition.position.y, blockPosition.position.z - 25);
					GameObject block = Instantiate(Global.instance.generateBlock[Random.Range(0,Global.instance.generateBlock.Count)]);
					block.transform.position = pos;
					block.transform.SetParent(sectors.transform);
					if (Global.instance.setProcentForCristal)
					{
						// Requires negative z below x, for example (2, 0, -40).
						if (player.position.z < 0)
						{
							if (player.position.z < player.position.x)
							{
								block.GetComponent<Sector>().cristalProcentBonus = true;
								Global.instance.setProcentForCristal = false;
								Global.instance.cristalTime = false;
							}
						}
					}
				}
			}
			// Start-block triggers survive to fire on every contact. The others are removed after
			// the first player contact, so their edges generate only once.
			if (!isStartBlock)
			{
				Destroy (gameObject);
			}
		}
	}
}

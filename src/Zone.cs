/*
 * Drives a growing hazard around the player. While isActive, it scales up by speed per second
 * until maxSize, then chases the player each frame. A countdown retunes speed according to the
 * player's distance, and a coroutine adds small upgrades while it grows. Each frame the player
 * dies if inside half the scale, and a slider shows the remaining gap. Restart restores the start
 * state and switches the object off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Zone : MonoBehaviour
{
	public static Zone instance;
	public Slider zoneSlider;
	private Vector3 startSize;

	[Header("Parametres")]
	public float startSpeed = 4;
	public float speedMin = 5f;
	public float speed = 6f;
	public float speedMax = 8f;
	public float timeToUpgrade = 10;
	private float upgradeBonus = 0.1f;
	public float maxSize = 50;
	/// <summary>
	/// Base interval between speed retunes. Each reset adds Random.Range(-10, 10), an integer from
	/// -10 to 9, giving 20 to 39 seconds.
	/// </summary>
	private float time = 30f;

	public bool isActive;

	public bool up;

	private float radius;
	private Vector3 player;

	public float _time;
	void Awake()
	{
		instance = this;
	}

	void Start ()
	{
		speed = startSpeed;
		startSize = transform.localScale;
		zoneSlider.maxValue = 100;
		zoneSlider.value = 0;
		_time = time;
		player = Controller.instance.transform.position;
		transform.LookAt (player);
	}

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.K))
		{
			isActive = false;
		}

		if(isActive)
		{
			if(_time>0)
			{
				_time -= Time.deltaTime;
			}

			// Closer than 20 units, the zone slows by 0.1 to 0.9, because integer Random.Range(1,
			// 10) gives 1..9, which is then divided by 10.
			if(_time <= 0 && GetDistanceToPlayer()<20)
			{
				speed -= Random.Range (1,10) / 10f;
				_time = time+Random.Range(-10,10);

			}

			// Between 50 and 100 units, a speed under 4 gains 1 (capped at speedMax), and any
			// speed of 4 or more drops to 3. Distances from 20 through 50 match no branch, so
			// _time stays at or below zero and these checks repeat every frame.
			if(_time <= 0 && GetDistanceToPlayer()>50 && GetDistanceToPlayer() < 100)
			{
				if(speed<4)
				{
					if (speed + 1 <= speedMax)
					{
						speed += 1;
					}
					else
					{
						speed = speedMax;
					}
				}
				else
				{
					speed = 3;
				}
				_time = time+Random.Range(-10,10);
			}

			// At 100 units or more, the zone gains 2 per retune, capped at speedMax.
			if(_time <= 0 && GetDistanceToPlayer() >= 100)
			{
				if (speed + 2 <= speedMax)
				{
					speed += 2;
				}
				else
				{
					speed = speedMax;
				}
				_time = time+Random.Range(-10,10);
			}

			if (transform.localScale.x >= maxSize)
			{
				// At full size it steps along its local forward axis and then re-aims, so it keeps
				// closing in on the player.
				transform.Translate(0, 0, speed * Time.deltaTime);
				transform.LookAt(Controller.instance.transform.position);
			}

			if(transform.localScale.x < maxSize)
			{
				// The up flag allows only one pending UpSpeed at a time.
				if(!up && speed<speedMax)	StartCoroutine (UpSpeed ());
				if (speed >= speedMax)		speed = speedMax;
				// All axes grow by speed * deltaTime; for example, speed 6 at 60 fps adds 0.1 per
				// frame.
				transform.localScale = new Vector3(transform.localScale.x + speed * Time.deltaTime, transform.localScale.y + speed * Time.deltaTime, transform.localScale.z + speed * Time.deltaTime);
			}
			CheckDistanceToPlayer();
			ZoneIndicator();
		}
	}

	public void SetTutorialSettings()
	{
	}

	private void CheckDistanceToPlayer()
	{
		// Half the x scale serves as the radius. With scale 40, the player dies at 20 units or
		// closer, and isActive is cleared so this fires once.
		if (GetDistanceToPlayer() <= transform.localScale.x / 2)
		{
			isActive = false;
			StartCoroutine(Controller.instance.DieEffect());
			Controller.instance.dieMessage = Languages.GetMessageZone(Random.Range(0,Languages.mZone));
			Menu.instance.OpenDieWindow();
		}
	}

	public void Restart()
	{
		transform.localScale = startSize;
		transform.position = new Vector3(0,0,0);
		speed = startSpeed;
		isActive = false;
		// Switching off halts a waiting UpSpeed, so its flag is cleared here.
		up = false;
		gameObject.SetActive(false);
	}

	public float GetDistanceToPlayer()
	{
		// Measured to the zone's center, so callers subtract the radius to get the distance to its
		// edge.
		return Vector3.Distance(Controller.instance.Position, transform.position);
	}

	private void ZoneIndicator()
	{
		// The slider shows the gap from the edge to the player, clamped to 0..100; for example,
		// distance 70 with scale 40 shows 50. A gap of exactly 100 leaves the previous value.
		if (GetDistanceToPlayer() - transform.localScale.x / 2 > 100)
		{
			zoneSlider.value = 100;
		}
		if (GetDistanceToPlayer() - transform.localScale.x / 2 < 100)
		{
			if(GetDistanceToPlayer() - transform.localScale.x / 2 >= 0)
				zoneSlider.value = GetDistanceToPlayer() - transform.localScale.x / 2;
		}
		if (GetDistanceToPlayer() - transform.localScale.x / 2 < 0)
		{
			zoneSlider.value = 0;
		}
	}

	/// <summary>
	/// After timeToUpgrade seconds it adds upgradeBonus (0.1). The speedMax clamp in Update applies
	/// only while the zone is below maxSize.
	/// </summary>
	private IEnumerator UpSpeed()
	{
		up = true;
		yield return new WaitForSeconds(timeToUpgrade);
		speed += upgradeBonus;
		up = false;
	}
}

/*
 * Walks through a building one apartment per physics step to find a randomly chosen number. Start
 * sizes the building and picks the target. FixedUpdate advances the counter along with the floor,
 * entrance and landing position. When the counter reaches the target, it fills an ApartmentClass
 * and logs it through Stats.
 */
using UnityEngine;

public class ApartmentClass
{
	public int number;
	public int floor;
	public int Entrance;
	public string location;

	public ApartmentClass(){}

	public void Stats()
	{
		Debug.Log("Номер квартиры: " + number +"\n" +
			"Этаж: " + floor + "\n" +
			"Подъезд: " + Entrance + "\n" +
			"Положение на площадке: " + location);
	}
}

public class Test : MonoBehaviour
{
	public int Floor = 5;
	public int Entrance = 4;
	public int Apartment = 4;
	private int Sum;

	private int Num;
	private int FloorNum = 1;
	private int EntranceNum = 1;

	private int i;
	private bool found;

    void Start()
    {
		// Four apartments per floor, so 5 floors and 4 entrances give Sum = 80.
		Sum = Floor * 4 * Entrance;
		// Integer Random.Range excludes its max, so the +1 makes Sum itself reachable: the target
		// lies in 1..80.
		Apartment = Random.Range(1, Sum + 1);
		Debug.Log("Поиск квартиры "+Apartment+"...");
    }

    void FixedUpdate()
    {
		if (i < Sum) {
			i++;
			Num++;
			string location = "_";
			// For example, apartment 5 wraps Num to 1 on floor 2, and apartment 21 rolls over to
			// floor 1 of entrance 2.
			if (Num > 4) {
				FloorNum++;
				Num = 1;
			}
			if (FloorNum > Floor) {
				FloorNum = 1;
				EntranceNum++;
			}
			if (Num == 1) {
				location = "Ближняя слева";
			} else if (Num == 2) {
				location = "Дальняя слева";
			} else if (Num == 3) {
				location = "Дальняя справа";
			} else if (Num == 4) {
				location = "Ближняя справа";
			}

			ApartmentClass apart = new ApartmentClass();
			apart.number = i;
			apart.floor = FloorNum;
			apart.Entrance = EntranceNum;
			apart.location = location;
			if (i == Apartment) {
				apart.Stats();
				found = true;
			}
		} else if(!found) {
			// Once every apartment has been passed without a match, this logs on every later
			// physics step.
			Debug.Log("Квртиры номер "+Apartment+" не существует");
		}
    }
}

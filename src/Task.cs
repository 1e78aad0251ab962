/*
 * Finds where an apartment number is in a building with floors floors, sections sections and 4
 * apartments per floor. It logs the section, the floor and the door position, or an error when the
 * number is out of range.
 */
using UnityEngine;

public class Task : MonoBehaviour {

    [Header("Parametres")]
    public int apartment = 1;
    public int floors = 5;
    public int sections = 4;

    private const int apartmentsOnTheFloor = 4;
    private string[] place = new string[] {
        "Ближайшая дверь справа",
        "Ближайшая дверь слева",
        "Дальняя дверь слева",
        "Дальняя дверь справа"
        };




    private int _currentSection;
    private int _currentFloor;

    void Start() {
        Debug.Log(this);


        // Valid numbers run from 1 to sections × FloorsInSection(); with 5 floors and 4 sections
        // that is 1 to 80.
        if (apartment <= 0 | apartment > sections * FloorsInSection()) {
            Debug.LogError("Нет такой квартиры в этом доме!");
            return;
        }

        GetCurrentSection();

        _currentFloor = GetCurrentFloor();

        Debug.LogFormat(
            "Квартира №: {0} расположена: Подъезд: {1} ; Этаж: {2} ; Расположение двери: {3}",
            apartment, _currentSection, _currentFloor, place[apartment % apartmentsOnTheFloor]);
    }
    /// <summary>
    /// Returns the first section whose cumulative capacity reaches the apartment: with 20 per
    /// section, apartment 27 falls in section 2 because 27 ≤ 40.
    /// </summary>
    private void GetCurrentSection() {
        for (int i = 1; i <= sections; i++) {
            if (apartment <= FloorsInSection() * i) {
                _currentSection = i;
                break;
            }
        }
    }
    private int GetCurrentFloor() {
        // Takes the apartment's offset within its section and rounds up per 4 apartments:
        // apartment 27 gives ceil((27 − 20) / 4) = ceil(1.75) = 2.
        return ((int)Mathf.Ceil(((float)apartment - (_currentSection * FloorsInSection() - FloorsInSection())) / apartmentsOnTheFloor));
    }
    /// <summary>
    /// Despite its name, this returns the number of apartments in one section (floors × 4).
    /// </summary>
    private int FloorsInSection() {
        return floors * apartmentsOnTheFloor;
    }

    public override string ToString() {
        return string.Format(
            "Стартовые данные: Этажей: {0} ; Подъездов: {1} ; Ищём квартиру №: {2} ; Всего квартир: {3}",
            floors, sections, apartment, FloorsInSection() * sections);
    }

}

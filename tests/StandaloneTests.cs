/*
 * Each test checks one helper script on its own: a save-file reader fed a hand-written XML file,
 * apartment locators whose answers are read back from captured log text, the on-screen sticks
 * driven directly by pointer events, and timed removal and spinning near a player object. Objects
 * are created inside LoadScene, and time is moved on through Loop before assertions run.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// Scripts outside the game scene, each put on an object as the engine would.
/// </summary>
public class StandaloneTests : GameTest
{
    [Fact]
    public void SaveFileGivesTheColourFlag()
    {
        // Writes Saves/data.xml under persistentDataPath. GetColor is then expected to return the
        // number inside the matching colorN element.
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Saves"));
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "Saves", "data.xml"),
            "<data><colors><color0>1</color0><color3>0</color3><color7>1</color7></colors></data>");

        Assert.Equal(1, ReadFile.GetColor(7));
        Assert.Equal(0, ReadFile.GetColor(3));
    }

    static string LocatorLog(int apartment)
    {
        return Logged(() =>
        {
            // The apartment number is set right after AddComponent and before the single frame
            // runs.
            LoadScene(() => new GameObject("Task").AddComponent<Task>().apartment = apartment);
            Loop.Frame(Host.FrameLength);
        });
    }

    [Fact]
    public void ApartmentLocatorLogsEntranceFloorAndDoor()
    {
        // For apartment 23 the zero-based index 22 gives entrance 22 / 20 + 1 = 2, floor 22 % 20 /
        // 4 + 1 = 1, and position 22 % 4 = 2, the far right door. This is the same layout the
        // search test checks.
        Assert.Contains("Квартира №: 23 расположена: Подъезд: 2 ; Этаж: 1 ; Расположение двери: Дальняя дверь справа", LocatorLog(23));
    }

    [Fact]
    public void ApartmentOutsideTheHouseIsAnError()
    {
        // An apartment beyond the house must log only the error, with no location line.
        string log = LocatorLog(81);

        Assert.Contains("Нет такой квартиры в этом доме!", log);
        Assert.DoesNotContain("расположена", log);
    }

    [Fact]
    public void ApartmentSearchFindsThePickedApartment()
    {
        Test search = null;
        string log = Logged(() =>
        {
            LoadScene(() => search = new GameObject("Test").AddComponent<Test>());
            Loop.Run(2, 0.02f);
        });

        // The picked number is made zero-based. With 20 apartments per entrance and 4 per floor,
        // the expected floor, entrance and landing place are rebuilt here.
        int apartment = search.Apartment - 1;
        string[] places = { "Ближняя слева", "Дальняя слева", "Дальняя справа", "Ближняя справа" };
        Assert.Contains("Поиск квартиры " + search.Apartment + "...", log);
        Assert.Contains("Номер квартиры: " + search.Apartment + "\nЭтаж: " + (apartment % 20 / 4 + 1)
            + "\nПодъезд: " + (apartment / 20 + 1) + "\nПоложение на площадке: " + places[apartment % 4], log);
        Assert.DoesNotContain("не существует", log);
    }

    [Fact]
    public void SticksFollowThePointerWithinTheUnitCircle()
    {
        Boot();
        Joystick stick = Menu.sticks.GetComponent<Joystick>();
        // The background sits at (100, 100). A pointer 50 to the right reads as 0.5, so the full
        // range is 100 units.
        stick.background.transform.position = new Vector3(100, 100, 0);

        stick.OnPointerDown(new PointerEventData { position = new Vector2(150, 100) });
        Assert.Equal(0.5f, stick.Horizontal(), 3);
        Assert.Equal(new Vector2(50, 0), stick.joystick.rectTransform.anchoredPosition);

        // An offset of (300, 300) is clamped to the unit circle, giving 1/√2 ≈ 0.7071 on each
        // axis.
        stick.OnDrag(new PointerEventData { position = new Vector2(400, 400) });
        Assert.Equal(0.7071f, stick.Horizontal(), 3);
        Assert.Equal(0.7071f, stick.Vertical(), 3);

        // On release the handle returns to the centre, and the axis input then drives the
        // readings.
        stick.OnPointerUp(new PointerEventData());
        Run("axis Vertical -1");
        Assert.Equal(Vector2.zero, stick.joystick.rectTransform.anchoredPosition);
        Assert.Equal(-1, stick.Vertical());
        Assert.Equal(0, stick.Horizontal());

        Jes jes = null;
        LoadScene(() =>
        {
            jes = new GameObject("Jes", typeof(RectTransform)).AddComponent<Jes>();
            jes.joystick = (RectTransform)new GameObject("stick", typeof(RectTransform)).transform;
        });
        // This simpler stick moves its handle straight to the pointer position.
        Logged(() => jes.OnPointerDown(new PointerEventData { position = new Vector2(10, 20) }));
        Assert.Equal(new Vector2(10, 20), jes.joystick.anchoredPosition);
    }

    [Fact]
    public void TimedObjectsGoAndSpheresSpinNearThePlayer()
    {
        GameObject near = null, far = null;
        LoadScene(() =>
        {
            // The Player object sits at the origin, so one sphere is 10 away and the other 20.
            new GameObject("Player");
            new GameObject("Smoke").AddComponent<Destroy>().time = 0.5f;
            near = new GameObject("near");
            near.transform.position = new Vector3(10, 0, 0);
            near.AddComponent<RotateSphere>().speedY = 1;
            far = new GameObject("far");
            far.transform.position = new Vector3(20, 0, 0);
            far.AddComponent<RotateSphere>().speedY = 1;
        });

        // Smoke set to 0.5 seconds must still exist at 0.4 and be gone by 0.6.
        Loop.Run(0.4f);
        Assert.NotNull(GameObject.Find("Smoke"));
        Loop.Run(0.2f);
        Assert.Null(GameObject.Find("Smoke"));
        // Only the nearer sphere should have turned, by about 25 to 31 degrees.
        Assert.InRange(near.transform.eulerAngles.y, 25, 31);
        Assert.Equal(0, far.transform.eulerAngles.y);
    }
}

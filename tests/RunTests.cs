/*
 * Drives a game run through the shared GameTest helpers and checks scoring, the growing zone, tile
 * spawning and turning, pickups, timed bonuses, walls and traps. Each test starts a run with
 * StartRun, sometimes passing name and number pairs, then moves time on with Run scripts or single
 * Loop.Frame steps. It then asserts on the singletons reached through the static shortcuts below.
 * Many tests first set Zone.speed to 0 or Zone.isActive to false, so the zone cannot end the run
 * before the behaviour under test shows. Tiles are often placed by hand at known positions so that
 * results can be checked exactly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    /// <summary>
    /// These shortcuts read the instance on every access instead of caching it, so a test that
    /// calls StartRun twice sees whatever instance is current.
    /// </summary>
    static Zone Zone { get { return global::Zone.instance; } }
    static Controller Controller { get { return global::Controller.instance; } }
    static BustsController Busts { get { return BustsController.instance; } }

    [Fact]
    public void PlayerRunsAndPointsFollowTheDistance()
    {
        StartRun(("mission", 1));
        Run("axis Vertical 1", "wait 2");

        Assert.InRange(Player.position.z, 15, 18);
        // Points are expected to be twice the furthest distance reached, which matches the X2
        // multiplier shown in xText.
        Assert.Equal((ulong)(Controller.GetMaxDistance() * 2), Global.instance.points);
        Assert.Equal(Global.instance.points.ToString(), Global.instance.pointsText.text);
        Assert.Equal("X2", Menu.xText.text);

        // With a bonus of 1000 the total passes a thousand, so the text should switch to grouped
        // N0 formatting, and a comma separator must appear.
        Global.instance.pointsBonus = 1000;
        Run("wait 0.1");
        Assert.Equal((Global.instance.points).ToString("N0"), Global.instance.pointsText.text);
        Assert.Contains(",", Global.instance.pointsText.text);
    }

    [Fact]
    public void ZoneGrowsUntilThePlayerIsSwallowed()
    {
        StartRun();
        Run("wait 2");
        // After two seconds the zone's scale is expected near 5, but the player is still alive and
        // no die window is open.
        Assert.InRange(Zone.transform.localScale.x, 4.5f, 5.5f);
        Assert.True(Player.gameObject.activeSelf);
        Assert.False(Menu.dieWindow.GetBool("open"));

        Run("wait 3");
        Assert.True(Menu.dieWindow.GetBool("open"));
        Assert.False(Zone.isActive);
        Assert.Contains(Menu.dieMessage.text, Enumerable.Range(0, Languages.mZone).Select(Languages.GetMessageZone));
        Assert.Equal("+0", Menu.collectedDiamonds.text);
        // Half the scale is the zone's radius, so when the run ends the radius should have only
        // just reached the player: between the player's distance and 0.2 beyond it.
        Assert.InRange(Zone.transform.localScale.x / 2, Zone.GetDistanceToPlayer(), Zone.GetDistanceToPlayer() + 0.2f);
    }

    [Fact]
    public void ZoneKillsAtHalfItsScaleAndFollowsOnceFull()
    {
        StartRun();
        Zone.speed = 0;
        // A scale of 20 gives a radius of 10 with the zone held still. A player at z 10.4 stays
        // outside and alive, while at 9.9 the player is inside and the run ends.
        Zone.transform.localScale = new Vector3(20, 20, 20);
        MovePlayer(new Vector3(0, 0.5f, 10.4f));
        Assert.True(Zone.isActive);

        MovePlayer(new Vector3(0, 0.5f, 9.9f));
        Assert.False(Zone.isActive);
        Assert.True(Menu.dieWindow.GetBool("open"));

        StartRun();
        Zone.speed = 3;
        // At maxSize the zone stops growing and moves toward the player. With speed 3 over one
        // second it is expected about 3 units along x and still near z 0.
        Zone.transform.localScale = new Vector3(Zone.maxSize, Zone.maxSize, Zone.maxSize);
        MovePlayer(new Vector3(100, 0.5f, 0), 1);
        Assert.Equal(Zone.maxSize, Zone.transform.localScale.x);
        Assert.InRange(Zone.transform.position.x, 2.7f, 3.1f);
        Assert.InRange(Zone.transform.position.z, -0.2f, 0.2f);
    }

    [Fact]
    public void ZoneSpeedChangesByDistanceWhenItsTimeIsUp()
    {
        StartRun();
        // Sets a speed, zeroes the zone's timer so the time-up branch runs this frame, and places
        // the player at a distance. It then checks the new speed after one frame.
        void Check(float distance, float speed, float min, float max)
        {
            Zone.speed = speed;
            Zone._time = 0;
            Player.position = new Vector3(0, 0.5f, distance);
            Loop.Frame(Host.FrameLength);
            Assert.InRange(Zone.speed, min, max);
        }

        // At distance 150 speeds 7 and 5 both end at fixed values (8 and 7). At 70 they end at 4
        // and 3. At 10 the speed lands strictly between 4 and 5, and at 30 it stays at 5.
        Check(150, 7, 8, 8);
        // After a time-up the timer is refilled to somewhere between about 20 and 39 seconds, but
        // after the distance 30 check it is left at 0.
        Assert.InRange(Zone._time, 19.9f, 39.1f);
        Check(150, 5, 7, 7);
        Check(70, 3, 4, 4);
        Check(70, 5, 3, 3);
        Check(10, 5, 4.1f, 4.9f);
        Check(30, 5, 5, 5);
        Assert.Equal(0, Zone._time);
    }

    [Fact]
    public void EdgesSpawnTilesOnEmptySides()
    {
        StartRun();
        Transform sectors = Global.instance.sectors.transform;

        // Crossing the start block's forward edge at z 10.5 spawns one Block100 tile centred 25
        // units ahead.
        MovePlayer(new Vector3(0, 0.5f, 10.5f));
        Assert.Equal(1, sectors.childCount);
        Transform tile = sectors.GetChild(0);
        Assert.Equal(new Vector3(0, 0, 25), tile.position);
        Assert.Equal("Block100", tile.gameObject.name);
        Assert.NotNull(Global.instance.startBlock.transform.Find("up"));

        // Stepping back and crossing the same edge again must not spawn a second tile.
        MovePlayer(new Vector3(0, 0.5f, 5));
        MovePlayer(new Vector3(0, 0.5f, 10.5f));
        Assert.Equal(1, sectors.childCount);

        // Crossing the first tile's far edge should put a tile at z 50. The first tile is expected
        // to keep three Trigger children.
        MovePlayer(new Vector3(0, 0.5f, 36.5f));
        Assert.Contains(Enumerable.Range(0, sectors.childCount), i => sectors.GetChild(i).position.z == 50);
        Assert.Equal(3, Enumerable.Range(0, tile.childCount).Count(i => tile.GetChild(i).GetComponent<Trigger>() != null));
    }

    [Fact]
    public void AfterFiftySecondsOneTileGetsTheCrystalBonus()
    {
        StartRun();
        Zone.isActive = false;
        // The zone is switched off so the player survives the 50.1 seconds needed to raise the
        // crystal-bonus flag.
        Run("wait 50.1");
        Assert.True(Global.instance.setProcentForCristal);

        MovePlayer(new Vector3(0, 0.5f, 10.5f));
        MovePlayer(new Vector3(10.5f, 0.5f, 0));

        Transform sectors = Global.instance.sectors.transform;
        Assert.Equal(2, sectors.childCount);
        // Only the first tile spawned after the flag is set carries the bonus; the next one does
        // not.
        Assert.True(sectors.GetChild(0).GetComponent<Sector>().cristalProcentBonus);
        Assert.False(sectors.GetChild(1).GetComponent<Sector>().cristalProcentBonus);
    }

    [Fact]
    public void TiersJoinTheTileListByDistance()
    {
        StartRun();
        Assert.Equal(Global.instance.blocks100, Global.instance.generateBlock);

        // Past distance 150 the blocks500 list is appended after blocks100. At 2500 a third group
        // joins, and only is5000 is set.
        MovePlayer(new Vector3(0, 0.5f, 150));
        Assert.Equal(Global.instance.blocks100.Concat(Global.instance.blocks500), Global.instance.generateBlock);

        MovePlayer(new Vector3(0, 0.5f, 2500));
        Assert.True(Global.instance.is5000);
        Assert.False(Global.instance.is1000);
        Assert.Equal(3, Global.instance.generateBlock.Count);
    }

    [Fact]
    public void TilesTurnWithTheirEdgeFlags()
    {
        StartRun();
        var turns = new System.Collections.Generic.HashSet<float>();
        // Twelve tiles are placed 25 apart. Across them all four quarter turns are expected to
        // appear, and each edge's flags must follow its turned direction.
        for (int i = 0; i < 12; i++)
        {
            Sector sector = Object.Instantiate(Global.instance.blocks100[0]).GetComponent<Sector>();
            sector.transform.position = new Vector3(0, 0, 25 * (i + 1));
            Loop.Frame(Host.FrameLength);
            turns.Add((float)System.Math.Round(sector.transform.eulerAngles.y) % 360);
            foreach ((Trigger edge, Vector3 side) in new[] { (sector.left, new Vector3(-1, 0, 0)), (sector.right, new Vector3(1, 0, 0)), (sector.up, Vector3.forward), (sector.down, -Vector3.forward) })
            {
                // The 0.5 thresholds tolerate the small float error of a rotated direction, so
                // exactly one flag should match each world side.
                Vector3 world = sector.transform.TransformDirection(side);
                Assert.Equal(world.x < -0.5f, edge.isLeft);
                Assert.Equal(world.x > 0.5f, edge.isRight);
                Assert.Equal(world.z > 0.5f, edge.isUp);
                Assert.Equal(world.z < -0.5f, edge.isDown);
            }
        }
        Assert.Equal(new float[] { 0, 90, 180, 270 }, turns.OrderBy(t => t));
    }

    [Fact]
    public void TilesSpawnPickupsByDistanceAndX2()
    {
        StartRun();
        Zone.isActive = false;
        int Spawned(Vector3 at, bool doubleFarm)
        {
            Global.instance.doubleFarm = doubleFarm;
            Player.position = at;
            int before = Global.instance.objects.transform.childCount;
            // A hundred tiles are placed at x 1000 and their pickups are counted as new children
            // of the objects container.
            for (int i = 0; i < 100; i++) Object.Instantiate(Global.instance.blocks100[0]).transform.position = new Vector3(1000, 0, 25 * i);
            Loop.Frame(Host.FrameLength);
            return Global.instance.objects.transform.childCount - before;
        }

        int near = Spawned(new Vector3(0, 0.5f, 5), false);
        int far = Spawned(new Vector3(0, 0.5f, 60), false);
        int doubled = Spawned(new Vector3(0, 0.5f, 5), true);

        // About one pickup per tile is expected near the start, far fewer at distance 60, and
        // about twice as many with doubleFarm on.
        Assert.InRange(near, 70, 100);
        Assert.InRange(far, 25, 55);
        Assert.InRange(doubled, 150, 200);
    }

    [Fact]
    public void FarSectorsAreSwitchedOff()
    {
        StartRun();
        // A sector 200 away should be switched off, while one 100 away and the start block stay
        // active.
        GameObject far = Tile(Global.instance.blocks100[0], new Vector3(0, 0, 200));
        GameObject near = Tile(Global.instance.blocks100[0], new Vector3(0, 0, 100));
        Run("wait 0.1");

        Assert.False(far.activeSelf);
        Assert.True(near.activeSelf);
        Assert.True(Global.instance.startBlock.activeSelf);
    }

    [Fact]
    public void CrystalPickupCountsSavesAndGuidesOnce()
    {
        StartRun(("mission", 1));
        // Resetting guide2 to 0 makes the first crystal open its guide. The second crystal,
        // collected after CloseGuide, must not open it again.
        PlayerPrefs.SetInt("guide2", 0);
        Spawn("Cristal", Player.position);
        Run("wait 0.1");

        Assert.Equal(1, Global.instance.cristals.GetValue());
        Assert.Equal(1, PlayerPrefs.GetInt("crystals"));
        // One crystal adds 20 to pointsBonus and is saved under the crystals key.
        Assert.Equal(20, Global.instance.pointsBonus);
        Assert.True(GameObject.Find("CristalEffect").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Menu.Guide2.activeSelf);
        Assert.Null(GameObject.Find("Cristal"));

        Run("Menu.CloseGuide");
        Spawn("Cristal", Player.position);
        Run("wait 0.1");
        Assert.Equal(2, Global.instance.cristals.GetValue());
        Assert.False(Menu.Guide2.activeSelf);
    }

    [Fact]
    public void BonusPickupsApplyTheirEffects()
    {
        StartRun();
        PlayerPrefs.SetInt("guide3", 0);
        // All four bonuses are collected in the same frame. The slowed zone, the destroy count of
        // 10, the brighter light and a pointsBonus of 20 are expected while the guide is still
        // open.
        foreach (string bonus in new[] { "speedBust", "zoneBust", "destroyBust", "lightBust" }) Spawn(bonus, Player.position);
        Run("wait 0.1");

        Assert.True(Menu.Guide3.activeSelf);
        Assert.Equal(Zone.speedMin, Zone.speed);
        Assert.Equal(10, Busts.destroys);
        Assert.Equal(Controller.bustedLightIntensity, Controller.light.intensity);
        Assert.Equal(20, Global.instance.pointsBonus);

        // The player's speed boost is only checked after the guide closes.
        Run("Menu.CloseGuide", "wait 0.1");
        Assert.Equal(Controller.bustedSpeed, Controller.speed);
        Assert.True(Busts.speedBustIndivator.activeSelf);
        Spawn("uniqueColor", Player.position);
        Run("wait 0.1");
        int color = PlayerPrefs.GetInt("currentColor");
        // The unique colour must be one of indices 25 to 28. It is unlocked as a '1' at that index
        // of the save string and shown without its key icon.
        Assert.InRange(color, 25, 28);
        Assert.Equal('1', PlayerPrefs.GetString("save")[color]);
        Assert.Contains(ColorBase.instance.colors[color], ColorBase.instance.playerColors);
        Assert.False(ColorBase.instance.colorShop.transform.GetChild(color).Find("key").gameObject.activeSelf);
        // The unique colour adds 50 to the 20 already earned, giving 70.
        Assert.Equal(70, Global.instance.pointsBonus);
    }

    [Fact]
    public void ZoneSlowDownStopsAtItsMinimum()
    {
        StartRun();
        Zone.speed = 4;
        // The first slowdown takes the zone from 4 to 2. The second is expected to land on
        // speedMin.
        Busts.AddZoneBust();
        Assert.Equal(2, Zone.speed);
        Busts.AddZoneBust();
        Assert.Equal(Zone.speedMin, Zone.speed);
    }

    [Fact]
    public void BonusTimersRunOnlyInPlayAndUndoTheirEffect()
    {
        StartRun(("bust0", 1), ("bust3", 1));
        Zone.speed = 0;
        MovePlayer(new Vector3(0, 0.5f, 30));
        // The speed and light bonuses run for one second before pausing. Three paused seconds must
        // leave the countdown text and the light unchanged.
        Run("Menu.UseBust 0", "Menu.UseBust 3", "wait 1", "Menu.PauseButton");
        string left = Busts.speedBustText.text;
        Run("wait 3");
        Assert.Equal(left, Busts.speedBustText.text);
        Assert.Equal(Controller.bustedLightIntensity, Controller.light.intensity);

        // After 1 plus 59.5 seconds of play both bonuses must have ended, with speed, light and
        // indicators back at their defaults.
        Run("Menu.PauseButton", "wait 59.5");
        Assert.Equal(Controller.standartSpeed, Controller.speed);
        Assert.Equal(Controller.defaultLightIntensity, Controller.light.intensity);
        Assert.False(Busts.speedBustIndivator.activeSelf);
        Assert.False(Busts.lightBustIndivator.activeSelf);
    }

    [Fact]
    public void HammerBreaksAWallAhead()
    {
        StartRun(("bust2", 1));
        GameObject tile = Tile(Global.instance.blocks500[0], new Vector3(0, 0, 50));
        GameObject wall = tile.transform.Find("wall").gameObject;
        Run("Menu.UseBust 2", "axis Vertical 1");
        // The player is placed just short of the wall in the tile at z 50. With the hammer active
        // the wall is hidden and counted, and the run goes on.
        MovePlayer(new Vector3(0, 0.5f, 42.3f), 0.2f);

        Assert.False(wall.activeSelf);
        Assert.Equal(1, Controller.destroyedWalls);
        Assert.Equal(9, Busts.destroys);
        Assert.NotNull(GameObject.Find("DestroyEffect"));
        Assert.False(Menu.dieWindow.GetBool("open"));
    }

    [Fact]
    public void WallKillsThePlayerWithoutAHammer()
    {
        StartRun(("mission", 2));
        GameObject tile = Tile(Global.instance.blocks500[0], new Vector3(0, 0, 50));
        Run("axis Vertical 1");
        MovePlayer(new Vector3(0, 0.5f, 42.3f), 0.3f);

        Assert.True(Menu.dieWindow.GetBool("open"));
        Assert.Contains(Menu.dieMessage.text, Enumerable.Range(0, Languages.mWall).Select(Languages.GetMessageWall));
        // Without a hammer the run ends on this wall. The wall's animator is frozen at speed 0,
        // and both mission counters read as done.
        Assert.Same(tile.transform.Find("wall").gameObject, Controller.wall);
        Assert.Equal(0, tile.transform.Find("wall").GetComponent<Animator>().speed);
        MissionManager.instance.UpdateText();
        Assert.Equal("1/1", MissionManager.instance.text1.text);
        Assert.Equal("1/2", MissionManager.instance.text2.text);
    }

    [Fact]
    public void TrapSlowsThePlayerWhileInside()
    {
        StartRun(("bust0", 1));
        Tile(Global.instance.blocks500[0], new Vector3(0, 0, 50));
        Run("Menu.UseBust 0");
        // The point (-7, 57) is expected inside a trap of blocks500[0]. There the player drops to
        // minSpeed even with a speed bonus used, and the bonus indicator is off.
        MovePlayer(new Vector3(-7, 0.5f, 57), 0.2f);

        Assert.Equal(Controller.minSpeed, Controller.speed);
        Assert.False(Busts.speedBustIndivator.activeSelf);

        // Leaving the trap restores standartSpeed.
        MovePlayer(new Vector3(-7, 0.5f, 45));
        Assert.Equal(Controller.standartSpeed, Controller.speed);
    }
}

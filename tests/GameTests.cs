/*
 * Drives the Game and Benchmark scenes through World, whose Do passes commands to the player and
 * returns only the text printed since its last call. Each Do also fails the test if that text
 * contains "Exception". Most tests reach the unit picker with ToBattle, which clicks mission 1 and
 * waits 3.2 s. Units are then placed by clicking a unit button and tapping numbered cells, and
 * waits advance scene time. Results are read from that text and from live objects, PlayerData and
 * UnitPicker. Prefab stats or PlayerData fields changed between commands take effect for the next
 * click or wait.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 10-16, 18 and 19: the Game and Benchmark scenes driven as a user drives the player.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Collects the live UnitControllers whose MyTribe matches; it runs after the commands before
    /// it, so it reflects the world at that moment.
    /// </summary>
    static UnitController[] Units(Tribe tribe)
    {
        return Object.FindObjectsOfType<UnitController>().Where(u => u.MyTribe == tribe).ToArray();
    }

    [Fact]
    public void LoadingShowsAScreenshotOrBlackAndAProgressBar()
    {
        using (var world = new World())
        {
            world.ToMissions("Savages", "Legion");
            // Right after the click, before any wait, the loading screen is printed with its
            // screenshot and bar.
            string loading = world.Do("click Mission 1", "show");
            Assert.Contains("<Screenshot", loading);
            Assert.Contains("progress", loading);
            // Loading back into the menu shows black beside the bar instead of a screenshot; the
            // 0.2 s wait first lets the Game scene finish loading.
            Assert.Contains("<black>  progress", world.Do("wait 0.2", "click Back", "show"));
            Assert.Contains("[Start]", world.Do("wait 0.2", "show"));
        }
    }

    [Fact]
    public void TheMissionsEnemyArmyStandsAndThePickerOpensAfterTheCamerasOpening()
    {
        using (var world = new World())
        {
            world.ToMissions("Norsemen", "Legion");
            PlayerData.Instance.highestLevel = 2;
            // Back and Legion reopen the mission list after highestLevel is raised, so Mission 2
            // is offered open; the 0.2 s wait loads it and leaves the camera opening running.
            string opening = world.Do("click Back", "click Legion", "click Mission 2", "wait 0.2", "show");
            // Adding 9 and expecting 9 for each unit checks that exactly two Legion units stand
            // and that both have MyIDType 0.
            Assert.Equal(new[] { 9, 9 }, Units(Tribe.Legion).Select(u => u.MyIDType + 9).ToArray());
            Assert.Contains("at (-3, 0, 2) HP 100", opening);
            Assert.Contains("at (-1, 0, 2) HP 100", opening);
            Assert.DoesNotContain("[Go to battle]", opening);
            // Three more seconds end the opening; only then does the picker appear, with 1000
            // points and the Axeman at 100.
            string picker = world.Do("wait 3", "show");
            Assert.Contains("1000", picker);
            Assert.Contains("[<Axeman> Axeman 100 pts]", picker);
        }
    }

    [Fact]
    public void ARandomEnemyArmyStaysWithinAThousandPoints()
    {
        // World seeds Random with 1, so the random army drawn from these arguments is the same on
        // every run.
        using (var world = new World("Menu", "UseRandom"))
        {
            world.ToBattle("Savages", "Norsemen");
            UnitController[] enemies = Units(Tribe.Norsemen);
            Assert.NotEmpty(enemies);
            Assert.InRange(enemies.Sum(u => u.Stats.Price), 1, 1000);
        }
    }

    [Fact]
    public void UnitsArePlacedRemovedReplacedAndPaidFor()
    {
        using (var world = new World())
        {
            world.ToBattle("Norsemen", "Savages");
            // The picker starts at 1000 points and the Jarl costs 400, as the totals below show.
            Assert.Contains("Jarl (Norsemen) at (-1, 0, -2) HP 400", world.Do("click Jarl", "tap Cell 4", "show"));
            // Cell 5 takes a second Jarl (600 to 200); Cell 6 is refused because 200 is less than
            // 400, so two units stand.
            world.Do("tap Cell 5", "tap Cell 6");
            Assert.Equal(200, UnitPicker.Instance.CurentPoints);
            Assert.Equal(2, Units(Tribe.Norsemen).Length);
            // Tapping a cell that holds the selected unit removes it and returns its 400 points:
            // 200 to 600.
            world.Do("tap Cell 5");
            Assert.Equal(600, UnitPicker.Instance.CurentPoints);
            // With the Axeman selected, the Jarl on Cell 4 is replaced: 600 + 400 - 100 = 900, one
            // unit left.
            world.Do("click Axeman", "tap Cell 4");
            Assert.Equal("Axeman", Units(Tribe.Norsemen).Single().name);
            Assert.Equal(900, UnitPicker.Instance.CurentPoints);
            // Cells 5 and 6 take Jarls (900 to 500 to 100, three units); tapping Cell 4 then
            // leaves two units and 200 points, so the 100-point Axeman was given back and no
            // 400-point Jarl fit in its place.
            world.Do("click Jarl", "tap Cell 5", "tap Cell 6", "tap Cell 4");
            Assert.Equal(2, Units(Tribe.Norsemen).Length);
            Assert.Equal(200, UnitPicker.Instance.CurentPoints);
            world.Do("click Random");
            // Random fills the board from the points left, so unit prices plus remaining points
            // still total 1000.
            Assert.Equal(1000, Units(Tribe.Norsemen).Sum(u => u.Stats.Price) + UnitPicker.Instance.CurentPoints);
            Assert.True(Units(Tribe.Norsemen).Length > 2);
            world.Do("click Clear");
            Assert.Empty(Units(Tribe.Norsemen));
            Assert.Equal(1000, UnitPicker.Instance.CurentPoints);
        }
    }

    [Fact]
    public void AUnitDearerThanThePointsLeftIsNotPlaced()
    {
        using (var world = new World())
        {
            world.ToBattle("Norsemen", "Savages");
            // Two 400-point Jarls leave 200 points, which the Berserker tap on Cell 3 cannot pay
            // for, so the count stays at two.
            world.Do("click Jarl", "tap Cell 1", "tap Cell 2", "click Berserker", "tap Cell 3");
            Assert.Equal(2, Units(Tribe.Norsemen).Length);
            Assert.Equal(200, UnitPicker.Instance.CurentPoints);
        }
    }

    [Fact]
    public void BattleWaitsForAUnitThenUnitsWalkAndHitEveryOneAndAHalfSeconds()
    {
        using (var world = new World())
        {
            world.ToBattle("Norsemen", "Savages");
            // With no unit placed, Go to battle changes nothing: the picker list stays empty and
            // the button is still shown.
            world.Do("click Go to battle");
            Assert.False(UnitPicker.Instance.ListOfUnits.Any());
            Assert.Contains("[Go to battle]", world.Do("show"));
            // Setting Crit to 0 on every prefab of both tribes makes each hit deal its plain
            // damage, so the HP checks below are exact.
            foreach (UnitData data in PlayerData.Instance.tribeData[Tribe.Norsemen].Concat(PlayerData.Instance.tribeData[Tribe.Savages]))
                data.ControllerPrefab.Stats.Parameters.Find(p => p.StatsParameter == Stat.Crit).Value = 0;
            world.Do("click Jarl", "tap Cell 4", "click Go to battle");
            UnitController jarl = Units(Tribe.Norsemen).Single(), spearman = Units(Tribe.Savages).Single();
            // The target is already set right after Go to battle, before any wait, and the cells
            // are gone.
            Assert.Equal(spearman, jarl.Target);
            Assert.Empty(Object.FindObjectsOfType<Cell>());
            world.Do("wait 1");
            // After 1 s the Jarl has walked within 1.5 of the enemy but has not hit yet.
            Assert.Equal(100, spearman.HP);
            Assert.True(Vector3.Distance(jarl.transform.position, spearman.transform.position) < 1.5f);
            world.Do("wait 1");
            // By 2 s each side has hit once: the Jarl for 40 (100 to 60), the enemy for 10 (400 to
            // 390).
            Assert.Equal(60, spearman.HP);
            Assert.Equal(390, jarl.HP);
            Assert.Equal(jarl, spearman.Target);
            world.Do("wait 1.5");
            // The Jarl's next hit lands 1.5 s after the first, taking 60 to 20.
            Assert.Equal(20, spearman.HP);
        }
    }

    [Fact]
    public void AUnitWithTwoEnemiesAtOneDistanceTargetsOneOfThem()
    {
        using (var world = new World())
        {
            world.ToBattle("Norsemen", "Savages");
            world.Do("click Axeman", "tap Cell 2", "tap Cell 4", "click Go to battle");
            // The check passes for either Norseman, so it does not depend on which one is chosen.
            Assert.Contains(Units(Tribe.Savages).Single().Target, Units(Tribe.Norsemen));
        }
    }

    [Fact]
    public void AnEnemyKilledByOneUnitIsNotHitAgainByAnother()
    {
        using (var world = new World())
        {
            world.ToBattle("Norsemen", "Savages");
            string battle = world.Do("click Jarl", "tap Cell 3", "tap Cell 5", "click Go to battle", "wait 20");
            // Win music printed once, and both Jarls left without a target, show the dead enemy
            // was not taken up again after the battle ended.
            Assert.Single(battle.Split('\n'), line => line == "Music plays Win");
            Assert.All(Units(Tribe.Norsemen), jarl => Assert.Null(jarl.Target));
        }
    }

    [Fact]
    public void ACritTakesHalfTheTargetsHealth()
    {
        using (var world = new World())
        {
            world.ToBattle("Norsemen", "Savages");
            // Index 3 of the Norsemen is the Jarl prefab, and Crit 1 makes its hit a crit: a plain
            // hit leaves 60 of 100, a crit leaves 50, half of 100.
            PlayerData.Instance.tribeData[Tribe.Norsemen][3].ControllerPrefab.Stats.Parameters.Find(p => p.StatsParameter == Stat.Crit).Value = 1;
            world.Do("click Jarl", "tap Cell 4", "click Go to battle", "wait 2");
            Assert.Equal(50, Units(Tribe.Savages).Single().HP);
        }
    }

    [Fact]
    public void AWinPaysOpensTheNextMissionAndNextLevelLoadsIt()
    {
        using (var world = new World())
        {
            world.ToBattle("Norsemen", "Savages");
            string won = world.Do("click Jarl", "tap Cell 4", "click Go to battle", "wait 20", "show");
            // The win pays 210, so gold goes from the new player's 100 to 310. It also raises
            // highestLevel from 1 to 2 and shows an interstitial, but no rating prompt.
            Assert.Contains("You win  210", won);
            Assert.Contains("Interstitial ad shown", won);
            Assert.DoesNotContain("Rate us prompt", won);
            Assert.Equal(310, PlayerData.Instance.Gold);
            Assert.Equal(2, PlayerData.Instance.highestLevel);
            world.Do("click Next level", "wait 0.2");
            Assert.Equal(2, PlayerData.Instance.missionLevel);
            // Next level loads mission 2, whose army has two Savages.
            Assert.Equal(2, Units(Tribe.Savages).Length);
        }
    }

    [Fact]
    public void NextLevelAfterTheLastMissionPlaysItAgain()
    {
        using (var world = new World())
        {
            PlayerData.Instance.PlayerTribe = Tribe.Norsemen;
            PlayerData.Instance.highestLevel = 10;
            world.ToMissions("Norsemen", "Savages");
            UnitInfo jarl = PlayerData.Instance.tribeData[Tribe.Norsemen][3].ControllerPrefab.Stats;
            // Level stats of 200 for Health and Damage let two Jarls win mission 10 within the
            // wait; each 3.4 s wait covers the load and the camera opening.
            jarl.LevelStats[Stat.Health] = jarl.LevelStats[Stat.Damage] = 200;
            Assert.Contains("You Win", world.Do("click Mission 10", "wait 3.4", "click Jarl", "tap Cell 4", "tap Cell 5", "click Go to battle", "wait 60"));
            world.Do("click Next level", "wait 3.4");
            // Mission 10 is the last, so Next level reloads it, with its ten Savages, instead of
            // going on.
            Assert.Equal(10, PlayerData.Instance.missionLevel);
            Assert.Equal(10, Units(Tribe.Savages).Length);
        }
    }

    [Fact]
    public void AWinBelowTheHighestOpensNoMissionAndOddMissionsFromSevenAskForARating()
    {
        using (var world = new World())
        {
            PlayerData.Instance.PlayerTribe = Tribe.Norsemen;
            PlayerData.Instance.highestLevel = 9;
            world.ToMissions("Norsemen", "Savages");
            UnitInfo jarl = PlayerData.Instance.tribeData[Tribe.Norsemen][3].ControllerPrefab.Stats;
            jarl.LevelStats[Stat.Health] = jarl.LevelStats[Stat.Damage] = 200;
            string won = world.Do("click Mission 7", "wait 3.4", "click Jarl", "tap Cell 4", "tap Cell 5", "click Go to battle", "wait 40");
            Assert.Contains("You Win", won);
            Assert.Contains("Rate us prompt shown", won);
            // Winning mission 7, below highestLevel 9, leaves 9 unchanged and, unlike the mission
            // 1 win, shows the rating prompt.
            Assert.Equal(9, PlayerData.Instance.highestLevel);
        }
    }

    [Fact]
    public void ALossPaysItsRewardAndRestartMenuAndBackLoadTheirScenes()
    {
        using (var world = new World())
        {
            PlayerData.Instance.PlayerTribe = Tribe.Savages;
            PlayerData.Instance.highestLevel = 2;
            world.ToMissions("Savages", "Legion");
            string lost = world.Do("click Mission 2", "wait 3.4", "click Spearman", "tap Cell 4", "click Go to battle", "wait 40", "show");
            // One Spearman loses to mission 2's army within 40 s; the loss pays 90, so gold goes
            // from 100 to 190 while highestLevel stays at 2.
            Assert.Contains("You lose  90  [Restart]  [Menu]", lost);
            Assert.Equal(190, PlayerData.Instance.Gold);
            Assert.Equal(2, PlayerData.Instance.highestLevel);
            world.Do("click Restart", "wait 0.2");
            // Restart reloads mission 2 with its two Legion units, and Back then returns to the
            // Menu scene.
            Assert.Equal(2, Units(Tribe.Legion).Length);
            Assert.Contains("[Start]", world.Do("click Back", "wait 0.2", "show"));
            world.ToBattle("Savages", "Legion");
            world.Do("click Spearman", "tap Cell 4", "click Go to battle", "wait 40", "click Menu", "wait 0.2");
            // A second loss, on mission 1 reached through ToBattle, pays another 90 (190 to 280)
            // before Menu loads the Menu scene.
            Assert.Equal(280, PlayerData.Instance.Gold);
            Assert.NotNull(Object.FindObjectOfType<MenuManager>());
        }
    }

    [Fact]
    public void TheFreeCameraMovesWithinItsBoxTurnsWithinItsPitchAndZoomsWithinItsLimits()
    {
        using (var world = new World())
        {
            world.ToBattle("Norsemen", "Savages");
            world.Do("click Jarl", "tap Cell 4", "click Go to battle", "axis Horizontal 1", "wait 1");
            Transform target = GameObject.FindObjectOfType<CameraMove>().target;
            // The Horizontal axis is held from the start of the battle, yet the target has not
            // moved after 1 s; three seconds later the Joystick is shown and the target is at x
            // 10.
            Assert.Equal(0, target.position.x);
            Assert.Contains("Joystick", world.Do("wait 3", "show"));
            Assert.Equal(10, target.position.x, 3);
            world.Do("axis Horizontal -1", "axis Vertical -1", "wait 5");
            // Comparing through ToString, whose 0.## format rounds to two decimals, avoids exact
            // float equality on (-40, 0, -10).
            Assert.Equal(new Vector3(-40, 0, -10).ToString(), target.position.ToString());
            string turned = world.Do("axis Vertical 0", "press", "axis VerticalTouch 1", "wait 1", "show");
            // press starts a touch; pitching one way for 1 s reads 355, which the stub's
            // eulerAngles gives for -5 degrees because it wraps angles into 0 to 360.
            Assert.Contains("rotation (355, 0, 0)", turned);
            Assert.Contains("rotation (80, 0, 0)", world.Do("axis VerticalTouch -1", "wait 2", "release", "show"));
            Assert.Contains("size 10", world.Do("pinch 100", "show"));
            // From size 10, a pinch of -50 gives 35, and -500 below stops at 50 instead of rising
            // further.
            Assert.Contains("size 35", world.Do("pinch -50", "show"));
            Assert.Contains("size 50", world.Do("pinch -500", "show"));
        }
    }

    [Fact]
    public void SoundsPlayForTapsHitsOneDeathAtATimeAndTheEnd()
    {
        using (var world = new World())
        {
            // ToBattle's own clicks already print the Tap sound.
            Assert.Contains("Sound plays Tap", world.ToBattle("Norsemen", "Savages"));
            string battle = world.Do("click Jarl", "tap Cell 4", "click Go to battle", "wait 20");
            Assert.Contains("Hit sound plays Hit", battle);
            Assert.Contains("Death sound plays Death", battle);
            // The music stops and the Win track starts on the very next printed line.
            Assert.Contains("Music stops\nMusic plays Win", battle);
            world.Do("wait 2");
            SoundController.Instance.PlayOnDeathUnit(null);
            SoundController.Instance.PlayOnDeathUnit(null);
            // The two deaths reported back to back print one death sound; Do with no commands
            // returns just what those calls printed.
            Assert.Single(world.Do().Split('\n'), line => line.StartsWith("Death sound plays"));
        }
    }

    [Fact]
    public void DesignerToolsRunFromTheirMenuItems()
    {
        using (var world = new World())
        {
            world.ToBattle("Savages", "Norsemen");
            string saved = world.Do("click Chief", "tap Cell 9", "menu Player Grid AddLevel");
            // AddLevel prints the level it saved from the board: level 11, with 4 in cell 9 where
            // the Chief stands.
            Assert.Contains("AborigensLevelData level 11: cell 9=4", saved);
            Assert.Contains("BarbariansLevelData level 1: cell 3=9", world.Do("menu BarbariansLevelData ConvertToRamans"));
            LevelData romans = world.Player.Assets.Levels[(int)Tribe.Legion];
            // The copy taken first lets the test check that ShuffleLevels keeps the same set of
            // levels but changes their order.
            var before = romans.levels.ToList();
            world.Do("menu RomansLevelData ShuffleLevels");
            Assert.True(before.ToHashSet().SetEquals(romans.levels));
            Assert.NotEqual(before, romans.levels);
            // An IDType of 40 on the first unit of the first tribe must be renumbered by InitID,
            // which then lists Spearman 1 and Hunter 2.
            PlayerData.Instance.tribeData.Tribes[0].Units[0].IDType = 40;
            Assert.Contains("Savages: Spearman 1, Hunter 2", world.Do("menu TribeData InitID"));
            Assert.Contains("[Health]:=0", world.Do("menu Chief Print Levele Stats"));
            world.Do("menu PlayerData Add Gold");
            // Add Gold adds 100 to the new player's 100.
            Assert.Equal(200, PlayerData.Instance.Gold);
            world.Do("menu PlayerData Clear");
            Assert.False(System.IO.File.Exists(world.SaveFile));
        }
    }

    [Fact]
    public void TheBenchmarkSpawnsYellowLabelsOnBothPaths()
    {
        using (var world = new World("Benchmark", "0", "3"))
        {
            // Arguments 0 and 3 give three yellow size-96 labels; below, 1 and 2 give two that
            // also carry the placeholder font.
            Assert.Equal(3, world.Do("show").Split('\n').Count(line => line == "\"@\" size 96 #FFFF00FF"));
        }
        using (var world = new World("Benchmark", "1", "2"))
        {
            Assert.Equal(2, world.Do("show").Split('\n').Count(line => line == "\"@\" size 96 #FFFF00FF font Placeholder Font"));
        }
    }
}

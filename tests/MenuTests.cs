/*
 * Drives the Menu scene through World commands and checks both the printed screen and the
 * PlayerData values its buttons change. Buttons print in square brackets, with a sprite name in
 * angle brackets and a note when they cannot be pressed. Assertions match that text exactly,
 * double spaces between columns included. Each test opens a World on a new save folder; the save
 * test alone opens a second World on the first folder to read progress back.
 */
using System.IO;
using Xunit;

/// <summary>
/// Jobs 1-9 and 17: the Menu scene driven as a user drives the player.
/// </summary>
public class MenuTests
{
    [Fact]
    public void StartScreenHidesTheTopBarAndLeadsToTheTribeChoice()
    {
        using (var world = new World())
        {
            // A new player lands on the start screen, where the top bar and its Free games button
            // are hidden.
            string start = world.Do("show");
            Assert.Contains("[Start]", start);
            Assert.DoesNotContain("[Free games]", start);
            string tribes = world.Do("click Start", "show");
            Assert.Contains("CHOOSE YOUR TRIBE", tribes);
            Assert.Contains("[<Norsemen> Norsemen]  [<Savages> Savages]  [<Legion> Legion]", tribes);
            Assert.DoesNotContain("[Start]", tribes);
        }
    }

    [Fact]
    public void EachTribeButtonSetsTheTribeAndTheMyTribeSprite()
    {
        using (var world = new World())
        {
            world.Do("click Start");
            foreach (Tribe tribe in new[] { Tribe.Norsemen, Tribe.Savages, Tribe.Legion })
            {
                // Back after each choice returns to the tribe list so the next tribe button can be
                // clicked; the My Tribe sprite is named for the chosen tribe.
                string menu = world.Do("click " + tribe, "show", "click Back");
                Assert.Equal(tribe, PlayerData.Instance.PlayerTribe);
                Assert.Contains("[<" + tribe + "> My Tribe]", menu);
            }
        }
    }

    [Fact]
    public void ChooseMenuOpensTheEnemyChoiceAndTheUpgrades()
    {
        using (var world = new World())
        {
            world.Do("click Start", "click Savages");
            Assert.Contains("Choose Enemy", world.Do("click Battlefield", "show"));
            Assert.Contains("[Buy]", world.Do("click Back", "click My Tribe", "show"));
        }
    }

    [Fact]
    public void EnemyChoiceOffersTheOtherTwoTribesAndSetsTheEnemy()
    {
        using (var world = new World())
        {
            string enemies = world.Do("click Start", "click Norsemen", "click Battlefield", "show");
            // Having chosen Norsemen, the enemy list offers only the other two tribes.
            Assert.Contains("[<Savages> Savages]  [<Legion> Legion]", enemies);
            Assert.Contains("[<Logo 1> Mission 1]", world.Do("click Legion", "show"));
            Assert.Equal(Tribe.Legion, PlayerData.Instance.OpponentTribe);
        }
    }

    [Fact]
    public void MissionsAboveTheHighestAreLockedAndAnOpenOneLoadsTheGame()
    {
        using (var world = new World())
        {
            string missions = world.ToMissions("Savages", "Legion");
            missions = world.Do("show");
            // A new player's highestLevel is 1, so Mission 2 through Mission 10 are locked and
            // print as buttons that cannot be pressed.
            Assert.Contains("[<Logo 2> Mission 2 locked] (cannot be pressed)", missions);
            Assert.Contains("[<Logo 1> Mission 10 locked] (cannot be pressed)", missions);
            Assert.Contains("Mission 2 cannot be pressed", world.Do("click Mission 2"));
            PlayerData.Instance.highestLevel = 3;
            // Raising highestLevel to 3 and reopening the list through Back and Legion unlocks
            // Mission 3 but leaves Mission 4 locked.
            missions = world.Do("click Back", "click Legion", "show");
            Assert.Contains("[<Logo 3> Mission 3]", missions);
            Assert.Contains("Mission 4 locked", missions);
            // 0.2 s is enough for the Game scene to load, after which its GameManager exists and
            // missionLevel holds the mission clicked.
            world.Do("click Mission 3", "wait 0.2");
            Assert.Equal(3, PlayerData.Instance.missionLevel);
            Assert.NotNull(GameManager.Instance);
        }
    }

    [Fact]
    public void TopBarBackWalksTheChainAndMenuGoesToTheTribes()
    {
        using (var world = new World())
        {
            world.ToMissions("Savages", "Legion");
            // Each Back climbs one screen: missions, enemy choice, the Battlefield menu, then the
            // tribe list.
            Assert.Contains("Choose Enemy", world.Do("click Back", "show"));
            Assert.Contains("[Battlefield]", world.Do("click Back", "show"));
            Assert.Contains("CHOOSE YOUR TRIBE", world.Do("click Back", "show"));
            string upgrades = world.Do("click Legion", "click My Tribe", "show");
            Assert.Contains("[Spin]", upgrades);
            Assert.Contains("[Earn 50]", upgrades);
            // The upgrades screen shows Spin and Earn 50 while the top bar still hides Free games.
            Assert.DoesNotContain("[Free games]", upgrades);
            Assert.Contains("[Battlefield]", world.Do("click Back", "show"));
            // Menu jumps straight to the tribe list instead of one step back.
            Assert.Contains("CHOOSE YOUR TRIBE", world.Do("click Menu", "show"));
        }
    }

    [Fact]
    public void BuyPaysRaisesTheStatAndIsRefusedWhenGoldIsShort()
    {
        using (var world = new World())
        {
            world.Do("click Start", "click Legion", "click My Tribe");
            // The Health row reads value 100, +10 per level, price 20.
            Assert.Contains("Health  100  +10  20  [Buy]", world.Do("show"));
            string bought = world.Do("click Buy", "click Buy", "click Buy", "show");
            // Prices rise by 5 a level: 20 + 25 + 30 = 75 leaves 25 of the 100 gold, and Health
            // reaches 130 at level 3.
            Assert.Equal(25, PlayerData.Instance.Gold);
            Assert.Equal(3, PlayerData.Instance.tribeData[Tribe.Legion][0].ControllerPrefab.Stats.LevelStats[Stat.Health]);
            // The next price, 35, exceeds the 25 gold left, so Buy is disabled.
            Assert.Contains("Health  130  +10  35  [Buy] (cannot be pressed)", bought);
            // A click on the disabled button only prints that it cannot be pressed and takes no
            // gold.
            Assert.Contains("Buy cannot be pressed", world.Do("click Buy"));
            Assert.Equal(25, PlayerData.Instance.Gold);
            // Upgrades follow the chosen tribe: the Savages screen lists Spearman and no
            // Legionary.
            string savages = world.Do("click Back", "click Back", "click Savages", "click My Tribe", "show");
            Assert.Contains("<Spearman>", savages);
            Assert.DoesNotContain("Legionary", savages);
        }
    }

    [Fact]
    public void GoldLabelFollowsGoldAndEarnAddsTheReward()
    {
        using (var world = new World())
        {
            world.Do("click Start", "click Savages", "click My Tribe");
            string earned = world.Do("click Earn", "show");
            Assert.Contains("Rewarded ad shown", earned);
            // Earn shows a rewarded ad and adds 50, taking gold from 100 to 150, which the gold
            // label prints on its own line.
            Assert.Equal(150, PlayerData.Instance.Gold);
            Assert.Contains("\n150\n", earned);
        }
    }

    [Fact]
    public void ANewPlayerStartsWithDefaultsAndProgressIsReadBackAfterQuit()
    {
        string path;
        using (var world = new World())
        {
            // The folder is kept so the second World can reopen it.
            path = world.DataPath;
            Assert.Equal(100, PlayerData.Instance.Gold);
            foreach (Tribe tribe in new[] { Tribe.Savages, Tribe.Norsemen, Tribe.Legion })
            {
                // highestLevel and unit stats are checked per tribe by switching PlayerTribe: each
                // starts at 1, and every stat at level 0.
                PlayerData.Instance.PlayerTribe = tribe;
                Assert.Equal(1, PlayerData.Instance.highestLevel);
                Assert.All(PlayerData.Instance.tribeData[tribe], unit => Assert.All(unit.ControllerPrefab.Stats.LevelStats.Values, level => Assert.Equal(0, level)));
            }
            // One Health buy for the Norsemen costs 20, leaving gold at 80.
            world.Do("click Start", "click Norsemen", "click My Tribe", "click Buy");
            PlayerData.Instance.highestLevel = 4;
            // Quit writes the save file that the second World reads back.
            UnityEngine.Engine.Quit();
            Assert.True(File.Exists(world.SaveFile));
        }
        // The same folder and no arguments start the player again from that save.
        using (var world = new World(path, new string[0]))
        {
            PlayerData.Instance.PlayerTribe = Tribe.Norsemen;
            Assert.Equal(80, PlayerData.Instance.Gold);
            Assert.Equal(4, PlayerData.Instance.highestLevel);
            Assert.Equal(1, PlayerData.Instance.tribeData[Tribe.Norsemen][0].ControllerPrefab.Stats.LevelStats[Stat.Health]);
        }
    }

    [Fact]
    public void FreeGamesOpensThePublisherOfTheBundleIdentifierAndRateUsTheAppsPage()
    {
        using (var world = new World())
        {
            // Rate us opens the app's store page, and Free games opens a store search for the
            // publisher.
            Assert.Contains("OpenURL market://details?id=com.evrotro.tribebattle", world.Do("click Rate us"));
            Assert.Contains("OpenURL market://search?q=pub:Northwind+Apps", world.Do("click Start", "click Free games"));
        }
    }
}

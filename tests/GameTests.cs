// One test a job, played through the example's set-up and input lines.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test starts from the menu with empty PlayerPrefs and with console output captured in log,
/// so logged messages can be asserted.
/// </summary>
public class GameTests
{
    readonly StringWriter log = new();

    public GameTests()
    {
        Game.Start();
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
    }

    /// <summary>
    /// Plays each line in turn and returns only the last line's report.
    /// </summary>
    static string Play(params string[] lines) => lines.Aggregate("", (_, line) => Game.Play(line));
    static T Find<T>() => Object.FindObjectOfType<T>();
    static T[] All<T>() => Object.FindObjectsOfType<T>();
    static Vector3 Player => Find<PlayerMovement>().transform.position;

    [Fact]
    public void Running()
    {
        Play("click StartGame", "10");
        Assert.Equal(510, Find<PlayerMovement>().forwardSpeed);
        Play("60");
        Assert.True(Find<PlayerMovement>().forwardSpeed == 550 && Player.z > 10);
    }

    [Fact]
    public void Steering()
    {
        Play("click StartGame", "10 d");
        Assert.True(Player.x > 0);
        // Escape goes back to the menu before the second run steers left.
        Play("escape", "click StartGame", "10 a");
        Assert.True(Player.x < 0);
    }

    [Fact]
    public void JumpingOnceUntilLanding()
    {
        // GetKeyDown is true only when the key was not held the frame before, so holding space for
        // ten more frames gives no second press.
        Play("click StartGame", "space", "10 space");
        Assert.True(Player.y > 0.5f && Find<Rigidbody>().velocity.y < 7);
        Play("100", "space");
        Assert.True(Player.y > 0.5f);
    }

    [Fact]
    public void FallingEndsTheGameAndRestarts()
    {
        // Steering right carries the player past the floor's edge at x 5, and it falls.
        Play("click StartGame", "40 d", "50");
        Assert.True(Find<GameManager>().gameEnded && Player.y < -1);
        Assert.Contains("player (0.0, 0.5, ", Play("150"));
    }

    [Fact]
    public void CrashingStopsThePlayerAndRestarts()
    {
        // Going straight for 200 frames meets the wall at z 60, which covers x -5 to 1.
        Play("click StartGame", "200");
        Assert.True(!Find<PlayerMovement>().enabled && !Find<Rigidbody>().useGravity && Find<GameManager>().gameEnded);
        Play("150");
        Assert.True(Find<PlayerMovement>().enabled);
    }

    [Fact]
    public void CoinsAddOneAndGo()
    {
        Play("click StartGame", "40");
        Assert.True(PlayerPrefs.GetInt("Coins") == 1 && All<CoinRotate>().Length == 11);
    }

    // Steers through the first row's gap at x = 3, where the laser pick-up lies.
    static void Route() => Play("click StartGame", "120", "12 d", "12 a");

    [Fact]
    public void LaserDestroysObstaclesUntilItsTimeRunsOut()
    {
        Route();
        // Obstacles come back in creation order, so index 1 is the wall at z 140.
        var (laser, row) = (Find<LaserPowerUp>(), All<Obstacle>()[1]);
        laser.ActivateLaser();
        Play("110");
        // Object's == reports a destroyed object as null.
        Assert.True(row == null);
        Play("60");
        Assert.True(laser.GetComponent<MeshRenderer>().enabled && laser.GetComponent<Collider>().enabled);
        Play("40");
        Assert.False(laser.GetComponent<MeshRenderer>().enabled || laser.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void FinishingLevel01()
    {
        Route();
        Assert.DoesNotContain("Level complete", Play("50"));
        Assert.Contains("LevelComplete Level complete", Play("250"));
        Assert.StartsWith("LevelInfinite", Play("click LoadNextLevel"));
    }

    [Fact]
    public void MenuAndEscape()
    {
        // Each pair is a menu method and the scene it loads.
        foreach (var scene in new[] { "StartGame Level01", "InfiniteMode LevelInfinite", "GoToShop Shop", "GoToLootCrates LootCrates", "GoToInventory Inventory", "GoToMenu Menu" })
        {
            Assert.StartsWith(scene.Split()[1], Play("click " + scene));
            Assert.Equal("Menu", Play("escape"));
        }
        var menu = Find<Menu>();
        Play("escape");
        // Escape on the menu itself must leave the same Menu object in place.
        Assert.True(menu != null);
    }

    [Fact]
    public void ShopSellsACrateForTenCoins()
    {
        PlayerPrefs.SetInt("Coins", 19);
        // The click only marks the scene pending, and the extra frame lets the new scene's
        // behaviours start before the report.
        Assert.Equal("Shop | Coins 19 | Crates 0 | BuyCrate on", Play("click GoToShop", "1"));
        // Ten coins buy one crate; the second click finds 9 coins and the button off.
        Assert.Equal("Shop | Coins 9 | Crates 1 | BuyCrate off", Play("click BuyCrate", "click BuyCrate"));
    }

    [Fact]
    public void LootCratesYieldAnItemByRarity()
    {
        PlayerPrefs.SetInt("Crates", 1);
        Play("click GoToLootCrates");
        var (items, first) = (Find<LootTable>().lootTable, Inventory.instance);
        // Only the second item keeps a nonzero rarity, so the one crate must yield it, and the
        // second click has no crate left.
        items.ForEach(item => item.rarity = item == items[1] ? 1 : 0);
        Assert.EndsWith("Crates 0", Play("click CalculateLoot", "click CalculateLoot"));
        Assert.Equal([items[1]], first.inventory);
        // A second Inventory must log a warning and leave the first as the instance.
        new GameObject("Second").AddComponent<Inventory>();
        Assert.True(first == Inventory.instance && log.ToString().Contains("More than one instance"));
    }

    [Fact]
    public void ScoreAndHighScore()
    {
        Play("click StartGame", "100");
        // A count of 0 runs no frame, so this only reads the report.
        Assert.EndsWith($"Score {Player.z:0} | Highscore {Player.z:0}", Play("0"));
        Play("escape");
        // The new run starts at z 2, while the high score survives in PlayerPrefs.
        Assert.EndsWith($"Score 2 | Highscore {PlayerPrefs.GetFloat("Highscore"):0}", Play("click StartGame", "1"));
    }

    [Fact]
    public void ObstacleSpawningGoesOnAfterAnEmptyRoll()
    {
        Play("click InfiniteMode");
        var spawning = Find<Spawning>();
        (spawning.spawnTimeMin, spawning.spawnTimeMax) = (0.5f, 0.5f);
        // With every weight at 0 a roll spawns nothing, and 0.5 s is 25 frames. So once the weight
        // is raised, the next 30 frames hold one spawn only if the timer kept going.
        spawning.phasePowerUpWeight = spawning.laserPowerUpWeight = spawning.obstacleWeight = 0;
        Play("60");
        spawning.obstacleWeight = 1;
        Play("30");
        Assert.Single(All<Obstacle>());
    }

    [Fact]
    public void GroundSpawningByWeight()
    {
        Play("click InfiniteMode");
        var first = Find<GroundSpawner>();
        first.jumpWeight = first.bridgeWeight = 0;
        Play("1");
        var next = All<GroundSpawner>()[1];
        (next.jumpWeight, next.bridgeWeight) = (0, 1);
        next.ChooseSpawn();
        next.jumpWeight = 1;
        next.ChooseSpawn();
        var pieces = All<GroundSpawner>().Select(piece => (piece.transform.position.y, piece.transform.position.z, piece.GetComponent<Collider>().size.x));
        // The first live piece sits at z 110, as the set-up built it.
        Assert.Equal([(-0.5f, 110f, 10f), (-0.5f, 330, 10), (-0.5f, 550, 3), (-0.5f, 630, 10)], pieces);
        next.groundWeight = next.bridgeWeight = next.jumpWeight = -1;
        // Negative weights leave nothing to choose, which must be logged.
        next.ChooseSpawn();
        Assert.Contains("No ground spawned!", log.ToString());
    }

    [Fact]
    public void CleanUp()
    {
        Play("click StartGame");
        var obstacles = All<Obstacle>();
        // The cleaner is put on the first obstacle and the second is dropped below the floor, and
        // one frame must remove both.
        Find<Cleaner>().transform.position = obstacles[0].transform.position;
        obstacles[1].transform.position = new Vector3(2, -3, 140);
        Play("1");
        Assert.True(obstacles[0] == null && obstacles[1] == null);
    }

    [Fact]
    public void Followers()
    {
        Play("click StartGame", "20 d");
        Assert.Equal(Player + new Vector3(0, 2, -6), Find<FollowPlayer>().transform.position);
        Assert.Equal(Player + new Vector3(0, 0, 5), Find<LaserFollow>().transform.position);
        Assert.InRange(Find<CoinRotate>().transform.rotation.eulerAngles.y, 8, 20);
        Play("escape", "click InfiniteMode", "20");
        // The strip follows only the player's z.
        Assert.Equal(new Vector3(0, 0, Player.z), Find<GroundFollowPlayer>().transform.position);
    }
}

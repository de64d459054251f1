// The host: does the engine's part, sets each scene up from the game's classes and runs frames on typed lines.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
    /// <summary>
    /// Sets the game up, then plays each typed line and prints the state report it returns, until
    /// input ends.
    /// </summary>
    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Play(line));
    }

    /// <summary>
    /// The order of this list gives the build indices, so 0 is Menu. LoadScene only marks it
    /// pending, and the Frame call then clears the old objects and runs SetUp for it.
    /// </summary>
    public static void Start()
    {
        Engine.scenes = ["Menu", "Level01", "LevelInfinite", "Shop", "LootCrates", "Inventory"];
        Engine.setUp = SetUp;
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>
    /// A line is either "click Name" or an optional frame count followed by held keys. "click Name"
    /// calls a public method Name with no arguments on every behaviour of an active object that has
    /// one, then runs one frame. "10 d" runs ten frames holding d, and "escape" runs one frame
    /// holding escape.
    /// </summary>
    public static string Play(string line)
    {
        var words = line.Split();
        if (words[0] == "click")
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>()) behaviour.GetType().GetMethod(words[1])?.Invoke(behaviour, null);
        // Numbers never become keys, and a click line holds no keys at all.
        var keys = words.Where(w => !int.TryParse(w, out _) && words[0] != "click").ToArray();
        // A first word that is not a number means one frame, and "0" runs none and only reports.
        for (int i = int.TryParse(words[0], out var frames) ? frames : 1; i > 0; i--) Engine.Frame(keys);
        var player = Object.FindObjectOfType<PlayerMovement>()?.transform.position;
        // The report joins the scene name, the player's position to one decimal when a player
        // exists, each Text as its object's name and text, and each Button as on or off. For
        // example: "Shop | Coins 19 | Crates 0 | BuyCrate on".
        return string.Join(" | ", new[] { SceneManager.GetActiveScene().name }
            .Concat(player is Vector3 p ? [$"player ({p.x:0.0}, {p.y:0.0}, {p.z:0.0})"] : [])
            .Concat(Object.FindObjectsOfType<Text>().Select(t => $"{t.gameObject.name} {t.text}"))
            .Concat(Object.FindObjectsOfType<Button>().Select(b => $"{b.gameObject.name} {(b.interactable ? "on" : "off")}")));
    }

    /// <summary>
    /// Runs after the previous scene's objects have been removed, so every scene is built from
    /// nothing, and each one gets a Menu component.
    /// </summary>
    static void SetUp(string scene)
    {
        Add<Menu>("Menu");
        // Add<Text> makes a second object under the same name, so the report lists its text after
        // "Coins".
        if (scene is "Shop" or "Inventory") Add<Coins>("Coins").coinsText = Add<Text>("Coins");
        if (scene is "Shop" or "LootCrates") Add<Crates>("Crates").cratesText = Add<Text>("Crates");
        if (scene == "Shop") Add<DisableCrates>("BuyCrate").buyLootCrate = Add<Button>("BuyCrate");
        if (scene is "LootCrates" or "Inventory") Add<Inventory>("Inventory");
        if (scene == "LootCrates")
            Add<LootTable>("LootTable").lootTable.AddRange([new() { name = "Sword", rarity = 6 }, new() { name = "Shield", rarity = 3 }, new() { name = "Crown", rarity = 1 }]);
        // Only scene names starting with Level go on to build a player and a course.
        if (!scene.StartsWith("Level")) return;

        var player = Box("Player", new(0, 0.5f, 2));
        var movement = player.AddComponent<PlayerMovement>();
        (movement.rigidBody, movement.forwardSpeed, movement.maxSpeed, movement.sideSpeed, movement.jumpPower) = (player.GetComponent<Rigidbody>(), 500, 550, 50, 400);
        // The beam starts 5 ahead of the player's z of 2, the same offset LaserFollow is given
        // below, and is 8 long.
        var beam = Box("Untagged", new(0, 0.5f, 7), new(1, 1, 8), true);
        // Chained assignment: the renderer is switched off, and that same false then disables the
        // beam's collider.
        beam.GetComponent<Collider>().enabled = beam.AddComponent<MeshRenderer>().enabled = false;
        var collision = player.AddComponent<PlayerCollision>();
        (collision.movement, collision.laser) = (movement, beam.AddComponent<LaserPowerUp>());
        collision.laser.laserTime = 3;
        var follow = beam.AddComponent<LaserFollow>();
        (follow.Player, follow.zOffSet) = (player.transform, 5);
        var complete = Add<LevelComplete>("LevelComplete").gameObject;
        complete.AddComponent<Text>().text = "Level complete";
        // The completion text is built hidden.
        complete.SetActive(false);
        var manager = Add<GameManager>("GameManager");
        manager.completeLevelUI = complete;
        Follow(new GameObject("Camera"), player, new(0, 2, -6));
        var score = Add<Score>("Score");
        (score.player, score.scoreText) = (player.transform, Add<Text>("Score"));
        var best = Add<Highscore>("Highscore");
        (best.player, best.highscoreText) = (player.transform, Add<Text>("Highscore"));
        // Level01 is a fixed course: a floor 10 wide from z 0 to 350, a wall at z 60 covering x -5
        // to 1 and one at z 140 covering x -1 to 5. It also places twelve coins every 2.5 from z 5
        // to 32.5, a laser pick-up in the first gap, the end trigger at z 300 and a cleaner behind
        // the start.
        if (scene == "Level01")
        {
            Box("Environment", new(0, -0.5f, 175), new(10, 1, 350));
            Box("Obstacle", new(-2, 1, 60), new(6, 2, 1)).AddComponent<Obstacle>();
            Box("Obstacle", new(2, 1, 140), new(6, 2, 1)).AddComponent<Obstacle>();
            for (int i = 0; i < 12; i++)
            {
                var coin = Box("Coin", new(0, 0.5f, 5 + 2.5f * i), trigger: true);
                coin.AddComponent<CoinRotate>().coin = coin;
            }
            Box("LaserPowerUp", new(3, 0.5f, 80), trigger: true);
            Box("Untagged", new(0, 1, 300), new(10, 4, 1), true).AddComponent<EndTrigger>().gameManager = manager;
            Box("Untagged", new(0, 1, -10), new(20, 10, 2), true).AddComponent<Cleaner>();
            return;
        }
        // Ground and bridge prefabs, then the first piece; a spawner sits 25 above its piece, as GroundSpawner expects.
        var pieces = new[] { 10, 3, 10 }.Select((width, i) => Box("Environment", new(0, -0.5f, i / 2 * 110), new(width, 1, 220))).ToArray();
        // Integer division i / 2 puts both prefabs (widths 10 and 3) at z 0 and the first live
        // ground at z 110, so that piece spans z 0 to 220.
        foreach (var piece in pieces)
        {
            // Each piece gets a second collider, a trigger 2 taller than its solid one.
            var trigger = piece.AddComponent<Collider>();
            (trigger.size, trigger.isTrigger) = (piece.GetComponent<Collider>().size + new Vector3(0, 2, 0), true);
            // Every spawner refers to the two prefabs and owns a child Spawner object parented to
            // its piece.
            var spawner = piece.AddComponent<GroundSpawner>();
            (spawner.ground, spawner.bridge, spawner.spawner) = (pieces[0], pieces[1], new GameObject("Spawner").transform);
            (spawner.spawner.parent, spawner.spawner.position) = (piece.transform, piece.transform.position + new Vector3(0, 25, 0));
            (spawner.jumpWeight, spawner.bridgeWeight, spawner.groundWeight) = (0.1f, 0.3f, 1);
        }
        // The spawn point is held 80 ahead of the player.
        var spawning = Follow(new GameObject("SpawnPoint"), player, new(0, 0, 80)).AddComponent<Spawning>();
        (spawning.spawner, spawning.spawnTimeMin, spawning.spawnTimeMax) = (spawning.transform, 1, 3);
        (spawning.obstacle, spawning.obstacleWeight) = (Box("Obstacle", new(), new(2, 2, 1)).AddComponent<Obstacle>().gameObject, 0.8f);
        (spawning.phasePowerUp, spawning.phasePowerUpWeight) = (Box("PhasePowerUp", new(), trigger: true), 0.05f);
        (spawning.laserPowerUp, spawning.laserPowerUpWeight) = (Box("LaserPowerUp", new(), trigger: true), 0.15f);
        // Inactive prefabs are skipped by FindObjectsOfType, so they neither run nor collide, yet
        // Instantiate can still copy them.
        foreach (var prefab in new[] { pieces[0], pieces[1], spawning.obstacle, spawning.phasePowerUp, spawning.laserPowerUp }) prefab.SetActive(false);
        // A cleaner box 30 by 30 trails 20 behind the player.
        Follow(Box("Untagged", new(), new(30, 30, 2), true), player, new(0, 0, -20)).AddComponent<Cleaner>();
        Add<GroundFollowPlayer>("Strip").Player = player.transform;
    }

    /// <summary>
    /// The one string serves as both name and tag, a null size keeps the collider's default unit
    /// cube, and only Player and Obstacle boxes get a Rigidbody.
    /// </summary>
    static GameObject Box(string tag, Vector3 position, Vector3? size = null, bool trigger = false)
    {
        var box = new GameObject(tag) { tag = tag };
        box.transform.position = position;
        var collider = box.AddComponent<Collider>();
        (collider.size, collider.isTrigger) = (size ?? collider.size, trigger);
        if (tag is "Player" or "Obstacle") box.AddComponent<Rigidbody>();
        return box;
    }

    static GameObject Follow(GameObject follower, GameObject player, Vector3 offset)
    {
        var follow = follower.AddComponent<FollowPlayer>();
        (follow.Player, follow.offset) = (player.transform, offset);
        return follower;
    }

    /// <summary>
    /// Each call makes a new GameObject.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
}

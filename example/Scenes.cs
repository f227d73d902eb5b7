// Unity's part for the game: the menu scene (0) and the game scene (1), built in code from the scripts and plain data,
// and the frames that the host runs with the camera kept over the player.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Registers both builders on every call and resets timeScale to 1. LoadScene only records the
    /// index; the Engine.Frame call then clears every object at the end of that frame and runs the
    /// builder. The new scene therefore exists, but its scripts have not started until the next
    /// frame.
    /// </summary>
    public static void Load(int scene)
    {
        SceneManager.scenes = new List<Action> { BuildMenu, BuildGame };
        Time.timeScale = 1;
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Play(float seconds)
    {
        // The frame count is seconds over the 0.02 step, rounded: 1.5 seconds gives 75 frames.
        // Zero or negative seconds play nothing, and a quit stops the loop early.
        for (int i = 0; i < Math.Round(seconds / Engine.FixedStep) && !Application.quitRequested; i++)
        {
            // Player and camera are looked up anew each frame, because a scene load during the
            // wait destroys the old ones. Find only sees active objects.
            GameObject player = GameObject.Find("Player");
            GameObject camera = GameObject.FindWithTag("MainCamera");
            if (player != null && camera != null)
            {
                // The camera takes the player's position from before this frame runs, at z -10.
                camera.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, -10);
            }
            Engine.Frame();
        }
    }

    static void BuildMenu()
    {
        new GameObject("Menu").AddComponent<Menu_Script>();
    }

    static void BuildGame()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        Player_Script health = player.AddComponent<Player_Script>();
        health.health = 100;
        // The 0.6 collider starts disabled. Only enabled colliders take part in overlap tests, so
        // the 0.4 one alone touches things until a script enables the other.
        health.Playercollider = Collider(player, 0.6f);
        health.Playercollider.enabled = false;
        health.Playercollider2 = Collider(player, 0.4f);
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.Speed = 5;
        // Gravity scale 0 keeps the physics step from pulling the player down; it moves only by
        // its velocity.
        movement.rb = Body(player, 0);
        player.AddComponent<Animator>();
        // Play finds this camera by its MainCamera tag.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

        // These object names are the ones Show in Program.cs looks up, so renaming them breaks the
        // show command.
        Health_Script healthBar = new GameObject("HealthBar").AddComponent<Health_Script>();
        healthBar.slider = healthBar.gameObject.AddComponent<Slider>();
        UI_Items items = new GameObject("ItemList").AddComponent<UI_Items>();
        items.Items_text = Text(items.gameObject, "");
        UI_Jetpack jetpack = new GameObject("Jetpack").AddComponent<UI_Jetpack>();
        jetpack.Status = Text(jetpack.gameObject, "");

        // The chest is a prefab kept out of the scene. Every enemy below receives this same object
        // as its Chest.
        GameObject chest = Engine.Prefab("Chest");
        chest.AddComponent<Chest_Open>();
        Collider(chest, 0.5f);
        Tool_Spawner_script tools = new GameObject("Tool_spawner").AddComponent<Tool_Spawner_script>();
        tools.Tools = Tools();
        // Only the first tool, the dagger, starts owned. Only its spawner is cloned into the
        // scene, at the origin, as DaggerSpawner(Clone); the other spawners stay prefabs.
        tools.Tools[0].Have = true;
        UnityEngine.Object.Instantiate(tools.Tools[0].Tool, Vector3.zero, Quaternion.identity);
        GameObject buttons = new GameObject("Buttons");
        UI_Chest chestMenu = new GameObject("Open_Chest").AddComponent<UI_Chest>();
        // pick and show test whether this Buttons object is active. The three choice labels sit on
        // it.
        chestMenu.buttoms = buttons;
        chestMenu.ItemOne = Text(buttons, "");
        chestMenu.ItemTwo = Text(buttons, "");
        chestMenu.ItemThree = Text(buttons, "");

        GameObject greenBall = Ball("Green Ball");
        Green_Ball_Script green = greenBall.AddComponent<Green_Ball_Script>();
        green.rb = greenBall.GetComponent<Rigidbody2D>();
        green.Speed = 5;
        green.Damage = 1;
        GameObject spikyBall = Ball("Spiky Ball");
        Spiky_Ball spiky = spikyBall.AddComponent<Spiky_Ball>();
        spiky.Ball = spikyBall.GetComponent<Rigidbody2D>();
        spiky.Damage = 2;
        spiky.Move = 6;
        GameObject redBall = Ball("Red Ball");
        Red_Ball_Script red = redBall.AddComponent<Red_Ball_Script>();
        // orbitDistance is read right after the component is created, so the offset uses whatever
        // value Red_Ball_Script holds at that point.
        red.relativeDistance = new Vector3(red.orbitDistance, 0, 0);
        red.Damage = 2;
        red.Speed = 8;

        // The numbers after the name are health, damage, speed and collider radius, so the slime
        // has 10 health, 0.5 damage and speed 1.5.
        GameObject slime = Enemy("Slime", 10, 0.5f, 1.5f, 0.5f, chest);
        GameObject greenSlime = Enemy("Green Slime", 20, 1, 1.5f, 0.5f, chest);
        Green_Ball_Spawner spitter = greenSlime.AddComponent<Green_Ball_Spawner>();
        spitter.Ball = greenBall;
        spitter.MinRNG = 2;
        spitter.MaxRNG = 5;
        GameObject bigGreenSlime = Enemy("Big Green Slime", 100, 2, 1.5f, 1.5f, chest);
        Big_Green_Slime_Script bigGreen = bigGreenSlime.AddComponent<Big_Green_Slime_Script>();
        bigGreen.ball = greenBall;
        GameObject bigSpikySlime = Enemy("Big Spiky Slime", 150, 2, 1.5f, 1.5f, chest);
        bigSpikySlime.AddComponent<Big_Spiky_Slime>().ball = spikyBall;
        GameObject redSlime = Enemy("Red Slime", 200, 3, 1.5f, 1.5f, chest);
        redSlime.AddComponent<Red_Ball_Spawner>().ball = redBall;
        GameObject troll = Enemy("Troll", 300, 3, 1.5f, 1.5f, chest);
        Troll_script horde = troll.AddComponent<Troll_script>();
        // The troll's Ball is the slime prefab, not a projectile.
        horde.Ball = slime;
        horde.Wait = 30;

        GameObject feather = Ball("Feather");
        // This is the only prefab here with gravity. With scale 1, its downward speed grows by
        // 9.81 × 0.02 ≈ 0.196 each frame.
        feather.GetComponent<Rigidbody2D>().gravityScale = 1;
        Feather feathers = feather.AddComponent<Feather>();
        feathers.Damage = 5;
        // perent points at the prefab itself. Instantiate remaps fields that point at the
        // original, so each clone's perent is that clone; body below is remapped the same way.
        feathers.perent = feather;
        GameObject god = Enemy("God", 10000, 10, 1, 1.5f, chest);
        God_Manager manager = god.AddComponent<God_Manager>();
        manager.body = god;
        // GetComponent returns the first Animator, which is the one Enemy added.
        manager.animator = god.GetComponent<Animator>();
        // The swords are separate prefabs. These references are not remapped on Instantiate, so
        // every God clone holds the same two sword objects.
        manager.Sword_Attack = Sword("Holy Sword", 10, 4);
        manager.Sword_Attack_2 = Sword("Holy Sword 2", 20, 6);
        god.AddComponent<Flying_Attack>().Feather = feather;

        foreach (GameObject boss in new[] { bigGreenSlime, bigSpikySlime, redSlime, troll, god })
        {
            // Boss is set on the prefab, so every clone of these five carries it.
            boss.GetComponent<Enemy>().Boss = true;
        }
        EnemySpawner spawner = new GameObject("Spawner").AddComponent<EnemySpawner>();
        spawner.Enemies = new List<GameObject> { slime, greenSlime, Enemy("Bat", 20, 2, 2.5f, 0.4f, chest), Enemy("Skeleton", 40, 3, 2, 0.5f, chest), Enemy("Ghost", 60, 4, 2.5f, 0.5f, chest) };
        // There are six boss entries, with the troll twice, the same count as the difficulty list
        // built below.
        spawner.Bosses = new List<GameObject> { bigGreenSlime, bigSpikySlime, redSlime, troll, troll, god };
        spawner.difficulties = new List<Difficulty>();
        for (int wave = 1; wave <= 6; wave++)
        {
            // Wave 1 gives 20 enemies and loot chance 51, wave 5 gives 40 and 11, and wave 6 gives
            // 0 enemies and loot chance 1.
            spawner.difficulties.Add(new Difficulty { WaveEnemies = wave < 6 ? 15 + 5 * wave : 0, Lootchance = 61 - 10 * wave, BonusEnemies = 5 });
        }
        spawner.Wait = 30;

        UI_Text hud = new GameObject("HUD").AddComponent<UI_Text>();
        hud.Time = Text(hud.gameObject, "0:00");
        hud.Wave = Text(hud.gameObject, "");
    }

    /// <summary>
    /// Builds the seven tool prefabs with their spawners. The returned list keeps the order of
    /// names, pairing each name by position with the matching spawner's object, all at level 1.
    /// </summary>
    static List<Tools> Tools()
    {
        GameObject dagger = Ball("Dagger");
        DaggerScript daggerScript = dagger.AddComponent<DaggerScript>();
        daggerScript.rb = dagger.GetComponent<Rigidbody2D>();
        // Dagger damage is 10 at level 1 and 45 at level 8; speed and lifespan stay fixed.
        daggerScript.weaponStats = Levels(l => new WeaponStats { Damage = 5 + 5 * l, Speed = 15, LifeSpan = 2 });
        DaggerSpawner daggers = Engine.Prefab("DaggerSpawner").AddComponent<DaggerSpawner>();
        daggers.Dagger = dagger;
        // SpawnRate falls from 0.5 at level 1 to 0.15 at level 8. NumberOfSpawns uses integer
        // division, giving 1, 1, 2, 2, 3, 3, 4, 4.
        daggers.spawnerStats = Levels(l => new SpawnerStats { SpawnRate = 0.55f - 0.05f * l, NumberOfSpawns = (l + 1) / 2 });

        GameObject fireBall = Ball("Fire Ball");
        Fire_Ball_Script fire = fireBall.AddComponent<Fire_Ball_Script>();
        fire.Size = new Vector3(0.05f, 0.05f, 0);
        fire.weaponStats = Levels(l => new WeaponStats { Damage = 10 * l, Speed = 3 });
        Fire_Ball_Spawner fireBalls = Engine.Prefab("Fire_Ball_Spawner").AddComponent<Fire_Ball_Spawner>();
        fireBalls.Fire_Ball = fireBall;
        // SpawnRate goes from 5 at level 1 down to 1.5 at level 8.
        fireBalls.spawnerStats = Levels(l => new SpawnerStats { SpawnRate = 5.5f - 0.5f * l });

        GameObject drone = Ball("Drone");
        Drone_script droneScript = drone.AddComponent<Drone_script>();
        droneScript.rb = drone.GetComponent<Rigidbody2D>();
        droneScript.animator = drone.AddComponent<Animator>();
        droneScript.weaponStats = Levels(l => new WeaponStats { Damage = 5 * l, Speed = 1, DamageCooldown = 0.5f, LifeSpan = 8 });
        Drone_spawner drones = Engine.Prefab("Drone_spawner").AddComponent<Drone_spawner>();
        drones.Drone = drone;
        // SpawnRate goes from 6 at level 1 down to 2.5 at level 8.
        drones.spawnerStats = Levels(l => new SpawnerStats { SpawnRate = 6.5f - 0.5f * l });

        GameObject missile = Ball("Missile");
        Missiles missileScript = missile.AddComponent<Missiles>();
        missileScript.Speed = 8;
        missileScript.angleChangingSpeed = 100;
        missileScript.weaponStats = Levels(l => new WeaponStats { Damage = 10 * l });
        Missiles_spawner missiles = Engine.Prefab("Missiles_spawner").AddComponent<Missiles_spawner>();
        missiles.Missiles = missile;
        // The rate stays at 3 while the spawn count equals the level.
        missiles.spawnerStats = Levels(l => new SpawnerStats { SpawnRate = 3, NumberOfSpawns = l });

        GameObject poison = Engine.Prefab("Poison");
        Collider(poison, 1);
        poison.transform.localScale = new Vector3(3, 3, 1);
        poison.AddComponent<Poison_script>().weaponStats = Levels(l => new WeaponStats { Damage = 2 * l, Size = new Vector3(0.005f, 0.005f, 0) });
        Poison_Spawner poisons = Engine.Prefab("Poison_Spawner").AddComponent<Poison_Spawner>();
        poisons.Posion = poison;
        // SpawnRate goes from 4 at level 1 down to 0.5 at level 8.
        poisons.spawnerStats = Levels(l => new SpawnerStats { SpawnRate = 4.5f - 0.5f * l });

        Boots_Script boots = Engine.Prefab("Boots").AddComponent<Boots_Script>();
        boots.toolStats = Levels(l => new ToolStats { MoveSpeed = 0.5f * l });
        Jetpack_Script jetpack = Engine.Prefab("Jetpack_Tool").AddComponent<Jetpack_Script>();
        // Fly time runs from 2.5 at level 1 to 6 at level 8, and cooldown from 10 down to 3.
        jetpack.toolStats = Levels(l => new ToolStats { FlyTime = 2 + 0.5f * l, Cooldown = 11 - l });

        string[] names = { "Dagger", "Fire Ball", "Drone", "Missiles", "Poison", "Boots", "Jetpack" };
        Component[] spawners = { daggers, fireBalls, drones, missiles, poisons, boots, jetpack };
        // Boots and jetpack have no separate projectile, so their own prefab object is the Tool.
        return names.Select((name, i) => new Tools { Name = name, Level = 1, Tool = spawners[i].gameObject }).ToList();
    }

    /// <summary>
    /// Eight entries for levels 1 to 8. Index 0 holds level 1, so a level is one more than its
    /// index.
    /// </summary>
    static List<T> Levels<T>(Func<int, T> level) => Enumerable.Range(1, 8).Select(level).ToList();

    /// <summary>
    /// Builds an enemy prefab tagged Enemy, with its stats, movement over a body without gravity,
    /// and a collider of the given radius.
    /// </summary>
    static GameObject Enemy(string name, float health, float damage, float speed, float radius, GameObject chest)
    {
        GameObject enemy = Engine.Prefab(name);
        enemy.tag = "Enemy";
        Enemy stats = enemy.AddComponent<Enemy>();
        stats.health = health;
        stats.Damage = damage;
        stats.Chest = chest;
        stats.animator = enemy.AddComponent<Animator>();
        EnemyMovement movement = enemy.AddComponent<EnemyMovement>();
        movement.Speed = speed;
        movement.rb = Body(enemy, 0);
        Collider(enemy, radius);
        return enemy;
    }

    /// <summary>
    /// A projectile prefab: a body without gravity and a 0.3 collider. Callers add the script and
    /// change gravity afterwards.
    /// </summary>
    static GameObject Ball(string name)
    {
        GameObject ball = Engine.Prefab(name);
        Body(ball, 0);
        Collider(ball, 0.3f);
        return ball;
    }

    /// <summary>
    /// reach becomes the sword's collider radius.
    /// </summary>
    static GameObject Sword(string name, float damage, float reach)
    {
        GameObject sword = Engine.Prefab(name);
        sword.AddComponent<Sword_Attack>();
        sword.AddComponent<Holy_Sword>().Damage = damage;
        Collider(sword, reach);
        return sword;
    }

    static Rigidbody2D Body(GameObject go, float gravityScale)
    {
        Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
        rb.gravityScale = gravityScale;
        return rb;
    }

    static CapsuleCollider2D Collider(GameObject go, float radius)
    {
        CapsuleCollider2D collider = go.AddComponent<CapsuleCollider2D>();
        collider.radius = radius;
        return collider;
    }

    static TextMeshProUGUI Text(GameObject go, string text)
    {
        TextMeshProUGUI label = go.AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }
}

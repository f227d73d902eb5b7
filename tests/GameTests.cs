/*
 * xUnit tests that load a scene by index, advance time with Scenes.Play, then find objects by name
 * and assert on their components. Game() loads the game scene and caches the spawner, tool spawner
 * and player; Field() builds on it by stopping the spawner and destroying every clone, and the
 * helpers below then place enemies or grant tools. Every test must call Game or Field before it
 * touches those fields. Input, Time.timeScale and Application.quitRequested are static and carry
 * over from one test to the next, so each test resets or restores the parts it relies on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes through the stand-in's frame loop.
public class GameTests
{
    /// <summary>
    /// These are null until Game or Field has run, and each call replaces them with the components
    /// of the newly loaded scene.
    /// </summary>
    EnemySpawner spawner;
    Tool_Spawner_script tools;
    Player_Script player;

    // The game scene as it starts.
    void Game()
    {
        // Keys left held by an earlier test would otherwise keep moving the player. The mouse goes
        // to a fixed start point, and the dagger test aims by offsetting from it.
        Input.held.Clear();
        Input.mousePosition = new Vector3(960, 540, 0);
        Scenes.Load(1);
        // After this single fixed step the first wave already exists: the wave test counts 20
        // slimes straight after Game().
        Scenes.Play(Engine.FixedStep);
        spawner = GameObject.Find("Spawner").GetComponent<EnemySpawner>();
        tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        player = GameObject.Find("Player").GetComponent<Player_Script>();
    }

    // The game scene with its waves stopped and the field cleared, so that a test places what it needs.
    void Field()
    {
        Game();
        // Disabling the spawner stops new waves. An empty prefix makes Clones match every
        // instantiated object, including the starting DaggerSpawner, and the extra step lets those
        // destroys take effect before a test places its own objects.
        spawner.gameObject.SetActive(false);
        Clones("").ForEach(Object.Destroy);
        Scenes.Play(Engine.FixedStep);
    }

    /// <summary>
    /// Only copies made by Instantiate end in "(Clone)", so objects placed in the scene are never
    /// counted. Some tests pass a prefix such as "Dagger(" to keep Dagger(Clone) apart from
    /// DaggerSpawner(Clone).
    /// </summary>
    static List<GameObject> Clones(string name) => Engine.objects.Where(o => o.name.StartsWith(name) && o.name.EndsWith("(Clone)")).ToList();

    static Enemy Spawn(GameObject prefab, float x, float y) => Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity).GetComponent<Enemy>();

    /// <summary>
    /// With EnemyMovement disabled the enemy keeps its spawn position, while its attacks and its
    /// damage handling still run.
    /// </summary>
    static Enemy Still(GameObject prefab, float x, float y)
    {
        Enemy enemy = Spawn(prefab, x, y);
        enemy.GetComponent<EnemyMovement>().enabled = false;
        return enemy;
    }

    // an enemy that stands still and lasts
    Enemy Target(float x, float y)
    {
        // Enemies[0] is the prefab whose clones are named Slime. At 1000 health the enemy survives
        // the test, and each hit reads off directly: one 10-damage hit leaves 990.
        Enemy enemy = Still(spawner.Enemies[0], x, y);
        enemy.health = 1000;
        return enemy;
    }

    // what picking a tool the player doesn't have does
    void Give(string name)
    {
        // Single throws if no tool has this name. Clearing Have before LevelUp makes the call take
        // the same path as choosing a new tool from a chest, which creates that tool's spawner.
        Tools tool = tools.Tools.Single(t => t.Name == name);
        tool.Have = false;
        tools.LevelUp(tool);
    }

    UI_Chest OpenChest()
    {
        // The chest appears on the player, and 0.04 s of play lets it open its UI before the
        // lookup.
        Object.Instantiate(spawner.Enemies[0].GetComponent<Enemy>().Chest, player.transform.position, Quaternion.identity);
        Scenes.Play(0.04f);
        return GameObject.Find("Open_Chest").GetComponent<UI_Chest>();
    }

    /// <summary>
    /// Both positions are cast to Vector2, so z is ignored.
    /// </summary>
    static float Distance(GameObject a, GameObject b) => ((Vector2)a.transform.position - (Vector2)b.transform.position).magnitude;

    [Fact]
    public void MenuPlayLoadsTheGameAndExitQuits()
    {
        Scenes.Load(0);
        Menu_Script menu = GameObject.Find("Menu").GetComponent<Menu_Script>();
        menu.PlayGame();
        Scenes.Play(0.04f);
        Assert.NotNull(GameObject.Find("Player"));
        Assert.Null(GameObject.Find("Menu"));
        menu.ExitGame();
        Assert.True(Application.quitRequested);
        Application.quitRequested = false;
    }

    [Fact]
    public void WasdMovesThePlayerAndRecordsTheWayItFaces()
    {
        // The player moves about 4.9 units a second. Diagonally that is about 4.9 × 0.707 ≈ 3.46
        // on each axis, and one second of A from there ends near 3.46 − 4.9 ≈ −1.44.
        Field();
        PlayerMovement movement = player.GetComponent<PlayerMovement>();
        Input.held.UnionWith(new[] { KeyCode.W, KeyCode.D });
        Scenes.Play(1);
        Assert.Equal(6, movement.Direction);
        Assert.InRange(player.transform.position.x, 3.3f, 3.6f);
        Assert.InRange(player.transform.position.y, 3.3f, 3.6f);
        Input.held.Clear();
        Input.held.Add(KeyCode.A);
        Scenes.Play(1);
        Assert.Equal(1, movement.Direction);
        Assert.InRange(player.transform.position.x, -1.45f, -1.3f);
    }

    [Fact]
    public void DamageLowersHealthUnlessFlyingAndDeathBringsTheMenuBack()
    {
        Field();
        // 100 − 10 leaves 90, and the health bar's slider shows the same value.
        player.TakeDamage(10);
        Assert.Equal(90, player.health);
        Assert.Equal(90, GameObject.Find("HealthBar").GetComponent<Health_Script>().slider.value);
        player.Flying = true;
        player.TakeDamage(10);
        Assert.Equal(90, player.health);
        player.Flying = false;
        // The last 90 brings health to 0, and one more step shows the menu again.
        player.TakeDamage(90);
        Scenes.Play(0.04f);
        Assert.NotNull(GameObject.Find("Menu"));
    }

    [Fact]
    public void HudShowsTheTimeAsMinutesAndSecondsAndTheWave()
    {
        Field();
        UI_Text hud = GameObject.Find("HUD").GetComponent<UI_Text>();
        // Seconds are padded to two digits (0:09), and at 60 seconds the display rolls over to
        // 1:00.
        Scenes.Play(5);
        Assert.Equal("0:05", hud.Time.text);
        Assert.Equal("Wave 1", hud.Wave.text);
        Scenes.Play(4);
        Assert.Equal("0:09", hud.Time.text);
        Scenes.Play(1);
        Assert.Equal("0:10", hud.Time.text);
        Scenes.Play(50);
        Assert.Equal("1:00", hud.Time.text);
        spawner.Wave = 3;
        Scenes.Play(Engine.FixedStep);
        Assert.Equal("Wave 3", hud.Wave.text);
    }

    [Fact]
    public void WavesSpawnAroundThePlayerWithMiniBossesAndTheNextWave()
    {
        // Game rather than Field, because the waves must run. Flying keeps the slimes from killing
        // the player, and removing the DaggerSpawner keeps daggers from thinning out the counts.
        Game();
        player.Flying = true;
        Clones("DaggerSpawner").ForEach(Object.Destroy);
        List<GameObject> slimes = Clones("Slime");
        Assert.Equal(20, slimes.Count);
        // Every slime of a wave spawns at least 19.5 units from the player, and all of them share
        // the spawner's difficulties list rather than holding copies.
        Assert.All(slimes, s => Assert.True(Distance(s, player.gameObject) >= 19.5f));
        Assert.All(slimes, s => Assert.Same(spawner.difficulties, s.GetComponent<Enemy>().difficulties));
        Scenes.Play(30);
        Assert.Equal(40, Clones("Slime").Count);
        Scenes.Play(30);
        Assert.Single(Clones("Big Green Slime"));
        Clones("Slime").ForEach(Object.Destroy);
        // With Wait set high, the next timed group is 20 plus the difficulty's BonusEnemies, and
        // the wave number stays at 1 until later.
        spawner.Wait = 1000;
        Scenes.Play(30);
        Assert.Equal(20 + spawner.difficulties[0].BonusEnemies, Clones("Slime").Count);
        Assert.Equal(1, spawner.Wave);
        Clones("Slime").ForEach(Object.Destroy);
        Scenes.Play(210);
        Assert.Equal(2, spawner.Wave);
        spawner.Wave = 6;
        Scenes.Play(65);
        Assert.Single(Clones("God"));
    }

    [Fact]
    public void EnemiesChaseHurtDieAndDropChests()
    {
        Field();
        Enemy slime = Spawn(spawner.Enemies[0], 2, 0);
        // With a Lootchance of int.MaxValue this slime drops no chest when it dies, while the
        // Lootchance of 2 used later in this test does drop one.
        slime.updateLoot(1, new List<Difficulty> { new Difficulty { Lootchance = int.MaxValue } });
        Scenes.Play(0.9f);
        // Contact damage is 0.5 per hit: 99.5 after 0.9 s, then 98.5 after 2.1 s.
        Assert.Equal(99.5f, player.health);
        Scenes.Play(1.2f);
        Assert.Equal(98.5f, player.health);
        // A dying enemy stops moving, loses its collider and plays its Dead animation at once. The
        // object itself is only gone after about a second.
        slime.TakeDamage(10);
        Assert.False(slime.GetComponent<EnemyMovement>().enabled);
        Assert.False(slime.GetComponent<Collider2D>().enabled);
        Assert.True(slime.animator.GetBool("Dead"));
        Assert.Empty(Clones("Chest"));
        Scenes.Play(1.1f);
        Assert.True(slime == null);
        Assert.Empty(Clones("Chest"));

        Enemy boss = Spawn(spawner.Bosses[0], 10, 0);
        // The boss prefab takes two 1000-damage hits here and drops exactly one chest.
        boss.TakeDamage(1000);
        boss.TakeDamage(1000);
        Assert.Single(Clones("Chest"));
        Enemy lucky = Spawn(spawner.Enemies[0], -10, 0);
        lucky.updateLoot(1, new List<Difficulty> { new Difficulty { Lootchance = 2 } });
        lucky.TakeDamage(10);
        Assert.Equal(2, Clones("Chest").Count);
    }

    [Fact]
    public void GreenSlimesShootBallsAtThePlayer()
    {
        Field();
        Green_Ball_Spawner spitter = Still(spawner.Enemies[1], 5, 0).GetComponent<Green_Ball_Spawner>();
        // Setting both bounds to 0.1 makes the random interval between shots fixed and short.
        spitter.MinRNG = spitter.MaxRNG = 0.1f;
        Scenes.Play(5);
        Assert.True(player.health < 100);
    }

    [Fact]
    public void BigGreenSlimeThrowsFourBallsEveryFiveSeconds()
    {
        Field();
        Still(spawner.Bosses[0], 20, 0);
        // The throw happens between 4.9 and 5.1 s. The boss sits at x = 20, right of the player at
        // the origin, so every ball moves toward negative x.
        Scenes.Play(4.9f);
        Assert.Empty(Clones("Green Ball"));
        Scenes.Play(0.2f);
        Assert.Equal(4, Clones("Green Ball").Count);
        Assert.All(Clones("Green Ball"), b => Assert.True(b.GetComponent<Rigidbody2D>().velocity.x < 0));
    }

    [Fact]
    public void BigSpikySlimeSendsFourSpikyBallsOutInFourDirections()
    {
        Field();
        Still(spawner.Bosses[1], 20, 0);
        Scenes.Play(5.1f);
        List<Vector2> velocities = Clones("Spiky Ball").Select(b => b.GetComponent<Rigidbody2D>().velocity).ToList();
        // Velocities are compared as strings in spawn order: right, left, up, down, each at speed
        // 6.
        Assert.Equal(new[] { "(6.0, 0.0)", "(-6.0, 0.0)", "(0.0, 6.0)", "(0.0, -6.0)" }, velocities.Select(v => v.ToString()));
    }

    [Fact]
    public void RedBallsCircleTheBossThenFlyAtThePlayer()
    {
        Field();
        GameObject boss = Still(spawner.Bosses[2], 15, 0).gameObject;
        // By 3.5 s the ball orbits the boss at a radius of about 2. By 11.5 s there are four
        // balls, all flying left faster than 7 toward the player. They are gone 3 s later, having
        // cost 8 health, and a new cycle starts within 5 s.
        Scenes.Play(3);
        GameObject ball = Clones("Red Ball").Single();
        Vector3 before = ball.transform.position;
        Scenes.Play(0.5f);
        Assert.InRange(Distance(ball, boss), 1.9f, 2.1f);
        Assert.True((ball.transform.position - before).magnitude > 1);
        Scenes.Play(8);
        Assert.Equal(4, Clones("Red Ball").Count);
        Assert.All(Clones("Red Ball"), b => Assert.True(b.GetComponent<Rigidbody2D>().velocity.x < -7));
        Scenes.Play(3);
        Assert.Empty(Clones("Red Ball"));
        Assert.Equal(92, player.health);
        Scenes.Play(5);
        Assert.NotEmpty(Clones("Red Ball"));
    }

    [Fact]
    public void TrollBringsHordesAroundThePlayerFromTenSeconds()
    {
        Field();
        Still(spawner.Bosses[3], 20, 0);
        // The horde comes between 9.9 and 10.1 s: 100 slimes, each at least 19.5 units from the
        // player.
        Scenes.Play(9.9f);
        Assert.Empty(Clones("Slime"));
        Scenes.Play(0.2f);
        Assert.Equal(100, Clones("Slime").Count);
        Assert.All(Clones("Slime"), s => Assert.True(Distance(s, player.gameObject) >= 19.5f));
    }

    [Fact]
    public void FinalBossComesAtWaveSixFliesSwordsAndDies()
    {
        Field();
        // The spawner runs again with Wave set to 6, so God appears at the fixed point (0, 8).
        // While the player is flying, Playercollider is on and Playercollider2 is off.
        player.Flying = true;
        spawner.gameObject.SetActive(true);
        spawner.Wave = 6;
        Scenes.Play(0.04f);
        GameObject god = Clones("God").Single();
        Assert.Equal("(0.0, 8.0)", ((Vector2)god.transform.position).ToString());
        Assert.True(player.Playercollider.enabled);
        Assert.False(player.Playercollider2.enabled);
        player.Flying = false;
        // A feather placed 3 units above the grounded player costs it 5 health within a second.
        Object.Instantiate(god.GetComponent<Flying_Attack>().Feather, player.transform.position + new Vector3(0, 3, 0), Quaternion.identity);
        Scenes.Play(1);
        Assert.Equal(95, player.health);
        player.Flying = true;
        Scenes.Play(3);
        Assert.NotEmpty(Clones("Feather"));
        Assert.Contains(Clones("Feather"), f => f.GetComponent<Rigidbody2D>().velocity.y < -1);

        Enemy body = god.GetComponent<Enemy>();
        HashSet<string> strong = new HashSet<string>();
        HashSet<string> weak = new HashSet<string>();
        for (int second = 0; second < 400; second++)
        {
            // Health is held at 10000 for the first 200 s and at 4000 after that. Only the lower
            // health ever brings Holy Sword 2, while at 10000 only Holy Sword appears.
            body.health = second < 200 ? 10000 : 4000;
            Scenes.Play(1);
            Clones("Holy Sword").ForEach(s => (second < 200 ? strong : weak).Add(s.name));
        }
        Assert.Equal(new[] { "Holy Sword(Clone)" }, strong);
        Assert.Contains("Holy Sword 2(Clone)", weak);

        // Moving God 20 units away keeps its swords off the player while it dies. One step later
        // the object is gone and a single chest has dropped.
        god.transform.position = player.transform.position + new Vector3(20, 0, 0);
        body.TakeDamage(10000);
        Scenes.Play(0.04f);
        Assert.True(god == null);
        Assert.Single(Clones("Chest"));
    }

    [Fact]
    public void ChestPausesOffersToolsAndPickingGivesOne()
    {
        Field();
        // With every other tool at level 8, Drone is the only choice left, so it fills all three
        // buttons.
        tools.Tools.Where(t => t.Name != "Drone").ToList().ForEach(t => t.Level = 8);
        UI_Chest chest = OpenChest();
        // Opening the chest stops time and consumes the chest object.
        Assert.Equal(0, Time.timeScale);
        Assert.True(chest.buttoms.activeSelf);
        Assert.Equal(new[] { "Drone", "Drone", "Drone" }, new[] { chest.ItemOne.text, chest.ItemTwo.text, chest.ItemThree.text });
        Assert.Empty(Clones("Chest"));
        chest.ItemTwoClick();
        Scenes.Play(0.04f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(chest.buttoms.activeSelf);
        Assert.Single(Clones("Drone_spawner"));
        // The list shows only owned tools. Dagger is owned from the start, and the Drone pick adds
        // "Drone: 1".
        Assert.Equal("Dagger: 8<br>Drone: 1<br>", GameObject.Find("ItemList").GetComponent<UI_Items>().Items_text.text);
    }

    [Fact]
    public void ChestLevelsAnOwnedToolAndOffersNothingWhenAllAreAtEight()
    {
        Field();
        tools.Tools.Where(t => t.Name != "Dagger").ToList().ForEach(t => t.Level = 8);
        // Dagger is already owned, so picking it raises its level from 1 to 2 and adds no new
        // DaggerSpawner.
        OpenChest().ItemThreeClick();
        Assert.Equal(2, tools.Tools[0].Level);
        Assert.Empty(Clones("DaggerSpawner"));
        tools.Tools[0].Level = 8;
        // Once every tool is at 8, the chest is still consumed, but time keeps running and no
        // buttons appear.
        UI_Chest chest = OpenChest();
        Assert.Equal(1, Time.timeScale);
        Assert.False(chest.buttoms.activeSelf);
        Assert.Empty(Clones("Chest"));
    }

    [Fact]
    public void DaggersFlyTowardTheMouseAndHitTheFirstEnemy()
    {
        Field();
        Enemy first = Target(4, 0);
        Enemy second = Target(6, 0);
        // The mouse sits to the right of its start point, so the dagger flies along +x. It hits
        // only the nearer target for 10 and is destroyed on that hit.
        Input.mousePosition = new Vector3(960 + 54 * 5, 540, 0);
        Give("Dagger");
        Scenes.Play(0.4f);
        Assert.Equal(990, first.health);
        Assert.Equal(1000, second.health);
        Assert.Empty(Clones("Dagger("));
    }

    [Fact]
    public void FireBallSpiralsOutGrowsAndBurnsEveryEnemyItMeets()
    {
        Field();
        // Four targets stand 2 units away on the axes. The spiral burns each of them once for 10,
        // grows past scale 3 by 4.9 s, and is gone by 5.1 s.
        Enemy[] ring = { Target(2, 0), Target(0, 2), Target(-2, 0), Target(0, -2) };
        Give("Fire Ball");
        Scenes.Play(0.1f);
        GameObject fireBall = Clones("Fire Ball").Single();
        Scenes.Play(4.8f);
        Assert.True(fireBall.transform.localScale.x > 3);
        Assert.All(ring, e => Assert.Equal(990, e.health));
        Scenes.Play(0.2f);
        Assert.True(fireBall == null);
    }

    [Fact]
    public void DronesFlyToANearbyEnemyAndHitItEveryCooldown()
    {
        Field();
        Enemy enemy = Target(3, 0);
        Give("Drone");
        Scenes.Play(3);
        // At least 15 damage in 3 s, and the drone ends up sitting on its target.
        Assert.True(enemy.health <= 985);
        Assert.InRange(Distance(Clones("Drone(").Single(), enemy.gameObject), 0, 0.1f);
    }

    [Fact]
    public void MissilesBurstUpThenHomeOnAnEnemy()
    {
        Field();
        Enemy enemy = Target(5, -3);
        Give("Missiles");
        Scenes.Play(3.1f);
        // At 3.1 s the missile is still in its upward burst, with velocity y of 10. It then homes
        // in for a single 10-damage hit.
        Assert.Equal(10, Clones("Missile(").Single().GetComponent<Rigidbody2D>().velocity.y);
        Scenes.Play(3);
        Assert.Equal(990, enemy.health);
    }

    [Fact]
    public void PoisonCloudsHurtAndSlowEnemiesInsideAndShrinkAway()
    {
        Field();
        Give("Poison");
        Scenes.Play(0.04f);
        GameObject cloud = Clones("Poison(").Single();
        // The target is placed at the cloud's centre. After 0.6 s it has lost 4 health and has
        // slow set to 0.8, and the cloud is gone within 13 s.
        Enemy enemy = Target(cloud.transform.position.x, cloud.transform.position.y);
        Scenes.Play(0.6f);
        Assert.Equal(996, enemy.health);
        Assert.Equal(0.8f, enemy.GetComponent<EnemyMovement>().slow);
        Scenes.Play(13);
        Assert.True(cloud == null);
    }

    [Fact]
    public void LeavingAPoisonCloudEndsItsDamageAndSlow()
    {
        Field();
        Give("Poison");
        Scenes.Play(0.04f);
        GameObject cloud = Clones("Poison(").Single();
        Enemy enemy = Target(cloud.transform.position.x, cloud.transform.position.y);
        Scenes.Play(0.1f);
        // Moved 20 units out after 0.1 s, the enemy stops at 998 and its slow returns to 0.
        enemy.transform.position += new Vector3(20, 0, 0);
        Scenes.Play(2);
        Assert.Equal(998, enemy.health);
        Assert.Equal(0, enemy.GetComponent<EnemyMovement>().slow);
    }

    [Fact]
    public void BootsAddTheirLevelsMoveSpeed()
    {
        Field();
        Give("Boots");
        Input.held.Add(KeyCode.D);
        // Each Boots level adds 0.5 speed. Level 1 carries the player about 5.4 units in a second
        // instead of about 4.9, and level 4 gives 4 × 0.5 = 2.
        Scenes.Play(1.02f);
        Assert.InRange(player.transform.position.x, 5.3f, 5.6f);
        tools.Tools.Single(t => t.Name == "Boots").Level = 4;
        Scenes.Play(Engine.FixedStep);
        Assert.Equal(2, player.GetComponent<PlayerMovement>().BonusSpeed);
    }

    [Fact]
    public void JetpackFliesThenCoolsDown()
    {
        Field();
        Give("Jetpack");
        TMPro.TextMeshProUGUI status = GameObject.Find("Jetpack").GetComponent<UI_Jetpack>().Status;
        // Holding E for one short play switches the jetpack on, and damage is ignored while it
        // flies. After 2.5 s it is cooling down and the player is no longer flying, and 7.5 s
        // later it is off.
        Input.held.Add(KeyCode.E);
        Scenes.Play(0.04f);
        Input.held.Clear();
        Assert.Equal("Jetpack : On", status.text);
        player.TakeDamage(10);
        Assert.Equal(100, player.health);
        Scenes.Play(2.5f);
        Assert.Equal("Jetpack : Cooldown", status.text);
        Assert.False(player.Flying);
        Scenes.Play(7.5f);
        Assert.Equal("Jetpack : Off", status.text);
    }
}

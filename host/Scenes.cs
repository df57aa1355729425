/*
 * Prefabs are built once by Register and kept in static fields, and each scene is registered as a
 * builder that Engine runs later, when that scene loads. Because the builders read those fields,
 * Register must run before the first LoadLevel, as Program's Main does. Every level goes through
 * RegisterLevel, which adds the objects all levels share and then runs that level's own additions.
 * AddBoss, AddExit, Place, AddChild and AddCollider do the repeated setup for bosses, exit
 * triggers, enemy copies, child objects and capsule colliders.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for the game's scene and prefab files, which are not in the repository: for every scene
/// name that the scripts load it registers with the engine the objects that the scripts look up, with
/// the values an inspector would have set, and it builds the prefabs that they instantiate.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These fields stay null until Register runs; the scene builders read them only when a scene
    /// is loaded.
    /// </summary>
    static GameObject setting, fireball, fireWall, levelUpLight, evolvedPlayer, enemy, enemy2, ferry;

    public static void Register()
    {
        // Prefabs stay outside the scene, so their scripts never run; only copies made by
        // Instantiate are found and updated.
        GameObject impact = Engine.Prefab("Impact");
        impact.AddComponent<ImpactPrefab>();
        fireball = Engine.Prefab("Fireball");
        fireball.AddComponent<Rock>();
        AddCollider(fireball, 0.5f, true);
        fireWall = Engine.Prefab("FireWall");
        fireWall.AddComponent<FireWallPrefab>();
        AddCollider(fireWall, 1.5f, true);
        GameObject iceBreath = Engine.Prefab("IceBreath");
        iceBreath.AddComponent<IceBreath>();
        GameObject breath = AddChild(iceBreath, "Breath");
        breath.transform.position = new Vector3(0, 0, 1.5f);
        breath.AddComponent<IceBreathDmg>();
        AddCollider(breath, 1.5f, true);
        GameObject iceCircle = Engine.Prefab("IceCircle");
        iceCircle.AddComponent<AOEScript>();
        iceCircle.AddComponent<Shortlived>();
        AddCollider(iceCircle, 4, true);
        levelUpLight = Engine.Prefab("LevelUpLight");
        levelUpLight.AddComponent<Light>();
        levelUpLight.AddComponent<LvUpLight>();

        setting = Engine.Prefab("Setting");
        setting.tag = "Setting";
        Setting settingScript = setting.AddComponent<Setting>();
        // Setting gets the four skill prefabs in this order and the impact prefab.
        settingScript.SkillPrefabs = new GameObject[] { fireball, fireWall, iceBreath, iceCircle };
        settingScript.ImpactPrefab = impact;
        // The sliders are added in the order health, XP, mana, and the images in the order fire,
        // ice, breath, damage; Program's Show labels Sliders[0..2] and CooldownImgs[0..2] the same
        // way, and it looks levelText up by name.
        foreach (string name in new[] { "HealthSlider", "XPSlider", "ManaSlider" })
            AddChild(setting, name).AddComponent<Slider>();
        foreach (string name in new[] { "cdfire", "cdice", "cdbreath", "DamageImage" })
            AddChild(setting, name).AddComponent<Image>();
        AddChild(setting, "levelText").AddComponent<Text>();

        evolvedPlayer = Engine.Prefab("EvolvedPlayer");
        // The evolved prefab is built with no evolved form of its own, so only one evolution is
        // set up: each level's player gets evolvedPlayer as its EvolvedForm.
        BuildPlayer(evolvedPlayer, null);
        enemy = Engine.Prefab("Enemy");
        enemy.tag = "Enemy";
        EnemyScript enemyScript = enemy.AddComponent<EnemyScript>();
        enemyScript.HP = 200;
        enemyScript.dmg = 5;
        enemy.AddComponent<NavMeshAgent>();
        AddCollider(enemy, 1, true);
        enemy2 = Engine.Prefab("Enemy2");
        enemy2.tag = "Enemy";
        // respawn points at this prefab, but Instantiate maps references to the copied object onto
        // the copy, so a placed Enemy2 ends up with respawn pointing at itself.
        enemy2.AddComponent<Enemy2Script>().respawn = enemy2;
        // The collider is not a trigger, so when it touches another non-trigger collider such as
        // the player's, both get OnCollisionEnter rather than trigger messages.
        AddCollider(enemy2, 0.5f, false);
        ferry = Engine.Prefab("Ferry");
        ferry.AddComponent<Portal>();
        AddCollider(ferry, 2, false);

        Engine.RegisterScene("titleScreen", () => new GameObject("Title").AddComponent<titleGui>().settingPrefab = setting);
        Engine.RegisterScene("levelSelect", () => new GameObject("LevelSelect").AddComponent<levelSelectScript>());
        Engine.RegisterScene("GameOver", () => new GameObject("GameOver").AddComponent<GameOverScreenScript>());
        // Every text scene, from text0 to win, shares one builder with a single textGui object.
        foreach (string name in new[] { "text0", "book", "text1", "text2", "text3", "text4", "text5", "text6", "text7", "win" })
            Engine.RegisterScene(name, () => new GameObject("Text").AddComponent<textGui>());
        // Scene1 holds only the objects that every level shares.
        RegisterLevel("Scene1", null);
        // The exit's trigger has radius 1 and the player's capsule 0.5, so on the axis the player
        // touches it once its centre passes z 8.5, that is 10 − 1.5.
        RegisterLevel("Library", () => AddExit<collisionLib1>(10, 1));
        RegisterLevel("Library2", () => AddExit<collisionLib2>(10, 1));
        RegisterLevel("Level1", () =>
        {
            // With radius 1 each, the two enemies are 4 apart, more than 1 + 1, so they do not
            // start out touching.
            Place(enemy, new Vector3(0, 0, 12));
            Place(enemy, new Vector3(4, 0, 12));
            AddExit<collisionLvl1>(25, 1);
        });
        RegisterLevel("BossMap1", () => AddBoss<BossScript>(true).bossHP = new GameObject("BossHP").AddComponent<Slider>());
        RegisterLevel("Level 3", () =>
        {
            Place(enemy2, new Vector3(0, 0, 12));
            GameObject cube = new GameObject("Cube");
            cube.transform.position = new Vector3(0, 0, 5);
            cube.AddComponent<enemyCube>().HPBar = new GameObject("HPBar").AddComponent<GUITexture>();
            AddCollider(cube, 0.5f, false);
            AddExit<collisionLvl3>(25, 1);
        });
        RegisterLevel("russia", () =>
        {
            putinScript putin = new GameObject("Putin").AddComponent<putinScript>();
            // The second boss is switched off as soon as it is built, and Wake skips inactive
            // objects, so its Awake waits until something activates it.
            putin.Char2Prefab = AddBoss<BossScript2>(true).gameObject;
            putin.Char2Prefab.SetActive(false);
            putin.bossBar = new GameObject("BossBar");
            putin.bossBar.AddComponent<Slider>();
            putin.bossBar.SetActive(false);
            AddExit<colliderRussia>(25, 1);
        });
        RegisterLevel("desert", () =>
        {
            // This trigger, at z 6 with radius 2, touches a player on the axis from z 3.5 to 8.5;
            // the level's exit lies behind it, at z −10.
            desertCollider ambush = AddExit<desertCollider>(6, 2);
            ambush.EnemyPrefab = enemy;
            ambush.Ferry = ferry;
            AddExit<collisionDesert>(-10, 1);
        });
        RegisterLevel("desert2", () =>
        {
            BarneyScript barney = AddBoss<BarneyScript>(false);
            barney.hpSlider = new GameObject("BossHP").AddComponent<Slider>();
            // Barney has no model child, and fireball appears twice in its skills.
            barney.SkillPrefabs = new GameObject[] { fireball, fireWall, fireball };
        });
    }

    // Every level holds the Setting's maker, the player, the UI and the camera, then what it adds.
    static void RegisterLevel(string name, Action adds)
    {
        Engine.RegisterScene(name, () =>
        {
            new GameObject("ParseSetting").AddComponent<ParseSetting>().SettingPrefab = setting;
            BuildPlayer(new GameObject("Player"), evolvedPlayer);
            GameObject ui = new GameObject("UI");
            ui.AddComponent<UIScript>();
            ui.AddComponent<pauseScript>();
            GameObject camera = new GameObject("Camera");
            camera.transform.position = new Vector3(0, 5, -7);
            camera.AddComponent<Camera>();
            camera.AddComponent<CameraScript>();
            camera.AddComponent<keyboardFollow>();
            if (adds != null)
                adds();
        });
    }

    /// <summary>
    /// Builds both the evolved prefab and each level's player: a Player tag, a non-trigger capsule
    /// of radius 0.5, a Rigidbody and an Animator on a Model child.
    /// </summary>
    static void BuildPlayer(GameObject player, GameObject evolvedForm)
    {
        player.tag = "Player";
        Character character = player.AddComponent<Character>();
        character.LvUpLight = levelUpLight;
        character.EvolvedForm = evolvedForm;
        AddCollider(player, 0.5f, false);
        player.AddComponent<Rigidbody>();
        AddChild(player, "Model").AddComponent<Animator>();
    }

    /// <summary>
    /// Bosses are tagged Enemy, so Show counts them among the enemies, and they sit at z 15 inside
    /// a trigger of radius 1.5.
    /// </summary>
    static T AddBoss<T>(bool withModel) where T : Component, new()
    {
        GameObject boss = new GameObject("Boss");
        boss.tag = "Enemy";
        boss.transform.position = new Vector3(0, 0, 15);
        T script = boss.AddComponent<T>();
        boss.AddComponent<NavMeshAgent>();
        boss.AddComponent<Rigidbody>();
        AddCollider(boss, 1.5f, true);
        if (withModel)
            AddChild(boss, "Model").AddComponent<Animator>();
        return script;
    }

    /// <summary>
    /// The exit object takes its script's type name, for example collisionLib1, and the script goes
    /// on last, after the trigger collider.
    /// </summary>
    static T AddExit<T>(float z, float radius) where T : Component, new()
    {
        GameObject exit = new GameObject(typeof(T).Name);
        exit.transform.position = new Vector3(0, 0, z);
        AddCollider(exit, radius, true);
        return exit.AddComponent<T>();
    }

    /// <summary>
    /// Place runs inside a scene builder, so the copy is not woken at once; Load wakes it with the
    /// rest of the scene. The copy's name ends in (Clone).
    /// </summary>
    static void Place(GameObject prefab, Vector3 position)
    {
        ((GameObject)UnityEngine.Object.Instantiate(prefab)).transform.position = position;
    }

    static GameObject AddChild(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// The engine treats these capsules as spheres of this radius, both for overlaps and for
    /// raycasts.
    /// </summary>
    static void AddCollider(GameObject owner, float radius, bool isTrigger)
    {
        CapsuleCollider collider = owner.AddComponent<CapsuleCollider>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
    }
}

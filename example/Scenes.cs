/*
 * Builds, entirely in code, each scene the game's scripts load. Register names three builders for
 * Engine.Load. The builders use small helpers that create objects, add components and set the
 * fields the scripts read. Splash holds only the movie object, and MainMenu holds the services,
 * the menu handler and its canvas of screens and dialogs. GamePlay builds twelve level hierarchies
 * and a missile, takes them all out of the scene as prefabs and hands the levels to a LevelLoader.
 * Button wiring names methods as strings, so each name must match a method on its target.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The three scenes the scripts load, built in code and wired as the Unity scenes would wire them.
/// There is no art: clips are names with a length. Positions are in the parent's space.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Set before any scene is built, so every script sees the package name from its first
        // call.
        Application.identifier = Constant.Package_Name;
        Engine.Scenes["Splash"] = () => Go("Splash").AddComponent<GameSplash>().videoName = "intro.mp4";
        Engine.Scenes["MainMenu"] = MainMenu;
        // The key must match the name the scripts ask for; Engine.Load prints a message and loads
        // nothing for an unknown name.
        Engine.Scenes["GamePlay 3-flash"] = GamePlay;
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are offsets in the parent's space;
    /// with no parent the object is a root.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged", bool ui = false)
    {
        var g = new GameObject(name, ui) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    static GameObject Ui(string name, GameObject parent, bool active = true) => Go(name, parent, active: active, ui: true);

    /// <summary>
    /// Every button also gets an Image, and its Button is handed the target, the method name and
    /// the optional string argument through AddListener.
    /// </summary>
    static GameObject Button(string name, GameObject parent, MonoBehaviour target, string method, string argument = null, bool active = true)
    {
        var g = Ui(name, parent, active);
        g.AddComponent<Image>();
        g.AddComponent<Button>().AddListener(target, method, argument);
        return g;
    }

    static AudioSource Audio(GameObject g, string clip = null, float length = 1, bool loop = false)
    {
        var source = g.AddComponent<AudioSource>();
        source.clip = clip == null ? null : Clip(clip, length);
        source.loop = loop;
        return source;
    }

    static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

    static Animation Animation(GameObject g, params (string name, float length)[] clips)
    {
        var animation = g.AddComponent<Animation>();
        foreach (var clip in clips) animation.AddClip(clip.name, clip.length);
        return animation;
    }

    /// <summary>
    /// Only radius and trigger matter to the engine. Two colliders touch when their centres are
    /// closer than the sum of their radii, and a trigger on either side makes the contact an
    /// OnTriggerEnter instead of an OnCollisionEnter.
    /// </summary>
    static T Collider<T>(GameObject g, float radius, bool trigger = false) where T : Collider, new()
    {
        var collider = g.AddComponent<T>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return collider;
    }

    /// <summary>
    /// The clip order is the index that SoundManager.PlaySound takes, so 0 is "click", 1 "level
    /// complete" and 2 "level failed"; inserting a clip shifts every later index.
    /// </summary>
    static void Sound()
    {
        var sound = Go("Sound", tag: "Sound");
        Audio(sound);
        sound.AddComponent<SoundManager>().sounds = new[] { "click", "level complete", "level failed", "sound 3", "sound 4", "sound 5", "cut-scene 6", "cut-scene 7" }
            .Select(n => Clip(n, 0.5f)).ToArray();
    }

    static void MainMenu()
    {
        Sound();
        var services = Go("Services");
        services.AddComponent<AdsCallingManager>();
        services.AddComponent<ChartboostManager>();
        services.AddComponent<jsonParsing>();
        services.AddComponent<PlayGamesScript>();
        var robot = Go("MenuRobot");
        Animation(robot, ("RobotIntocar", 2.5f));
        robot.AddComponent<MainMenuAnimation>();
        var menu = Go("MenuHandler").AddComponent<Menus_Script_Handler>();
        menu.enableHints_loadingScreen = true;
        menu.MenuMusic = Go("MenuMusic");
        Audio(menu.MenuMusic, "menu music", loop: true);

        var canvas = Ui("Canvas", null);
        var main = menu.main_menu_screen = Ui("MainMenu", canvas);
        menu.PlayButton = Button("Play", main, menu, "playButton");
        Button("Settings", main, menu, "OnsettingPressed");
        Button("RateUs", main, menu, "rateUSButton");
        Button("MoreApps", main, menu, "moreAppsButton");
        Button("Privacy", main, menu, "privacyPolicy");
        menu.RemoveAdsButton = Button("RemoveAds", main, menu, "RemoveAdsButtonPressed");
        // The RemoveAds button has two listeners, so one click calls both RemoveAdsButtonPressed
        // and removeAds on the handler.
        menu.RemoveAdsButton.GetComponent<Button>().AddListener(menu, "removeAds");

        // Level selection starts hidden, with its second page hidden inside it.
        var selection = menu.level_selection = Ui("LevelSelection", canvas, false);
        // Each page holds twelve buttons, Level1 to Level12 and Page2Level1 to Page2Level12. Each
        // button sends its number as a string to PlayLevel, which Engine.Call converts when the
        // parameter isn't a string.
        menu.level = LevelButtons("Level", selection, menu);
        menu.level2 = LevelButtons("Page2Level", Ui("LevelPage2", selection, false), menu);
        Button("Back", selection, menu, "backButton");
        menu.unlockAllButton = Button("UnlockAll", selection, menu, "unlockAllButtonPressed");
        // Like RemoveAds, UnlockAll calls two handler methods per click: unlockAllButtonPressed
        // and UnlockAllLevel.
        menu.unlockAllButton.GetComponent<Button>().AddListener(menu, "UnlockAllLevel");

        var settings = menu.SettingDialog = Ui("SettingsDialog", canvas, false);
        settings.AddComponent<DialogAnimation>();
        // Of each on/off pair, one starts shown: SoundON and MusicOFF are active, while SoundOff
        // and MusicON are hidden.
        menu.SoundON = Button("SoundON", settings, menu, "OnSoundPressed");
        menu.SoundOff = Button("SoundOff", settings, menu, "OnSoundPressed", active: false);
        menu.MusicON = Button("MusicON", settings, menu, "OnMusicPressed", active: false);
        menu.MusicOFF = Button("MusicOFF", settings, menu, "OnMusicPressed");
        Button("CloseSettings", settings, menu, "CloseSetting");

        var rate = menu.RateUSDialog = Ui("RateUsDialog", canvas, false);
        rate.AddComponent<DialogAnimation>();
        Button("RateNow", rate, menu, "OnRateUsMarket");
        Button("CloseRateUs", rate, menu, "closeRateUsDialog");

        var loading = menu.loadingScreenObject = Ui("LoadingScreen", canvas, false);
        // The loading script's image is the loading screen's own Image, on the same object.
        loading.AddComponent<LoadingScript>().Loading = loading.AddComponent<Image>();
        var hint = Ui("Hint", loading);
        hint.AddComponent<Text>();
        hint.AddComponent<Hint_Populate_Data>().hint_data = new[] { Constant.Tip1, Constant.Tip2, Constant.Tip3 };
    }

    /// <summary>
    /// Every level button starts non-interactable, so Program's click command reports it as
    /// unpressable until something sets interactable.
    /// </summary>
    static GameObject[] LevelButtons(string name, GameObject parent, Menus_Script_Handler menu)
        => Enumerable.Range(1, 12).Select(n =>
        {
            var button = Button(name + n, parent, menu, "PlayLevel", n.ToString());
            button.GetComponent<Button>().interactable = false;
            return button;
        }).ToArray();

    static void GamePlay()
    {
        Sound();
        Go("Services").AddComponent<AdsCallingManager>();
        var missile = Missile();
        // Levels 4, 5 and 9 are rescue levels; the other nine are fight levels that all share the
        // one missile prefab.
        var levels = Enumerable.Range(1, 12).Select(n => n == 4 || n == 5 || n == 9 ? RescueLevel(n) : FightLevel(n, missile)).ToArray();
        // Engine.Prefab takes each level out of the roots, so no level is woken, updated or shown;
        // they exist only to be copied.
        foreach (var level in levels) Engine.Prefab(level);
        // levelsArray[0] is Level1's transform, so the index is the level number minus one.
        Go("LevelLoader").AddComponent<LevelLoader>().levelsArray = levels.Select(l => l.transform).ToArray();
    }

    /// <summary>The homing missile prefab, with its two explosion prefabs.</summary>
    static GameObject Missile()
    {
        var missile = Go("Missile");
        Collider<Collider>(missile, 0.5f);
        var homing = missile.AddComponent<HomingMissile_Launcher>();
        // NoTarget is a child, so each copy of the missile gets its own, 40 units ahead on z.
        homing.noTarget = Go("NoTarget", missile, z: 40);
        // The two explosion objects are roots, not children, so Engine.Instantiate leaves a
        // missile copy's references pointing at these shared prefabs.
        homing.explosiveDamage = Go("ExplosionDamage");
        homing.explosiveDamage.AddComponent<DisableMe>().time = 1;
        homing.explosion = Go("Explosion");
        homing.explosion.AddComponent<HitParticles_Enabler>();
        Engine.Prefab(homing.explosiveDamage);
        Engine.Prefab(homing.explosion);
        Engine.Prefab(missile);
        return missile;
    }

    /// <summary>The HUD that each level holds; its controls show after the cut-scene.</summary>
    static GamePlayHud Hud(GameObject level, out GameObject controls)
    {
        // The HUD is a UI child of the level, so each copied level carries its own HUD and
        // dialogs.
        var hud = Ui("HUD", level).AddComponent<GamePlayHud>();
        var g = hud.gameObject;
        Button("Pause", g, hud, "OnPausePressed");
        hud.TimerFiller = Ui("Timer", g).AddComponent<Image>();
        // Controls starts hidden and is passed out, so each level controller can hold it as
        // AfterCutScene.
        controls = Ui("Controls", g, false);
        hud.Objectivedialog = Ui("ObjectiveDialog", g, false);
        hud.Objective = Ui("ObjectiveText", hud.Objectivedialog).AddComponent<Text>();
        Button("StartLevel", hud.Objectivedialog, hud, "CloseObjectiveDialog");
        hud.PauseDialog = Ui("PauseDialog", g, false);
        Button("Resume", hud.PauseDialog, hud, "OnResumePressed");
        Button("Restart", hud.PauseDialog, hud, "OnRestartPressed");
        Button("Home", hud.PauseDialog, hud, "OnHomePressed");
        Button("Back", hud.PauseDialog, hud, "OnBackPressed");
        hud.LevelComplete = Ui("LevelComplete", g, false);
        Button("Next", hud.LevelComplete, hud, "OnNextPressed");
        hud.LevelFail = Ui("LevelFailed", g, false);
        // Retry calls OnRestartPressed, the same method as Restart in the pause dialog.
        Button("Retry", hud.LevelFail, hud, "OnRestartPressed");
        hud.rateUs = Ui("RatePrompt", g, false);
        Button("Rate", hud.rateUs, hud, "RateUs");
        Button("Later", hud.rateUs, hud, "RateUsLater");
        hud.GameplayMusic = Go("GameplayMusic", g);
        Audio(hud.GameplayMusic, "gameplay music", loop: true);
        return hud;
    }

    static GameObject OrbitCamera(GameObject level)
    {
        // Tagged MainCamera. FightLevel stores it in the controller's camera field, while
        // RescueLevel keeps no reference to it.
        var camera = Go("OrbitCamera", level, tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CnControls.ThirdPersonOrbitCam>();
        return camera;
    }

    static GameObject FightLevel(int number, GameObject missile)
    {
        var level = Go("Level" + number);
        var hud = Hud(level, out var controls);
        var controller = Go("LevelController", level).AddComponent<LevelConroller2>();
        controller.task = 2;
        controller.CutScenecamera = Go("CutSceneCamera", level);
        controller.AfterCutScene = controls;

        // The player stands at the level's origin with a radius-1 capsule, which is the distance
        // all the triggers below are measured from.
        var player = Go("Player", level, tag: "Player");
        Collider<CapsuleCollider>(player, 1);
        Audio(player);
        Animation(player, ("dead", 2));
        var health = player.AddComponent<HealthManager>();
        health.totalHealth = 100;
        health.isPlayer = true;
        health.dieSound = Clip("player dies", 1.5f);
        health.HealthFiller = Ui("HealthBar", hud.gameObject).AddComponent<Image>();
        health.damageImage = Ui("DamageOverlay", hud.gameObject, false);
        // The damage overlay starts hidden and fully transparent red, with alpha 0.
        health.damageImage.AddComponent<Image>().color = new Color(1, 0, 0, 0);

        var gun = Go("Minigun", player);
        Go("GunEnd", gun, z: 25);
        Audio(gun);
        var minigun = gun.AddComponent<MiniGun_FireScript_Handler>();
        minigun.enemyTag = "Enemy";
        minigun.miniGunFiring = Clip("minigun", 1);
        minigun.bulletTracer = Go("Tracer", gun);
        minigun.bulletTracer.AddComponent<ParticleSystem>();

        var launcherObject = Go("Launcher", player, tag: "Launcher");
        var launcher = launcherObject.AddComponent<LauncherMechanics_Handler>();
        launcher.rocketSpawn_Point = Go("RocketSpawn", launcherObject, z: 3);
        // The rocket is the missile prefab from GamePlay, shared by every fight level.
        launcher.rocket = missile;
        launcher.fireRocket = Audio(launcherObject, "rocket fired");
        launcher.Player = player.GetComponent<CapsuleCollider>();
        launcher.launcherButton = Button("Rocket", controls, launcher, "rocketLauncher_Clicked");
        // The rocket button has two listeners, so one click fires the launcher and calls
        // OnfirePressed on the level controller.
        launcher.launcherButton.GetComponent<Button>().AddListener(controller, "OnfirePressed");
        // FireButton and RocketFireButton are the same object.
        controller.FireButton = controller.RocketFireButton = launcher.launcherButton;

        // Enemy1 patrols at x 0 with pingPong set, and Enemy2 at x 20 without it; 20 units apart
        // with radius 1 each, they never touch at their start.
        Enemy("Enemy1", level, player, 0, true);
        Enemy("Enemy2", level, player, 20, false);

        controller.camera = OrbitCamera(level);
        var radar = Go("RadarCamera", level, y: 60);
        radar.AddComponent<Camera>();
        // RadarCameraFollow moves only after SetTarget is called, and nothing here sets its
        // target.
        radar.AddComponent<RadarCameraFollow>();

        // The checkpoint is a radius-2 trigger at (-10, 0, -20), so the player enters it once
        // their centres are within 3 units. NextPath, ten units further on z, has no collider.
        Collider<Collider>(Go("Checkpoint", level, -10, 0, -20), 2, true).gameObject.AddComponent<FinalDestination>().NextPath = Go("NextPath", level, -10, 0, -30);
        // Neither FallZone nor the player's capsule is a trigger, so touching it sends
        // OnCollisionEnter to LEvelFail, which is given this level's HUD.
        Collider<Collider>(Go("FallZone", level, -30), 2).gameObject.AddComponent<LEvelFail>().GP = hud;
        // The tutorial trigger at x -10 is 10 units from the player's start, beyond the 3-unit
        // contact range, so it fires only when the player comes near.
        var tutorial = Collider<Collider>(Go("FightTutorial", level, -10), 2, true).gameObject.AddComponent<Fight_Tutorial>();
        tutorial.kick = Ui("KickPrompt", controls);
        tutorial.puch = Ui("PunchPrompt", controls);
        // The chained assignment disables both prompt Animators, so neither prompt shows as
        // animating in look.
        tutorial.kick.AddComponent<Animator>().enabled = tutorial.puch.AddComponent<Animator>().enabled = false;
        // The cut-scene trigger and the Lady share the point (30, 0, -10). Their distance of 0 is
        // below 2 + 0.5, so on the first frame the level is live, each gets OnTriggerEnter with
        // the other's collider.
        Collider<Collider>(Go("CutSceneTrigger", level, 30, 0, -10), 2, true).gameObject.AddComponent<CutSceneCollision>();
        Animation(Collider<Collider>(Go("Lady", level, 30, 0, -10, tag: "lady"), 0.5f).gameObject, ("falling", 1.5f));
        return level;
    }

    /// <summary>An enemy with a patrol from z 40 up its x line; its fourth child is its gun.</summary>
    static void Enemy(string name, GameObject level, GameObject player, float x, bool pingPong)
    {
        // Each enemy starts at (x, 0, 40) and is tagged Enemy, the tag the player's minigun
        // targets.
        var enemy = Go(name, level, x, 0, 40, tag: "Enemy");
        Collider<Collider>(enemy, 1);
        Audio(enemy);
        Animation(enemy, ("walk", 4), ("walkAndLook", 4), ("shooting", 1), ("dead", 2));
        enemy.AddComponent<NavMeshAgent>().speed = 2;
        var health = enemy.AddComponent<HealthManager>();
        health.totalHealth = 100;
        health.dieSound = Clip("enemy dies", 1);
        var ai = enemy.AddComponent<EnemyShooting_AI>();
        ai.player = player;
        ai.petroling = true;
        ai.pingPong = pingPong;
        // Children are made in the order Target, Eye, Flash, Gun, which makes Gun the fourth
        // child; adding a child earlier changes that index.
        Go(name + "Target", enemy, y: 3, active: false);
        ai.rayCast_Origin = Go(name + "Eye", enemy);
        ai.muzzleFlash = Go(name + "Flash", enemy);
        ai.muzzleFlash.AddComponent<MeshRenderer>();
        ai.bulletTracer = Go(name + "Tracer", Go(name + "Gun", enemy));
        ai.bulletTracer.AddComponent<ParticleSystem>();
        // The waypoints are children of the level, not of the enemy, so they stay put while it
        // walks between z 40 and z 46 on its own x.
        ai.patrollingArea = new[] { Go(name + "Waypoint1", level, x, 0, 40), Go(name + "Waypoint2", level, x, 0, 46) };
    }

    /// <summary>
    /// A rescue level has no enemies or missile. Its objects sit on the z axis: the walking robot
    /// at 0, the boy and the picking and carrying robots at 20, and the destination at 60.
    /// </summary>
    static GameObject RescueLevel(int number)
    {
        var level = Go("Level" + number);
        // The HUD is built but not kept; only its controls object is used.
        Hud(level, out var controls);
        var controller = Go("LevelController", level).AddComponent<levelController>();
        controller.CutScenecamera = Go("CutSceneCamera", level);
        controller.AfterCutScene = controls;
        controller.JoyStick = Ui("Joystick", controls);
        controller.FlyingButton = Ui("Fly", controls);
        controller.PickUpButton = Button("PickUp", controls, controller, "PickPetient", active: false);
        controller.Robotwalkable = Go("Robot", level, tag: "Player");
        Collider<CapsuleCollider>(controller.Robotwalkable, 1);
        controller.RobotPickingAnimated = Go("RobotPicking", level, z: 20, active: false);
        Animation(controller.RobotPickingAnimated, ("Take 001", 1.3f));
        controller.RobotCarrying = Go("RobotCarrying", level, z: 20, active: false, tag: "Player");
        Collider<CapsuleCollider>(controller.RobotCarrying, 1);
        // The carried boy is a hidden child of the carrying robot, so it moves with that robot.
        controller.CarryingBoy = Go("CarriedBoy", controller.RobotCarrying, active: false);
        controller.Lyingboy = Go("LyingBoy", level, z: 20);
        controller.animBoy = Go("BoyPickedUp", level, z: 20, active: false);
        // BoyZone is a radius-2 trigger at z 20, so the walking robot, radius 1 and starting at z
        // 0, touches it only once it is within 3 units, past z 17 along the axis.
        Collider<Collider>(Go("BoyZone", level, z: 20), 2, true).gameObject.AddComponent<HitHint1>().LC = controller;
        controller.FinalRobotDestination = Go("Destination", level, z: 60, active: false);
        // Destination starts inactive, and contacts are checked only among active objects, so
        // HitHint2 gets nothing until the destination is shown.
        Collider<Collider>(controller.FinalRobotDestination, 2, true).gameObject.AddComponent<HitHint2>().LC = controller;
        OrbitCamera(level);
        return level;
    }
}

/*
 * Plays the example's game end to end by starting it on a temporary save that holds the given
 * prefs, then feeding it typed commands (wait, click, send, move, key, axis) through the Game
 * helpers. Each Run swaps in a fresh writer, so its return value holds only the lines printed
 * during that run, and an assertion sees just the output of the commands before it. Tests then
 * read state straight from scene objects, PlayerPrefs and components found by name. All tests
 * share the static Engine, its output writer and Game.File, which is why the helpers' assembly
 * attribute turns off parallel runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game, played from the splash.</summary>
public class JobTests
{
    [Fact]
    public void Splash_plays_the_intro_movie_and_opens_the_main_menu()
    {
        // Start's own output is joined with that of the half second after it, so the intro movie
        // and the switch to the main menu may be printed in either part.
        var seen = Game.Start() + Game.Run("wait 0.5");
        Assert.Contains("movie intro.mp4", seen);
        Assert.Contains("scene MainMenu", seen);
    }

    [Fact]
    public void Main_menu_start_plays_music_posts_the_score_and_shows_hints_then_the_ads()
    {
        // The saved enemykill=7 is the kill count that the leaderboard line is expected to carry
        // as the score.
        Game.Start("enemykill=7");
        var seen = Game.Run("wait 3.5\nsend LoadingScreen LoadingTranspaernt\nwait 1");
        Assert.Contains("sound MenuMusic: menu music", seen);
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID would get the score 7", seen);
        Assert.Contains("shown LoadingScreen", seen);
        Assert.Contains("text Hint: \"Hint: Tip:", seen);
        Assert.Contains("animation MenuRobot: RobotIntocar backwards", seen);
        Assert.InRange(Game.Get<Image>("LoadingScreen").color.a, 0.85f, 0.95f);
        Assert.NotNull(Game.Find("RemoveAds"));
        // The loading screen is still shown one second after the message and must be hidden within
        // the next second, together with the ad and the cross-promotion icons.
        seen = Game.Run("wait 1");
        Assert.Contains("hidden LoadingScreen", seen);
        Assert.Contains("a Chartboost ad would show here", seen);
        Assert.Contains("cross-promotion icons would show here", seen);
        // A hint list with a single entry makes the expected text certain: the new object's Text
        // must show Tip1 within three seconds of the component being added.
        var oneHint = new GameObject("OneHint");
        oneHint.AddComponent<Text>();
        oneHint.AddComponent<Hint_Populate_Data>().hint_data = new[] { Constant.Tip1 };
        Assert.Contains("text OneHint: \"Hint: " + Constant.Tip1, Game.Run("wait 3"));
    }

    [Fact]
    public void Settings_slide_in_and_out_and_toggle_sound_and_music()
    {
        Game.Start();
        // The dialog is opened, left for 2.5 s, then closed by sending exitAnimation directly; it
        // must be reported hidden within the next 1.3 s.
        Assert.Contains("hidden SettingsDialog", Game.Run(Game.Menu + "click Settings\nwait 2.5\nsend SettingsDialog exitAnimation\nwait 1.3"));
        var seen = Game.Run("click Settings\nwait 2.5\nclick SoundON\nclick MusicOFF\nwait 0.1");
        // After sliding in, the dialog sits at its local origin; the stub's Vector3 formatting is
        // what makes this read (0, 0, 0).
        Assert.Equal("(0, 0, 0)", Game.Find("SettingsDialog").transform.localPosition.ToString());
        Assert.Contains("sound MenuMusic stopped", seen);
        Assert.Contains("shown SoundOff", seen);
        Assert.Contains("shown MusicON", seen);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        // MenuMusic reads 1 while the music is stopped; after MusicON and SoundOff are clicked,
        // the music plays again and Sound goes back to 0.
        Assert.Equal(1, PlayerPrefs.GetInt("MenuMusic"));
        seen = Game.Run("click MusicON\nclick SoundOff\nwait 0.1");
        Assert.DoesNotContain("sound Sound: click", seen);
        Assert.Contains("sound MenuMusic: menu music", seen);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Contains("hidden SettingsDialog", Game.Run("click CloseSettings\nwait 0.1"));
    }

    [Fact]
    public void Rate_us_privacy_and_purchases_answer_as_the_stores_would()
    {
        Game.Start();
        // A single run clicks through rate-us, privacy, remove-ads and the level grid's UnlockAll,
        // so each expected line below may come from any point in it.
        var seen = Game.Run(Game.Menu + "click RateUs\nwait 0.1\nclick RateNow\nwait 0.1\nclick Privacy\nclick RemoveAds\nclick Play\nclick UnlockAll\nwait 0.1");
        Assert.Contains("shown RateUsDialog", seen);
        Assert.Contains("open market://details?id=" + Constant.Package_Name, seen);
        Assert.Contains("hidden RateUsDialog", seen);
        Assert.Contains("open http://studio.example/privacy-policy", seen);
        Assert.Contains("purchase of remove ads: unpaid", seen);
        Assert.Contains("purchase of unlock levels: unpaid", seen);
        Assert.False(Game.Get<Button>("Level2").interactable);
        // AfterUnlockedlevel is called directly, without a store; after going back and reopening
        // the grid, Level12 can be pressed and the UnlockAll button no longer exists.
        Game.Get<Menus_Script_Handler>("MenuHandler").AfterUnlockedlevel(1);
        Game.Run("click Back\nclick Play\nwait 0.1");
        Assert.True(Game.Get<Button>("Level12").interactable);
        Assert.Null(Game.Find("UnlockAll"));
    }

    [Fact]
    public void Level_selection_opens_only_unlocked_levels_and_escape_goes_back_then_quits()
    {
        // The saved unlockLevel=3 is the boundary under test: Level3 can be pressed and Level4
        // cannot.
        Game.Start("unlockLevel=3");
        Game.Run(Game.Menu + "click Play\nwait 0.1");
        Assert.True(Game.Get<Button>("Level3").interactable);
        Assert.False(Game.Get<Button>("Level4").interactable);
        Assert.NotNull(Game.Find("UnlockAll"));
        // Clicking a locked button only prints a can't-be-pressed line, and the first Escape from
        // the level grid returns to the main menu.
        var seen = Game.Run("click Level4\nkey Escape\nwait 0.1");
        Assert.Contains("Level4 can't be pressed", seen);
        Assert.Contains("shown MainMenu", seen);
        // A second Escape, given from the main menu, must print quit within the following 1.1 s
        // and leave Engine.HasQuit set.
        Assert.Contains("quit", Game.Run("key Escape\nwait 0.1\nwait 1"));
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void Playing_a_level_saves_it_and_loads_it_into_the_gameplay_scene()
    {
        Game.Start("unlockLevel=3");
        var seen = Game.Run(Game.Menu + "click Play\nclick Level3\nwait 0.1");
        // Choosing a level stores its number as Selected_level, and the GamePlay scene builds a
        // copy of that level whose name ends in (Clone).
        Assert.Equal(3, PlayerPrefs.GetInt("Selected_level"));
        Assert.Contains("scene GamePlay 3-flash", seen);
        Assert.NotNull(Game.Find("Level3(Clone)"));
    }

    [Fact]
    public void Level_shows_its_objective_after_the_cut_scene_and_times_out()
    {
        Game.Start();
        // The objective must not appear in the first 11 s after the level is chosen, but must
        // appear during the 12th.
        var seen = Game.Run(Game.Menu + "click Play\nclick Level1\nwait 11");
        Assert.DoesNotContain("ObjectiveText", seen);
        Assert.Contains("text ObjectiveText: \"" + Constant.ObjectiveLvl1 + "\"", Game.Run("wait 1"));
        // The player is parked at x = -60, where the patrol test shows no enemy shooting. After
        // 100 s the timer fill is about half, so the full time is about 200 s: nothing fails by
        // 199 s (100 + 99), and failure shows by 203 s.
        Game.Run("click StartLevel\nmove Player -60 0 5\nwait 100");
        Assert.InRange(Game.Get<Image>("Timer").fillAmount, 0.49f, 0.51f);
        // The radar camera tracks the player's z position exactly.
        Assert.Equal(Game.Find("Player").transform.position.z, Game.Find("RadarCamera").transform.position.z);
        Assert.DoesNotContain("LevelFailed", Game.Run("wait 99"));
        Assert.Contains("shown LevelFailed", Game.Run("wait 4"));
    }

    [Fact]
    public void Pause_menu_pauses_resumes_restarts_and_goes_home()
    {
        Game.Start();
        Game.Run(Game.Level(1) + "move Player -60 0 0\nwait 1\nclick Pause\nwait 0.1");
        var fill = Game.Get<Image>("Timer").fillAmount;
        Game.Run("wait 20");
        // With the time scale at 0.0001, twenty seconds of waiting leave the timer fill unchanged
        // to four decimals.
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal(fill, Game.Get<Image>("Timer").fillAmount, 4);
        Game.Run("click Resume\nwait 10");
        Assert.Equal(1, Time.timeScale);
        // Once resumed, ten seconds must lower the fill by more than 0.04; with the roughly 200 s
        // full time seen in the time-out test, that is about 0.05.
        Assert.True(Game.Get<Image>("Timer").fillAmount < fill - 0.04f);
        // Each button is reached from a new pause: Restart reloads the gameplay scene, and Home
        // loads the main menu.
        Assert.Contains("scene GamePlay 3-flash", Game.Run("click Pause\nclick Restart\nwait 0.1"));
        Assert.Contains("scene MainMenu", Game.Run("click Pause\nclick Home\nwait 0.1"));
    }

    [Fact]
    public void Killing_all_enemies_wins_unlocks_the_next_level_and_next_plays_it()
    {
        Game.Start();
        // KillBoth walks the player to each enemy's line in turn; winning level 1 raises
        // unlockLevel to 2, and Next then loads level 2's copy.
        var seen = Game.Run(Game.Level(1) + Game.KillBoth);
        Assert.Contains("shown LevelComplete", seen);
        Assert.Contains("sound Sound: level complete", seen);
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.Contains("scene GamePlay 3-flash", Game.Run("click Next\nwait 0.1"));
        Assert.NotNull(Game.Find("Level2(Clone)"));
    }

    [Fact]
    public void Enemies_patrol_then_face_and_shoot_the_player_in_range()
    {
        Game.Start();
        // At x = -60 the player is out of reach, so no shooting happens in 2 s while Enemy1
        // patrols with its local z between 40.5 and 46.
        var seen = Game.Run(Game.Level(1) + "move Player -60 0 0\nwait 2");
        Assert.DoesNotContain("shooting", seen);
        Assert.InRange(Game.Find("Enemy1").transform.localPosition.z, 40.5f, 46);
        // At (10, 0, 30) the enemies turn and fire: Enemy2's yaw lands between 205 and 220
        // degrees, health drops to 0.8 to 0.9, and the damage overlay shows faintly.
        seen = Game.Run("move Player 10 0 30\nwait 2");
        Assert.Contains("animation Enemy1: shooting", seen);
        Assert.Contains("shown DamageOverlay", seen);
        Assert.InRange(Game.Find("Enemy2").transform.rotation.eulerAngles.y, 205, 220);
        Assert.InRange(Game.Get<Image>("HealthBar").fillAmount, 0.8f, 0.9f);
        Assert.InRange(Game.Get<Image>("DamageOverlay").color.a, 0.05f, 0.2f);
        var z = Game.Find("Enemy1").transform.localPosition.z;
        // After 4 s back out of range, Enemy1's z has changed again, which shows that the patrol
        // has resumed.
        Game.Run("move Player -60 0 0\nwait 4");
        Assert.NotEqual(z, Game.Find("Enemy1").transform.localPosition.z);
    }

    [Fact]
    public void Player_death_plays_the_die_sound_and_clip_and_fails_the_level()
    {
        Game.Start();
        // Standing at (10, 0, 30) under fire for 25 s kills the player, and the orbit camera is
        // then disabled.
        var seen = Game.Run(Game.Level(1) + "move Player 10 0 30\nwait 25");
        Assert.Contains("sound Player: player dies", seen);
        Assert.Contains("animation Player: dead", seen);
        Assert.Contains("shown LevelFailed", seen);
        Assert.False(Game.Get<CnControls.ThirdPersonOrbitCam>("OrbitCamera").enabled);
    }

    [Fact]
    public void Minigun_damages_the_enemy_it_aims_at_and_stops_off_it()
    {
        Game.Start();
        // The trigger is held by sending fireButton_State Down; tracers and sound start even with
        // no enemy in sight, and Up stops them.
        var seen = Game.Run(Game.Level(1) + "send Minigun fireButton_State Down\nwait 0.5");
        Assert.Contains("particles Tracer on", seen);
        Assert.Contains("sound Minigun: minigun", seen);
        Assert.Contains("particles Tracer off", Game.Run("send Minigun fireButton_State Up\nwait 0.5"));
        // After one second of aim from (0, 0, 30), Enemy1 has 60 to 75 health left; once the gun
        // is turned away from (30, 0, -30), it stops and that health holds.
        seen = Game.Run("move Player 0 0 30\nwait 1");
        Assert.Contains("particles Tracer on", seen);
        var health = Game.Get<HealthManager>("Enemy1").totalHealth;
        Assert.InRange(health, 60, 75);
        Assert.Contains("particles Tracer off", Game.Run("move Player 30 0 -30\nwait 1"));
        Assert.Equal(health, Game.Get<HealthManager>("Enemy1").totalHealth);
        // With customFire_delay set to 0.1, one more second of aim costs Enemy1 only 7 to 11
        // health.
        Game.Get<MiniGun_FireScript_Handler>("Minigun").customFire_delay = 0.1f;
        Game.Run("move Player 0 0 30\nwait 1");
        Assert.InRange(health - Game.Get<HealthManager>("Enemy1").totalHealth, 7, 11);
        Assert.Contains("particles Tracer off", Game.Run("move Player -60 0 0\nwait 0.5"));
    }

    [Fact]
    public void Rocket_fires_after_half_a_second_hits_the_nearest_enemy_and_reloads_in_8_s()
    {
        Game.Start();
        // The rocket sound plays at once, but the missile must appear only between 0.4 s and 0.6 s
        // after the click, and the button is locked by then.
        var seen = Game.Run(Game.Level(1) + "move Player 20 0 15\nclick Rocket\nwait 0.4");
        Assert.Contains("sound Launcher: rocket fired", seen);
        Assert.DoesNotContain("Missile", seen);
        seen = Game.Run("wait 0.2\nclick Rocket");
        Assert.Contains("shown Missile(Clone)", seen);
        Assert.Contains("shown Enemy2Target", seen);
        Assert.Contains("Rocket can't be pressed", seen);
        // Within 2.2 s more, Enemy2 reaches -200 health and the missile is destroyed, leaving an
        // explosion.
        seen = Game.Run("wait 2.2");
        Assert.Equal(-200, Game.Get<HealthManager>("Enemy2").totalHealth);
        Assert.Contains("shown Explosion(Clone)", seen);
        Assert.Contains("destroyed Missile(Clone)", seen);
        // The button is checked again about 8.3 s after the click (0.4 + 0.2 + 2.2 + 5.5), which
        // is past the 8 s reload.
        Game.Run("wait 5.5");
        Assert.True(Game.Get<Button>("Rocket").interactable);
    }

    [Fact]
    public void A_dead_enemy_is_counted_by_the_level_and_destroyed_after_2_s()
    {
        Game.Start();
        // Enemy1's death is counted in LevelController's task, and no shooting clip follows its
        // dead clip. The body is still there after 4 s and is gone within 2 s more.
        var seen = Game.Run(Game.Level(1) + "move Player 0 0 30\nwait 4");
        Assert.Contains("sound Enemy1: enemy dies", seen);
        Assert.Contains("animation Enemy1: dead", seen);
        Assert.DoesNotContain("animation Enemy1: shooting", seen.Substring(seen.IndexOf("animation Enemy1: dead")));
        Assert.Equal(1, Game.Get<LevelConroller2>("LevelController").task);
        Assert.NotNull(Game.Find("Enemy1"));
        Assert.Contains("destroyed Enemy1", Game.Run("move Player -60 0 0\nwait 2"));
        // A new object tagged Enemy with 10 health, killed by sending applyDamage 10, also lowers
        // task, from 1 to 0.
        new GameObject("Drone") { tag = "Enemy" }.AddComponent<HealthManager>().totalHealth = 10;
        Game.Run("send Drone applyDamage 10\nwait 0.1");
        Assert.Equal(0, Game.Get<LevelConroller2>("LevelController").task);
    }

    [Fact]
    public void Rescue_level_picks_up_the_boy_and_wins_at_the_destination()
    {
        Game.Start("unlockLevel=4");
        // Level 4's cut-scene is waited out in 7.5 s instead of 12; moving the Robot to (0, 0, 20)
        // makes the PickUp button appear.
        var seen = Game.Run(Game.Level(4, 7.5f) + "move Robot 0 0 20\nwait 1.5");
        Assert.Contains("text ObjectiveText: \"" + Constant.ObjectiveLvl4 + "\"", seen);
        Assert.Contains("hidden Joystick", seen);
        Assert.Contains("shown PickUp", seen);
        // Pressing PickUp shows the carrying robot and retargets the orbit camera to it; moving
        // that robot to (0, 0, 60) wins the level and raises unlockLevel to 5.
        seen = Game.Run("click PickUp\nwait 2");
        Assert.Contains("animation RobotPicking: Take 001", seen);
        Assert.Contains("shown RobotCarrying", seen);
        Assert.Contains("shown Destination", seen);
        Assert.Equal("RobotCarrying", Game.Get<CnControls.ThirdPersonOrbitCam>("OrbitCamera").player.gameObject.name);
        Assert.Contains("shown LevelComplete", Game.Run("move RobotCarrying 0 0 60\nwait 1.5"));
        Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void Level_triggers_reveal_the_path_fail_the_level_show_the_tutorial_once_and_drop_the_lady()
    {
        Game.Start();
        // Walking to (-10, 0, 0) makes the lady fall and enables the KickPrompt animator; moving
        // on to (-10, 0, -20) two seconds later disables it and reveals NextPath.
        var seen = Game.Run(Game.Level(1) + "move Player -10 0 0\nwait 0.5");
        Assert.Contains("animation Lady: falling", seen);
        Assert.True(Game.Get<Animator>("KickPrompt").enabled);
        seen = Game.Run("wait 2\nmove Player -10 0 -20\nwait 0.5");
        Assert.False(Game.Get<Animator>("KickPrompt").enabled);
        Assert.Contains("shown NextPath", seen);
        // Reaching (-30, 0, 0) fails the level within 2.5 s; after Retry, FightTutorial no longer
        // exists, so the tutorial is shown only on the first try.
        Assert.Contains("shown LevelFailed", Game.Run("move Player -30 0 0\nwait 2.5"));
        Game.Run("click Retry\nwait 0.1");
        Assert.Null(Game.Find("FightTutorial"));
    }

    [Fact]
    public void Orbit_camera_follows_turns_within_its_angles_and_pulls_in_before_a_wall()
    {
        Game.Start();
        Game.Run(Game.Level(1) + "move Player -60 0 0\nwait 1");
        var camera = Game.Find("OrbitCamera").transform;
        var player = Game.Find("Player").transform;
        // From (-60, 0, 0) the camera settles 3.45 from the player, to within 0.01; at (-30, -1.5,
        // 3.3) it comes in to between 2.2 and 2.4.
        Assert.Equal(3.45f, Vector3.Distance(camera.position, player.position), 2);
        Game.Run("move Player -30 -1.5 3.3\nwait 2");
        Assert.InRange(Vector3.Distance(camera.position, player.position), 2.2f, 2.4f);
        Game.Run("move Player -60 0 0\naxis Mouse Y 1\nsend OrbitCamera SetFOV 30\nwait 2");
        // Holding Mouse Y at 1 tilts the camera to a pitch of 330, which is how the 0 to 360 range
        // of eulerAngles gives -30; SetFOV 30 brings the field of view below 40.
        Assert.Equal(330, camera.rotation.eulerAngles.x, 1);
        Assert.True(Game.Get<Camera>("OrbitCamera").fieldOfView < 40);
        // With Mouse Y released and Mouse X held at 1, the yaw turns to between 30 and 50 degrees
        // within 0.1 s.
        Game.Run("axis Mouse Y 0\naxis Mouse X 1\nwait 0.1");
        Assert.InRange(camera.rotation.eulerAngles.y, 30, 50);
    }

    [Fact]
    public void Explosions_are_short_lived()
    {
        Game.Start();
        // A rocket fired from (20, 0, 15) has hit by 2.7 s; ExplosionDamage is gone within 1.1 s
        // more, and Explosion within another second.
        Game.Run(Game.Level(1) + "move Player 20 0 15\nclick Rocket\nwait 2.7");
        Assert.NotNull(Game.Find("ExplosionDamage(Clone)"));
        Assert.Contains("destroyed ExplosionDamage(Clone)", Game.Run("wait 1.1"));
        Assert.Contains("destroyed Explosion(Clone)", Game.Run("wait 1"));
    }

    [Fact]
    public void Saved_flags_survive_a_restart_as_1_or_0()
    {
        Game.Start();
        Constant.SetFriend1Status(true);
        Constant.SetWifeStatus(true);
        Constant.SetPuppiesAdult(true);
        Constant.SetRateUsStatus(true);
        Constant.SetFriend2Status(false);
        // Each setter writes a pref, and Program.Start on the same file reloads them, so the true
        // flags read back as true, and the false one is saved in the file as friend2=0.
        Program.Start(Game.File);
        Assert.True(Constant.Getfriend1Status() && Constant.GetWifeStatus() && Constant.GetPuppiesAdult() && Constant.GetRateUsStatus());
        Assert.False(Constant.Getfriend2Status());
        Assert.Contains("friend2=0", System.IO.File.ReadAllText(Game.File));
    }
}

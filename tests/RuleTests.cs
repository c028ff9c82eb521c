/*
 * Each test starts the game with Game.Start, optionally seeding saved preferences as
 * newline-separated key=value pairs, then drives it with Game.Run scripts of newline-separated
 * commands such as wait, click, move, send and look. Game.Menu, Game.Level and Game.KillBoth are
 * script fragments joined into these runs. Assertions check the returned text of what was seen,
 * PlayerPrefs values, or fields of components looked up by object name.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void Splash_with_an_empty_movie_name_plays_no_movie()
    {
        Game.Start();
        // The name is cleared before any wait, so the splash goes straight to MainMenu.
        Game.Get<GameSplash>("Splash").videoName = "";
        var seen = Game.Run("wait 0.5");
        Assert.DoesNotContain("movie", seen);
        Assert.Contains("scene MainMenu", seen);
    }

    [Fact]
    public void Saved_off_flags_keep_music_and_clicks_silent_and_removed_ads_hide_their_button()
    {
        Game.Start("MenuMusic=1\nSound=1\nRemoveAds=1");
        var seen = Game.Run(Game.Menu + "click RateUs\nclick Play\nclick Level1\nwait 0.1");
        Assert.DoesNotContain("sound", seen);
        Assert.DoesNotContain("RemoveAds", Game.Run("look"));
    }

    [Fact]
    public void Only_winning_the_highest_unlocked_level_unlocks_the_next()
    {
        Game.Start("unlockLevel=3");
        // Level 1 is below the saved unlockLevel of 3, so the win shows LevelComplete but leaves
        // the value at 3.
        Assert.Contains("shown LevelComplete", Game.Run(Game.Level(1) + Game.KillBoth));
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void The_12th_level_won_goes_back_to_the_main_menu()
    {
        Game.Start("unlockLevel=12");
        Game.Run(Game.Level(12));
        Assert.Contains("scene MainMenu", Game.Run(Game.KillBoth));
        // Winning level 12 still raises unlockLevel to 13.
        Assert.Equal(13, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void Rate_us_prompt_shows_after_level_2_until_answered_once()
    {
        Game.Start("unlockLevel=2");
        Assert.Contains("shown RatePrompt", Game.Run(Game.Level(2) + Game.KillBoth));
        Game.Run("click Later");
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        // Pause then Home already lands on the menu, so the Game.Menu prefix is cut from the level
        // script.
        var seen = Game.Run("click Pause\nclick Home\nwait 0.1" + "\n" + Game.Level(2).Substring(Game.Menu.Length) + Game.KillBoth);
        Assert.Contains("shown LevelComplete", seen);
        Assert.DoesNotContain("shown RatePrompt", seen);
    }

    [Fact]
    public void Levels_9_to_12_get_240_s()
    {
        Game.Start("unlockLevel=12");
        // Level 10 falls inside the 9 to 12 band.
        Game.Run(Game.Level(10, 1));
        Assert.Equal(240, Game.Get<GamePlayHud>("HUD").MaxTIme);
    }

    [Fact]
    public void Patrols_wrap_only_with_ping_pong_and_a_walk_clip_is_picked_only_when_none_plays()
    {
        Game.Start();
        var seen = Game.Run(Game.Level(1) + "move Player -60 0 0\nwait 60");
        // Samples Enemy1's local z every 0.5 s, sixteen times; a sample is 0 when that wait
        // produced any output.
        var z = Enumerable.Range(0, 16).Select(_ => Game.Run("wait 0.5") == "" ? Game.Find("Enemy1").transform.localPosition.z : 0).ToList();
        // Once z reaches 45.5, a later sample under 40.5 shows the patrol turned back.
        Assert.Contains(z.SkipWhile(p => p < 45.5f), p => p < 40.5f);
        Assert.Equal(46, Game.Find("Enemy2").transform.localPosition.z);
        Assert.DoesNotContain("exception", seen);
        // Expects between 10 and 20 walk clip starts over the 60 s wait.
        Assert.InRange(Regex.Matches(seen, "animation Enemy1: walk").Count, 10, 20);
        Assert.Contains("animation Enemy1: walkAndLook", seen);
    }

    [Fact]
    public void Explosion_damage_lands_at_most_once_in_3_s()
    {
        Game.Start();
        // Of three hits inside 2.9 s only the first lands, leaving 90.
        Game.Run(Game.Level(1) + "send Enemy1 explosionDamage 10\nsend Enemy1 explosionDamage 10\nwait 2.9\nsend Enemy1 explosionDamage 10");
        Assert.Equal(90, Game.Get<HealthManager>("Enemy1").totalHealth);
        // The fourth hit comes 3.1 s after the first, so it lands, leaving 80.
        Game.Run("wait 0.2\nsend Enemy1 explosionDamage 10");
        Assert.Equal(80, Game.Get<HealthManager>("Enemy1").totalHealth);
    }

    [Fact]
    public void A_rocket_with_no_enemy_left_flies_to_its_no_target_point()
    {
        Game.Start();
        Game.Run(Game.Level(1) + Game.KillBoth + "wait 2\nmove Player -60 0 0\nclick Rocket\nwait 3");
        // Replacing the y value -33.45 with 0 means only x and z are compared.
        Assert.Equal("(-60, 0, 43)", Game.Find("Missile(Clone)").transform.position.ToString().Replace("-33.45", "0"));
    }

    [Fact]
    public void DisableMe_hides_its_object_again_on_each_enable()
    {
        Game.Start();
        Game.Run(Game.Menu);
        var flash = new GameObject("Flash");
        // With destroy off the object is only hidden, which the last assert confirms.
        flash.AddComponent<DisableMe>().destroy = false;
        Game.Run("wait 2.1");
        Assert.False(flash.activeSelf);
        // Re-enabling it must start the hiding again.
        flash.SetActive(true);
        Game.Run("wait 2.1");
        Assert.False(flash.activeSelf);
        Assert.True(flash != null);
    }
}

/*
 * Holds game-wide state as static fields and PlayerPrefs key strings, and wraps six on/off
 * settings in paired Set/Get methods that save them as integers. The static fields act as shared
 * runtime state that any script can read or overwrite, and they keep their values across scene
 * loads. The string fields are either keys or display text. GamePlayHud reads the objective texts,
 * the rate-us and music flags, and the package name from here. Each Get method reads its key back
 * with PlayerPrefs.GetInt, so a key that was never saved reads as 0 and therefore as false.
 */
using UnityEngine;

public static class Constant
{

    /// <summary>
    /// Nothing in this class writes these runtime values to PlayerPrefs, so they start from these
    /// initializers each time the program starts.
    /// </summary>
    public static int currentLevel = 1;
    public static int totalLevel = 30;
    public static int totalEpisodeLevel = 10;
    public static int NumberOfLeveUnlock = 1;
    public static bool IsPuppyHave = false;
    public static int Selected_Level;
    public static int MaxEnergy = 7;
    public static float xp = 0f;
    public static float Currenthealth=0f;
    public static float maxHealth=0f;
    public static int EnemyTaskLevelBase;
    public static string CurrentScene;

    /// <summary>
    /// Strings from here down are mostly keys or fixed text. The ones the methods below pass to
    /// PlayerPrefs name the saved entries, so renaming one leaves values saved under the old name
    /// unread.
    /// </summary>
    public static string level = "Level";
    public static string Episode = "Episode";

    //Player XP
    public static string XP = "PlayerXP";
    /// <summary>
    /// MaxXP is a key string, while MaxXp two lines below is a float value; the two names differ
    /// only in case.
    /// </summary>
    public static string MaxXP = "MaxXp";
    public static string PlayerLevel = "PlayerLevel";
    public static float CurrentXP = 0f;
    public static float MaxXp = 0f;
    public static int Playerlevel = 0;

    //Friends
    public static string Friend1 = "friend1";
    public static string Friend2 = "friend2";
    public static string Wife = "Wife";
    public static string PuppyCount = "Puppies";
    public static string PuppyAdult = "Adult";


    /// <summary>
    /// Stores true as 1 and false as 0 under the PuppyAdult key; every setter in this class uses
    /// this same encoding.
    /// </summary>
    public static void SetPuppiesAdult(bool state)
    {
        PlayerPrefs.SetInt(PuppyAdult, (state ? 1 : 0));
    }
    /// <summary>
    /// Only a stored 1 reads as true. A missing key returns PlayerPrefs' default of 0, and any
    /// other integer stored under this key also reads as false.
    /// </summary>
    public static bool GetPuppiesAdult()
    {
        int result = PlayerPrefs.GetInt(PuppyAdult);
        if (result == 1)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Uses the same 1/0 encoding as SetPuppiesAdult, under the Friend1 key.
    /// </summary>
    public static void SetFriend1Status(bool state)
    {
        PlayerPrefs.SetInt(Friend1, (state ? 1 : 0));
    }
    /// <summary>
    /// Reads false until SetFriend1Status(true) has been saved, because an unsaved key returns 0.
    /// </summary>
    public static bool Getfriend1Status()
    {
        int result = PlayerPrefs.GetInt(Friend1);
        if (result == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the same 1/0 encoding under the Friend2 key.
    /// </summary>
    public static void SetFriend2Status(bool state)
    {
        PlayerPrefs.SetInt(Friend2, (state ? 1 : 0));
    }
    /// <summary>
    /// Only a stored 1 reads as true; an unsaved key reads as false.
    /// </summary>
    public static bool Getfriend2Status()
    {
        int result = PlayerPrefs.GetInt(Friend2);
        if (result == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the same 1/0 encoding under the Wife key.
    /// </summary>
    public static void SetWifeStatus(bool state)
    {
        PlayerPrefs.SetInt(Wife, (state ? 1 : 0));
    }
    /// <summary>
    /// Reads false until SetWifeStatus(true) has been saved.
    /// </summary>
    public static bool GetWifeStatus()
    {
        int result = PlayerPrefs.GetInt(Wife);
        if (result == 1)
        {
            return true;
        }
        return false;
    }

    //Audios
    public static string MenuMusic = "MenuMusic";
    public static string GamePlayMusic = "GamePlayMusic";
    public static string Sound = "Sound";
    public static string RateUs = "RateUs";
    /// <summary>
    /// Writes under the MenuMusic key. GamePlayHud.Start plays its gameplay music only when
    /// GetMusicStatus returns false, so storing true here silences that music. A fresh install
    /// reads 0, so the music plays.
    /// </summary>
    public static void SetMusicStatus(bool state)
    {
        PlayerPrefs.SetInt(MenuMusic, (state ? 1 : 0));
    }
    public static bool GetMusicStatus()
    {
        int result = PlayerPrefs.GetInt(MenuMusic);
        if (result == 1)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Saves the sound flag under the Sound key with the same 1/0 encoding.
    /// </summary>
    public static void SetSoundStatus(bool state)
    {
        PlayerPrefs.SetInt(Sound, (state ? 1 : 0));
    }
    public static bool GetSoundStatus()
    {
        int result = PlayerPrefs.GetInt(Sound);
        if (result == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// GamePlayHud sets this to true from both its RateUs and RateUsLater buttons. Either choice
    /// therefore stops the rate prompt, which appears after level 2, from showing again.
    /// </summary>
    public static void SetRateUsStatus(bool state)
    {
        PlayerPrefs.SetInt(RateUs, (state ? 1 : 0));
    }
    public static bool GetRateUsStatus()
    {
        int result = PlayerPrefs.GetInt(RateUs);
        if (result == 1)
        {
            return true;
        }
        return false;
    }

    //Player 
    public static string PlayerCoins = "Coins";
    /// <summary>
    /// PlayerEnergy is the key string, and Energy below is a separate in-memory value; nothing in
    /// this class connects the two.
    /// </summary>
    public static string PlayerEnergy = "PlayerEnergy";
    public static int Energy = 0;
    public static string EnergyTime = "sysString";
    public static string EnergyTimeInSeconds = "TimerInSeconds";

    //Scenes
    public static string HomeScreen = "MainMenu";
    /// <summary>
    /// These are scene name strings. GamePlayHud loads its scenes by literal names, not through
    /// these fields, so editing these fields does not change which scenes it loads.
    /// </summary>
    public static string GameplayScreen = "GamePlay";
    public static string LoadingScreen = "Loading";

    //Level based Enemy Informantion
    public static int LevelBaseCoins;

    //Level 2
    public static int HenTaskToKill;
    /// <summary>
    /// These per-level kill counts have no initializer, so they hold 0 until they are assigned.
    /// </summary>
    public static int RabitTaskToKill;
    //Level 3
    public static int SheepTaskToKill;
    public static int StagTaskToKill;
    //Level 4
    public static int ZebraTaskToKill;
    public static int CowTaskToKill;
    //Level 5
    public static int crocodileTaskToKill;
    public static int WolfTaskToKill;
    //Level 6
    public static int BearTaskToKill;
    public static int ElephantTaskToKill;
    //Level 7
    public static int RhinoTaskToKill;
    public static int FoxTaskToKill;
    //Level 8
    public static int PantherTaskToKill;
    public static int LionTaskToKill;
    

    //Level 11
    public static int puppyCount;

    //Level 12
    public static float PlayerCurrentXP;
    /// <summary>
    /// GamePlayHud.OnNextPressed sets this to true just before it reloads the gameplay scene.
    /// Because it is static, the value survives that scene load.
    /// </summary>
    public static bool Isnext;

    //HUd
    public static bool IsFirstTimeEnergyDeduct = false;
    public static bool IsAdDisplayed = false;
    public static bool  IsWaterDrank = false;
    public static bool IsDialogShow = false;

    public static int TotalEnemyToKIll = 0;
    public static bool isPlayerAttack = false;
    public static bool IsPlayerCanMove = false;
    public static bool IsNeXtLevelUnlock = false;
    /// <summary>
    /// These are fixed tip texts, stored exactly as they are meant to be displayed.
    /// </summary>
    public static string Tip1 = "Tip: Hunt if needed to get food. Find water and fullfil your thirst."; 
    public static string Tip2 = "Tip: Keep collecting your food and drink water when required.";
    public static string Tip3 = "Tip: Maintain your energy & thirst as this is the key to survive.";

    /// <summary>
    /// GamePlayHud.ShowObjective copies ObjectiveLvl1 through ObjectiveLvl12 into its objective
    /// Text, chosen by the selected level. ShowObjective does not read the higher-numbered texts.
    /// </summary>
    public static string ObjectiveLvl1 = "A man is planning to kill Defense Attorny. Stop him before movie ends.";
    public static string ObjectiveLvl2 = "Reverse flash sent a thief to rob City Car Center. Stop him. ";
    public static string ObjectiveLvl3 = "Some People Kidnapped a boy, Use Your Flash Speed Power and rescue him. They are hidding at Car Garage.";
    public static string ObjectiveLvl4 = "Men send py Reverse flash are robbing a bank. Use your flash speed and stop them";
    public static string ObjectiveLvl5 = "Terriost are harrasing the people outisde shopping mall, Use Your Flash Speed, Power and stop them";
    public static string ObjectiveLvl6 = "Reverse Flash send his followers to go and harras people, use your flash speed and get there as fast as you can and help people.";
    public static string ObjectiveLvl7 = "Mob person send by Reverse flash started a fire at mall. Go and save people.";
    public static string ObjectiveLvl8 = "Reverse flash kidnap the Commissioner boy to blackmail him. Use your flash speed and super power to rescue him.";
    public static string ObjectiveLvl9 = "Some people are planning to attack city. Go and stop them.";
    public static string ObjectiveLvl10 = "Friends of Reverse Flash are Robbing shops and about to set fire to petrol pump. Go, use your flash speed and sheer power and stop them.";
    public static string ObjectiveLvl11 = "A mob sent by reverse flash attacked the City school. Go and save kids and be a hero.";
    public static string ObjectiveLvl12 = "your chance to take revenge. Reverse flash is outside Pizza hut. Go and kill him.";
    public static string ObjectiveLvl13 = "Some killers with help of Reverse FLash Are trying to break into Jail to help their friends break out, Go and stop them";
    public static string ObjectiveLvl14 = "Your Family is underAttack by People sent by Reverse flash in a shopping mall, Go and save your family.";
    public static string ObjectiveLvl15 = "Go and Kill the Reverse Flash(Evil boss) before he hurts your Family";


    //Package name
    public static string Package_Name = "com.example.superhero.flash.hero.speedhero.light.speed.fighting.game";

    //InApp purchase packages
    public static string InApp_Package01 = "coins2000";
    /// <summary>
    /// These are identifier strings for purchasable items. The digits in the coin identifiers are
    /// part of the text and are not read as numbers here.
    /// </summary>
    public static string InApp_Package02 = "coins4000";
    public static string InApp_Package03 = "coins6000";
    public static string InApp_Package04 = "coins10000";
    public static string InApp_Package05 = "coins20000";
    public static string InApp_Package06 = "coins50000";
    public static string InApp_Package07 = "unlocklevels";
    public static string InApp_Package08 = "unlockepisode1";
    public static string InApp_Package09 = "unlockepisode2";
    public static string InApp_Package10 = "unlockepisode3";
    public static string InApp_Package11 = "removeads";
    /// <summary>
    /// These are fixed integer amounts kept in memory only, with no PlayerPrefs key of their own.
    /// </summary>
    public static int NextLevelUnlockValue = 1500;
    public static int EnergyRefillValue = 1000;
    public static int DogAttack=20;
}

/*
 * Keeps the game's persistent progress, settings and upgrade levels in static fields so any script
 * can read or change them without a reference, and mirrors them to ES2 storage. The first
 * instance's Awake loads each stored value, or writes the field's initial value when no entry
 * exists yet, so every key is present after the first run. SaveGame writes all the fields back
 * under the same keys. It runs when the app pauses or quits, and other code can also call it
 * directly.
 */
using UnityEngine;

public class VariableSave : MonoBehaviour {
	/// <summary>
	/// These initializers are the first-run defaults. Sound, stage and the three skill fields start
	/// at 1, the bool starts true, and fields without an initializer start at 0. Awake saves these
	/// values whenever their key is missing.
	/// </summary>
	public static int key_sound = 1;
    public static int key_stage = 1;
    public static int key_tower;
    public static int key_Star_All = 0;
    public static int key_skillFire = 1;
    public static int key_skillIce = 1;
    public static int key_SkillRecover = 1;
    public static string _idLeaderBoard = "YOUR_LEADERBOARD_ID";
    public static int upgradeBow1;
    public static int upgradeBow2;
    public static int upgradeBow3;
    public static int key_Wall = 0;
    public static int upgradeEffBow1;
    public static int upgradeEffBow2;
    public static int upgradeEffBow3;
    public static int upgradePlayer1;
    public static int upgradePlayer2;
    public static int upgradePlayer3;
    public static int key_HeroGirl;
    /// <summary>
    /// RemoveAds, Rate, isFirst and index are stored under "ads", "rate", "key_isFirst" and
    /// "key_index" rather than under their field names, so those keys must stay matched between
    /// Awake and SaveGame.
    /// </summary>
    public static int RemoveAds;
   	public static int Rate;
    /// <summary>
    /// Set by the first Awake to run. DontDestroyOnLoad keeps it alive across scene loads.
    /// </summary>
    public static VariableSave instance;
    public static bool isFirst = true;
    public static int index;
	void Awake () 
    {
		// A second copy, for example from reloading a scene that holds this object, destroys
		// itself and returns before loading. That way storage is read only once, and values
		// changed in memory but not yet saved are not replaced by older stored ones.
		if(instance != null && instance != this) 
        {
			Destroy (this.gameObject);
			return; 
		} else {
			instance = this; 
		}
		// Keeps this object across scene loads so its pause and quit handlers go on saving.
		DontDestroyOnLoad(this.gameObject);
        // Each block either loads the stored value into its static field or, on first run, writes
        // the field's initial value so the key exists for later loads.
        if (ES2.Exists("key_tower"))
            key_tower = ES2.Load<int>("key_tower");
        else
            ES2.Save<int>(key_tower, "key_tower");
        if (ES2.Exists("key_sound"))
            key_sound = ES2.Load<int>("key_sound");
        else
            ES2.Save<int>(key_sound, "key_sound");
        if (ES2.Exists("key_Star_All"))
            key_Star_All = ES2.Load<int>("key_Star_All");
        else
            ES2.Save<int>(key_Star_All, "key_Star_All");
        if (ES2.Exists("key_stage"))
            key_stage = ES2.Load<int>("key_stage");
        else
            ES2.Save<int>(key_stage, "key_stage");
        if (ES2.Exists("key_skillFire"))
            key_skillFire = ES2.Load<int>("key_skillFire");
        else
            ES2.Save<int>(key_skillFire, "key_skillFire");
        if (ES2.Exists("key_skillIce"))
            key_skillIce = ES2.Load<int>("key_skillIce");
        else
            ES2.Save<int>(key_skillIce, "key_skillIce");
        if (ES2.Exists("key_SkillRecover"))
            key_SkillRecover = ES2.Load<int>("key_SkillRecover");
        else
            ES2.Save<int>(key_SkillRecover, "key_SkillRecover");
        if (ES2.Exists("upgradeBow1"))
            upgradeBow1 = ES2.Load<int>("upgradeBow1");
        else
            ES2.Save<int>(upgradeBow1, "upgradeBow1");
        if (ES2.Exists("upgradeBow2"))
            upgradeBow2 = ES2.Load<int>("upgradeBow2");
        else
            ES2.Save<int>(upgradeBow2, "upgradeBow2");
        if (ES2.Exists("upgradeBow3"))
            upgradeBow3 = ES2.Load<int>("upgradeBow3");
        else
            ES2.Save<int>(upgradeBow3, "upgradeBow3");
        if (ES2.Exists("key_Wall"))
            key_Wall = ES2.Load<int>("key_Wall");
        else
            ES2.Save<int>(key_Wall, "key_Wall");
        if (ES2.Exists("upgradeEffBow1"))
            upgradeEffBow1 = ES2.Load<int>("upgradeEffBow1");
        else
            ES2.Save<int>(upgradeEffBow1, "upgradeEffBow1");
        if (ES2.Exists("upgradeEffBow2"))
            upgradeEffBow2 = ES2.Load<int>("upgradeEffBow2");
        else
            ES2.Save<int>(upgradeEffBow2, "upgradeEffBow2");
        if (ES2.Exists("upgradeEffBow3"))
            upgradeEffBow3 = ES2.Load<int>("upgradeEffBow3");
        else
            ES2.Save<int>(upgradeEffBow3, "upgradeEffBow3");
        if (ES2.Exists("upgradePlayer1"))
            upgradePlayer1 = ES2.Load<int>("upgradePlayer1");
        else
            ES2.Save<int>(upgradePlayer1, "upgradePlayer1");
        if (ES2.Exists("upgradePlayer2"))
            upgradePlayer2 = ES2.Load<int>("upgradePlayer2");
        else
            ES2.Save<int>(upgradePlayer2, "upgradePlayer2");
        if (ES2.Exists("upgradePlayer3"))
            upgradePlayer3 = ES2.Load<int>("upgradePlayer3");
        else
            ES2.Save<int>(upgradePlayer3, "upgradePlayer3");
        if (ES2.Exists("key_HeroGirl"))
            key_HeroGirl = ES2.Load<int>("key_HeroGirl");
        else
            ES2.Save<int>(key_HeroGirl, "key_HeroGirl");
        if (ES2.Exists("ads"))
            RemoveAds = ES2.Load<int>("ads");
        else
            ES2.Save<int>(RemoveAds, "ads");
        if (ES2.Exists("rate"))
            Rate = ES2.Load<int>("rate");
        else
            ES2.Save<int>(Rate, "rate");
        if (ES2.Exists("key_isFirst"))
            isFirst = ES2.Load<bool>("key_isFirst");
        else
            ES2.Save<bool>(isFirst, "key_isFirst");
        // Unlike the other blocks, this one writes a literal 0 instead of the field; the two are
        // equal because index has no initializer.
        if (ES2.Exists("key_index"))
            index = ES2.Load<int>("key_index");
        else
            ES2.Save<int>(0, "key_index");
    }
    /// <summary>
    /// Unity passes true when the app goes to the background and false when it resumes. Saving only
    /// on true covers mobile apps that are killed while paused, where OnApplicationQuit may not
    /// run.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        SaveGame();
    }
    void OnApplicationQuit()
    {
        SaveGame();
    }
    /// <summary>
    /// Static, so gameplay code can save right after a change without the instance. It writes every
    /// field that Awake loads, under the same keys.
    /// </summary>
    public static void SaveGame()
    {
        ES2.Save<int>(key_tower, "key_tower");
        ES2.Save<int>(key_sound, "key_sound");
        ES2.Save<int>(key_Star_All, "key_Star_All");
        ES2.Save<int>(key_stage, "key_stage");
        ES2.Save<int>(key_skillFire, "key_skillFire");
        ES2.Save<int>(key_skillIce, "key_skillIce");
        ES2.Save<int>(key_SkillRecover, "key_SkillRecover");
        ES2.Save<int>(upgradeBow1, "upgradeBow1");
        ES2.Save<int>(upgradeBow2, "upgradeBow2");
        ES2.Save<int>(upgradeBow3, "upgradeBow3");
        ES2.Save<int>(key_Wall, "key_Wall");
        ES2.Save<int>(upgradeEffBow1, "upgradeEffBow1");
        ES2.Save<int>(upgradeEffBow2, "upgradeEffBow2");
        ES2.Save<int>(upgradeEffBow3, "upgradeEffBow3");
        ES2.Save<int>(upgradePlayer1, "upgradePlayer1");
        ES2.Save<int>(upgradePlayer2, "upgradePlayer2");
        ES2.Save<int>(upgradePlayer3, "upgradePlayer3");
        ES2.Save<int>(key_HeroGirl, "key_HeroGirl");
        ES2.Save<int>(index, "key_index");
        ES2.Save<bool>(isFirst, "key_isFirst");
        ES2.Save<int>(RemoveAds, "ads");
        ES2.Save<int>(Rate, "rate");
    }
}

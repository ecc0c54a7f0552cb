/*
 * Gives each test a fresh start of the game. The constructor points the save folder at a new
 * temporary directory, captures console output, and resets the saved values and GameManager fields
 * that tests change before it starts the Session. Tests drive the game with Run, Scene and Spawn
 * and find objects by name in Engine.Objects; Dispose restores the console and deletes the folder.
 * Because this state is static and shared, the assembly runs tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new start of the game in an empty save folder, driven by the example's commands; what the stand-ins print is
/// kept for the test to read.
/// </summary>
public abstract class Play : IDisposable
{
    /// <summary>
    /// Kept so that Dispose can put the real console back.
    /// </summary>
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();
    /// <summary>
    /// A new GUID for each instance keeps the saves of each test apart.
    /// </summary>
    private readonly string saves = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    protected readonly Session session = new Session();

    protected Play()
    {
        // The Application stub's persistentDataPath reads this variable, so saves go to the
        // temporary folder.
        Environment.SetEnvironmentVariable("GAME_SAVE_DIR", saves);
        Console.SetOut(output);
        // Static saved values outlive a test within one process, so each is reset here.
        VariableSave.key_sound = 1;
        VariableSave.key_stage = 1;
        VariableSave.key_tower = 0;
        VariableSave.key_Star_All = 0;
        VariableSave.key_skillFire = 1;
        VariableSave.key_skillIce = 1;
        VariableSave.key_SkillRecover = 1;
        VariableSave.upgradeBow1 = VariableSave.upgradeBow2 = VariableSave.upgradeBow3 = 0;
        VariableSave.upgradeEffBow1 = VariableSave.upgradeEffBow2 = VariableSave.upgradeEffBow3 = 0;
        VariableSave.upgradePlayer1 = VariableSave.upgradePlayer2 = VariableSave.upgradePlayer3 = 0;
        VariableSave.key_Wall = 0;
        VariableSave.key_HeroGirl = 0;
        VariableSave.Rate = 0;
        VariableSave.index = 0;
        GameManager game = GameManager.GetInstance();
        game.SelectBow = 1;
        game.stage = 1;
        game.Score = 0;
        game.intCountGame = 0;
        game.star = new int[50];
        game.AllEnemy.Clear();
        Advertisement.viewerResult = ShowResult.Finished;
        ISN_Singleton<IOSInAppPurchaseManager>.Instance.paying = false;
        // Started last so that it sees the reset values.
        session.Start();
    }

    /// <summary>
    /// Runs the commands and gives what they printed.
    /// </summary>
    protected string Run(params string[] lines)
    {
        // Offset into the captured text, so only what this call prints is returned.
        int from = output.GetStringBuilder().Length;
        foreach (string line in lines)
        {
            // A command the session rejects fails the test; only quit may return false.
            Assert.True(session.Run(line) || line == "quit");
        }
        return output.ToString().Substring(from);
    }

    protected string Scene(string name)
    {
        return Run("scene " + name);
    }

    protected static GameObject Obj(string name)
    {
        // First throws when no object has the name, and with several it gives the first.
        return Engine.Objects.First(o => o.name == name);
    }

    protected static GameObject[] All(string name)
    {
        return Engine.Objects.Where(o => o.name == name).ToArray();
    }

    protected static string Text(string name)
    {
        return Obj(name).GetComponent<tk2dTextMesh>().text;
    }

    protected Enemy Spawn(int type, float x)
    {
        // Invariant culture writes -4.8 with a dot in the command.
        Assert.True(session.Run("spawn " + type + " " + x.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        return Engine.Objects.Last(o => o.name == "Enemy" + type + "(Clone)").GetComponent<Enemy>();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        // The game may never have created the folder, so it is deleted only if it exists.
        if (Directory.Exists(saves))
        {
            Directory.Delete(saves, true);
        }
    }
}

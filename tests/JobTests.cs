/*
 * Runs the scene through typed lines and checks the texts, active objects, positions and flags.
 * Before each test the working directory is moved to a new temporary folder, so every test starts
 * from an empty PlayerPrefs file. Launch can be called again in the middle of a test to act as a
 * restart that reads from that file. The helpers read state by object name. An object holding a
 * Text has the name of the script field it was made for.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// data's stock is static and PlayerPrefs is a file: no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays typed lines through the start's scene, from a PlayerPrefs file of its own.</summary>
public abstract class SceneTest
{
    protected Scene scene;

    protected SceneTest()
    {
        // PlayerPrefs writes to a file in the working directory, so this gives each test an empty
        // store.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Launch();
    }

    /// <summary>A new run of the game: data loads the saved values again, as in a new process.</summary>
    protected void Launch()
    {
        // The field is private and static, so reflection is the only way to reset it; if it is
        // renamed, GetField returns null and SetValue throws.
        typeof(data).GetField("loaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        scene = new Scene();
    }

    protected void Run(params string[] lines)
    {
        foreach (var line in lines) { scene.Run(line); }
    }

    protected string Shown(string text) => scene.objects[text].GetComponent<Text>().text;

    protected bool On(string name) => scene.objects[name].activeSelf;

    /// <summary>
    /// A flag that was never set reads as false, not as a missing key.
    /// </summary>
    protected bool Flag(string name) => scene.objects["player"].GetComponent<Animator>().flags.GetValueOrDefault(name);
}

public class JobTests : SceneTest
{
    [Fact]
    public void Trade()
    {
        Run("birga OnTriggerEnter", "frames 1 E", "exchange InputMenu 1", "exchange pokypka", "exchange pluseSumm", "exchange pluseSumm", "exchange Zacaz");
        Assert.Equal("2 20 16 30 11 50 40", string.Join(" ", Shown("text1"), Shown("text_r_b"), Shown("text_r_s"),
            Shown("text_g_b"), Shown("text_g_s"), Shown("text_b_b"), Shown("text_b_s")));
        Assert.True(On("confirm") && On("obrabotka") && !On("klik_stop"));
        Run("button OnMouseUpAsButton");
        // Money falls from the 100 that TradeRuleTests sees untouched to 60.
        Assert.Equal(("60", "2", "0"), (Shown("textmany"), Shown("textruda"), Shown("text1")));
        Assert.True(On("klik_stop") && !On("obrabotka") && !On("window"));
    }

    [Fact]
    public void Walk()
    {
        var player = scene.objects["player"].transform;
        Run("frames 1", "frames 50 W");
        // The third argument rounds both values to three decimal places before comparing them.
        Assert.Equal(2.2, player.position.z, 3);
        Assert.True(Flag("walk") && !Flag("run"));
        Run("frames 50 LeftShift W");
        // With LeftShift added, z moves 5 in the same 50 frames, from 2.2 to 7.2.
        Assert.Equal(7.2, player.position.z, 3);
        Assert.True(Flag("walk") && Flag("run"));
        Run("frames 50 S");
        // Holding S moves the player back 2.2, from 7.2 to 5.
        Assert.Equal(5, player.position.z, 3);
        Assert.True(Flag("walking back") && !Flag("walk"));
        Run("frames 50 D");
        Assert.Equal(100, player.heading, 3);
        Assert.True(Flag("turn right") && Flag("idle"));
        Run("frames 25 A");
        // D gave 100 degrees in 50 frames, which is 2 a frame; 25 frames of A take 50 off and
        // leave 50.
        Assert.Equal(50, player.heading, 3);
        Assert.True(Flag("turn left"));
        // Space was not held in the previous frame, so this single frame counts as a key press.
        Run("frames 1 Space");
        Assert.True(Flag("jump"));
    }

    [Fact]
    public void DriveTheShip()
    {
        var ship = scene.objects["ship"].transform;
        Run("frames 50 I");
        Assert.Equal(-0.2, ship.position.x, 3);
        Run("frames 50 O", "frames 25 P");
        Assert.Equal(50, ship.heading, 3);
    }

    [Fact]
    public void OpenTheExchange()
    {
        Run("birga OnTriggerEnter", "frames 5");
        Assert.True(On("prompt") && !On("window"));
        Run("birga OnTriggerExit");
        Assert.False(On("prompt"));
        Run("birga OnTriggerEnter", "frames 1 E");
        Assert.True(On("window") && !On("prompt"));
    }

    [Fact]
    public void StockAndMoneyAreSavedOnQuit()
    {
        Run("hud Add_ruda", "hud Add_gas", "hud Add_gas", "exchange InputMenu 3", "exchange pokypka", "exchange pluseSumm", "button OnMouseUpAsButton");
        Assert.Equal(("1", "2", "50", "1"), (Shown("textruda"), Shown("textgas"), Shown("textmany"), Shown("texttoplivo")));
        Run("travel aster", "travel Fly");
        // A new Scene without Quit or Launch keeps data's static values, so stock and money carry
        // over while fuel shows what Fly used.
        scene = new Scene();
        Run("frames 1");
        Assert.Equal(("1", "2", "50", "0"), (Shown("textruda"), Shown("textgas"), Shown("textmany"), Shown("texttoplivo")));
        scene.Quit();
        // Launch after Quit reloads from the file, so the same values prove that quitting saved
        // them.
        Launch();
        Run("frames 1");
        Assert.Equal(("1", "2", "50", "0"), (Shown("textruda"), Shown("textgas"), Shown("textmany"), Shown("texttoplivo")));
    }

    [Fact]
    public void Travel()
    {
        Run("exchange InputMenu 3", "exchange pokypka", "exchange pluseSumm", "exchange pluseSumm", "button OnMouseUpAsButton");
        Run("travel aster", "travel Fly");
        Assert.Equal(("asrer", "1"), (SceneManager.loaded, Shown("texttoplivo")));
        Run("travel upiter", "travel Fly");
        Assert.Equal(("upiter", "0"), (SceneManager.loaded, Shown("texttoplivo")));
        Run("travel StartG");
        Assert.Equal("asrer", SceneManager.loaded);
    }

    [Fact]
    public void ArrivalFiresOnce()
    {
        Run("arrival OnTriggerEnter");
        Assert.True(On("goods") && !On("arrival"));
        scene.objects["goods"].SetActive(false);
        // The arrival object is now off, and SendMessage skips inactive objects, so goods stays
        // off.
        Run("arrival OnTriggerEnter");
        Assert.False(On("goods"));
    }

    [Fact]
    public void InfoPanel()
    {
        // This holds the live dictionary, so the later asserts see every change the messages make.
        var flags = scene.objects["info"].GetComponent<Animator>().flags;
        Assert.False(flags["move"]);
        Run("info open");
        Assert.True(flags["move"]);
        Run("info close");
        Assert.False(flags["move"]);
    }
}

using System.IO;
using UnityEngine;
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
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        scene = new Scene();
    }

    protected void Run(params string[] lines)
    {
        foreach (var line in lines) { scene.Run(line); }
    }

    protected string Shown(string text) => scene.objects[text].GetComponent<Text>().text;

    protected bool On(string name) => scene.objects[name].activeSelf;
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
        Assert.Equal(("60", "2", "0"), (Shown("textmany"), Shown("textruda"), Shown("text1")));
        Assert.True(On("klik_stop") && !On("obrabotka") && !On("window"));
    }
}

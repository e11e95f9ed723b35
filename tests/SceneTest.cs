using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static SceneBuilder;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine: no objects left, timeScale 1, no prefs.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        SceneManager.LoadScene("Test");
        Engine.RunFrame(0);
        Time.timeScale = 1;
        PlayerPrefs.DeleteAll();
    }

    protected static string ActiveScene => SceneManager.GetActiveScene().name;

    /// <summary>The GamePlay scene of a level, wired, loaded and played past the objective's OK.</summary>
    protected static GamePlayScene Play(int level = 1, Action<GamePlayScene> wire = null)
    {
        PlayerPrefs.SetInt("Level", level);
        var game = new GamePlayScene();
        wire?.Invoke(game);
        game.Root.SetActive(true);
        Run(0.1f);
        game.Controller.ObjectiveDialogueOk_Button_Click();
        Run(0.1f);
        return game;
    }
}

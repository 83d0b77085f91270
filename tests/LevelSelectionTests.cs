/*
 * Tests the level selection scene: Open builds and loads scene 1, then the tests check the saved
 * stars on each level's button, the chosen level's objective and goals, and the loading of its
 * scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class LevelSelectionTests : GameTest
{
    LevelSelection selection;

    void Open()
    {
        Host.Scene(1, () => selection = LevelSelection());
        Application.LoadLevel(1);
        Run(1);
    }

    [Fact]
    public void SavedStarsLightTheirLevelsButtons()
    {
        PlayerPrefs.SetInt("Stars0", 3);
        PlayerPrefs.SetInt("Stars2", 1);
        PlayerPrefs.SetInt("Stars5", 2);
        Open();

        // Each button's first three children are its stars; a level with no saved stars lights
        // none.
        var lit = selection.button.Select(button => Enumerable.Range(0, 3).Count(star => button.GetChild(star).gameObject.activeSelf));
        Assert.Equal(new[] { 3, 0, 1, 0, 0, 2 }, lit);
    }

    [Fact]
    public void GoShowsTheChosenLevelsObjectiveAndGoals()
    {
        Open();
        selection.Load_selected(2);
        selection.Go();

        Assert.True(selection.Objective.gameObject.activeSelf);
        Assert.Equal("Try to follow the Jeep", selection.objective.text);
        Assert.Equal(new[] { "Distance =< 26", "Distance >= 36", "Mission Achived " }, selection.messages.Select(text => text.text));
    }

    [Fact]
    public void LoadShowsTheLoadingBarAndOpensTheLevelsScene()
    {
        Open();
        // Level 3 loads scene 4, but the switch waits one frame, during which the loading bar
        // fills.
        selection.Load_selected(3);
        selection.Loadlevel();

        Assert.True(selection.loading.gameObject.activeSelf);
        Assert.Equal(1, Application.loadedLevel);
        Run(1);
        Assert.Equal(1, selection.loadingbar.value);
        Assert.Equal(4, Application.loadedLevel);
    }
}

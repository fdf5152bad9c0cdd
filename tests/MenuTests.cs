/*
 * Drives the game from its first scene through the main menu, its panels, keyboard and gamepad
 * navigation, the options and the loading bar, and checks both the printed output and the live
 * objects left behind. Each Play.Run is a fresh start that deletes the options file unless
 * keepOptions is set, so only the tests that pass it see options saved by an earlier run.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Start, main menu, options, play and button hints.</summary>
public class MenuTests : PlayTest
{
    [Fact]
    public void StartEndsInTheMainMenuWithOneKeptApp()
    {
        string output = Play.Run(null, "2*");
        Assert.Contains("scene Menu Principal", output);
        // Assert.Single also fails if a second __App was created, not only if none exists.
        Assert.Single(Runner.Objects(), o => o.name == "__App");
    }

    [Fact]
    public void StartingAtTheLevelGoesThroughThePreloadScene()
    {
        // Starting at a level rather than the default scene must still pass through preload, give
        // __App its DDOL, and end in the main menu with one __App.
        string output = Play.Run("Niveau 1", "2*");
        Assert.DoesNotContain("Exception", output);
        Assert.Contains("DDOL is on __App", output);
        Assert.Contains("scene Menu Principal", output);
        Assert.Single(Runner.Objects(), o => o.name == "__App");
    }

    [Fact]
    public void PanelButtonsSetTheirBoolsAndBackReturns()
    {
        string output = Play.Run(null, Play.Lines("", "click LoginButton", "show", "escape", "show", "", "click OptionsButton", "show"));
        // Skipping the text before the first marker leaves one piece per show line, in script
        // order, so shows[0] follows the login click, shows[1] the escape and shows[2] the options
        // click.
        string[] shows = output.Split("== frame").Skip(1).ToArray();
        // The trailing newline makes the match end with the line, so a longer bool name on that
        // line would not match.
        Assert.Contains("animator Menu: isLoginIn\n", shows[0]);
        Assert.Contains("animator Menu: isOnMainChoices\n", shows[1]);
        Assert.Contains("animator Menu: isOnOptions\n", shows[2]);
    }

    [Fact]
    public void ArrowsTabAndPadMoveTheSelectionAndEnterClicks()
    {
        string output = Play.Run(null, Play.Lines("", "downArrow", "", "tab", "show", "upArrow", "", "enter", "show"));
        Assert.Contains("selected RegisterButton", output);
        Assert.Contains("animator Menu: isLoginIn", output);

        // This is a separate start, so the gamepad steps begin again from the main menu and not
        // from where the keyboard run left off.
        output = Play.Run(null, Play.Lines("pad:dpad/down", "", "pad:dpad/down", "show", "pad:buttonSouth", "show"));
        Assert.Contains("selected RegisterButton", output);
        Assert.Contains("animator Menu: isRegisterIn", output);
    }

    [Fact]
    public void EnterFlipsTheSelectedToggle()
    {
        Play.Run(null, Play.Lines("", "click VHSToggle", "", "enter"));
        // In the saved-options test a single click leaves effectVHS true, so here the click turns
        // it on and enter turns it off again; the toggle and OptionManager must agree.
        Assert.False(GameObject.Find("VHSToggle").GetComponent<Toggle>().isOn);
        Assert.False(OptionManager.instance.effectVHS);
    }

    [Fact]
    public void SavedOptionsComeBackAtTheNextStart()
    {
        string output = Play.Run(null, Play.Lines("", "type LanguageDropdown Fr", "type ControllerDropdown MouseKeyboard", "click VHSToggle", "click SaveButton", "3*"));
        Assert.True(File.Exists(SavingSystem.path));
        Assert.Contains("text HintNavigateText: Naviguer dans le menu", output);

        // keepOptions stops the options file from being deleted, so this start has to read back
        // the language, controller and VHS choices saved above.
        output = Play.Run(null, "2*", keepOptions: true);
        Assert.Contains("text HintNavigateText: Naviguer dans le menu", output);
        Assert.Equal(ControllerChoice.MouseKeyboard, OptionManager.instance.controller);
        Assert.True(OptionManager.instance.effectVHS);
    }

    [Fact]
    public void ADamagedOptionsFileIsLoggedAndIgnored()
    {
        // The folder may not exist yet, because Play only sets the path.
        Directory.CreateDirectory(Path.GetDirectoryName(SavingSystem.path));
        File.WriteAllText(SavingSystem.path, "not options");
        string output = Play.Run(null, "2*", keepOptions: true);
        // The bad file must be logged as an exception while the menu still comes up in English.
        Assert.Contains("Exception", output);
        Assert.Contains("text HintNavigateText: Navigate in the menu", output);
    }

    [Fact]
    public void PlayFillsTheLoadingBarThenLoadsTheLevel()
    {
        string output = Play.Run(null, Play.Lines("", "click PlayButton", "58*", "8* show"));
        Assert.Contains("slider LoadingBar: 100", output);
        Assert.Contains("scene Niveau 1", output);
    }

    [Fact]
    public void HintsShowTheTextInTheLanguageAndTheDevicesButton()
    {
        string output = Play.Run(null, "2*");
        Assert.Contains("text HintPauseText: Open menu / Pause game", output);
        Assert.Contains("image HintBackButton: key_escape", output);

        output = Play.Run(null, Play.Lines("pad:dpad/down", "", "click OptionsButton", "click SaveButton", "3*"));
        // Only the last frame is checked, because earlier frames of this run can still show the
        // keyboard image.
        Assert.Contains("image HintBackButton: pad_buttonEast", output.Split("== frame").Last());
    }
}

/*
 * xUnit tests drive the example's scene through Program.Press and the stub frame loop, then check
 * the canvases, the covers' positions and alpha, the answer texts, the shown sprite and
 * whichimage. Play builds the scene, runs a first frame, then presses a space-separated list of
 * buttons. Presses pass a deltaTime of 0, so stub time stands still and a coroutine waiting on
 * WaitForSeconds resumes only when a test runs a frame with a positive delta.
 */
using UnityEngine;
using Xunit;

public class ScriptTests
{
    // The scene that the example builds, with its first frame run (Start) and the buttons pressed.
    static Script Play(string buttons)
    {
        var script = Program.Scene();
        // The stub runs Start only on the first Frame, so this runs it before any button's own
        // frame; time stays at 0.
        script.Frame(0);
        return Press(script, buttons);
    }

    static Script Press(Script script, string buttons)
    {
        // RemoveEmptyEntries lets "" or doubled spaces, as in "playgame " + "" + " next", press
        // nothing extra.
        foreach (var button in buttons.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
            Assert.True(Program.Press(script, button, 0));
        return script;
    }

    static void AssertCover(RectTransform cover, float x, float y, float alpha)
    {
        // Three decimal places, since positions such as .66666 are floats.
        Assert.Equal(x, cover.position.x, 3);
        Assert.Equal(y, cover.position.y, 3);
        Assert.Equal(alpha, cover.GetComponent<CanvasGroup>().alpha);
        // Each cover's CanvasGroup must block raycasts exactly when its alpha is 1.
        Assert.Equal(alpha == 1, cover.GetComponent<CanvasGroup>().blocksRaycasts);
    }

    [Fact]
    public void StartUpNudgesTheFirstCoverHalfASecondLater()
    {
        var script = Play("");
        // Time is .25 s here and .5 s after the next frame; the cover moves only on that second
        // frame.
        script.Frame(.25f);
        Assert.Equal(0, script.textcover.position.x);
        script.Frame(.25f);
        Assert.Equal(.66666f, script.textcover.position.x);
    }

    [Fact]
    public void PlayStartsTheStoryOverOnTheGameScreen()
    {
        var script = Program.Scene();
        // Set before Start, so the test can check that Start and repeated playgame/menu cycles
        // leave these texts as the scene had them.
        var answers = new[] { script.text1x, script.text2x, script.text3x };
        for (int i = 0; i < 3; i++)
            answers[i].text = "scene's answer " + i;
        script.Frame(0);
        // This half second lets the start-up nudge run, which gives the .66666 checked below.
        script.Frame(.5f);
        Press(script, "playgame text1 next menu playgame text3 next menu playgame");
        Assert.Equal(0, script.whichimage);
        Assert.False(script.main.enabled);
        Assert.True(script.game.enabled);
        AssertCover(script.textcover, .66666f, 0, 1);
        AssertCover(script.textcover2, 0, 0, 0);
        for (int i = 0; i < 3; i++)
            Assert.Equal("scene's answer " + i, answers[i].text);
        Assert.Same(script.paths[0], script.warperimage.sprite);
    }

    [Theory]
    [InlineData("text1 next text1", 3)]
    [InlineData("text1 next text2", 4)]
    [InlineData("text1 next text3", 3)]
    [InlineData("text2 next text1 next next next text1", 11)]
    [InlineData("text2 next text1 next next next text2", 12)]
    [InlineData("text2 next text2", 13)]
    [InlineData("text3 next text1 next text1", 18)]
    [InlineData("text3 next text1 next text2 next text1", 21)]
    [InlineData("text3 next text1 next text2 next text2", 22)]
    [InlineData("text3 next text2 next", 24)]
    public void AnswersAndNextWalkTheStoryToItsEndings(string buttons, int ending)
    {
        var script = Play("playgame " + buttons);
        // The ending indexes paths, whose 25 sprites run from 0 to 24.
        Assert.Same(script.paths[ending], script.warperimage.sprite);
        foreach (var text in new[] { script.text1x, script.text2x, script.text3x, script.text1x2, script.text2x2 })
            Assert.True(string.IsNullOrEmpty(text.text));
        foreach (var button in new[] { "text1", "text2", "text3", "next" })
        {
            // At an ending, every answer and next leaves whichimage where it is.
            Program.Press(script, button, 0);
            Assert.Equal(ending, script.whichimage);
        }
    }

    [Fact]
    public void NextWritesTheAnswersAndMovesOrSwapsTheCovers()
    {
        var script = Play("playgame text1 next");
        AssertCover(script.textcover, 58, -4.5f, 1);
        Assert.Equal("2: Any way I could help?", script.text3x.text);

        script = Play("playgame text3 next");
        AssertCover(script.textcover, 0, 0, 0);
        AssertCover(script.textcover2, 110, 7, 1);
        Assert.Equal("2: Please don't kill me", script.text2x2.text);
        Program.Press(script, "text1", 0);
        Program.Press(script, "next", 0);
        AssertCover(script.textcover2, 293, -2.7f, 1);
        Assert.Equal("1: Yeah.", script.text1x2.text);
        Program.Press(script, "text2", 0);
        Program.Press(script, "next", 0);
        AssertCover(script.textcover2, 75, .3f, 1);
        Assert.Equal("2: One step at a time. Any way to cure myself before I die?", script.text2x2.text);
    }

    [Theory]
    [InlineData("", "next", 0)]
    [InlineData("text1", "text3", 1)]
    public void AButtonWithNoBranchAtTheStepChangesNothing(string buttons, string button, int step)
    {
        // With buttons "", the list holds two spaces, which the split skips.
        var script = Play("playgame " + buttons + " " + button);
        Assert.Equal(step, script.whichimage);
        AssertCover(script.textcover, 0, 0, 1);
    }

    [Fact]
    public void MenuShowsTheMainMenu()
    {
        Assert.True(Play("playgame menu").main.enabled);
    }

    [Fact]
    public void ExitAsksNoStaysAndYesQuits()
    {
        var script = Play("exit");
        Assert.True(script.surequit.enabled);
        Program.Press(script, "no", 0);
        Assert.False(script.surequit.enabled);
        var quit = false;
        // Only Application.Quit raises quitting in the stub, so quit turning true shows that yes
        // reached it.
        Application.quitting += () => quit = true;
        Program.Press(script, "yes", 0);
        Assert.True(quit);
    }
}

using I2.Loc;
using UnityEngine;
using Xunit;

public class DialogueTests : Play
{
    [Fact]
    public void TheWalkthroughShowsEachButtonLineThenEachRandomLineWithItsTokenAndCyclesLanguages()
    {
        Open("DialogueCheck");
        Wait(0.1f);
        string first = Screen();
        Input("Return");
        Wait(3f);
        string second = Screen();
        Assert.Contains("text CurrentToken: DL_", first);
        Assert.NotEqual(first, second);

        Input("DownArrow");
        Input("Return");
        Wait(3f);
        var line = Resources.Load<RandomDialogueLines>("RandomDialogueLines_GameOverBad").dialogueLines[1];
        Assert.Contains("text CurrentToken: " + line.localisedToken, Screen());
        Assert.Contains("text DialogueText: " + LocalizationManager.GetTranslation(line.localisedToken), Screen());

        Input("DownArrow");
        Input("Return");
        Assert.Equal("Japanese", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void TheLineToolsTokeniseQuoteNumberAndFlagEveryLine()
    {
        var lines = new RandomDialogueLines();
        lines.dialogueLines = new[] { new DialogueLine("HI #NAME#, SECTOR #s", Emotion.Sad), new DialogueLine("GO", Emotion.Angry) };
        lines.tokenBase = "DL_TEST_";

        lines.ReplaceNameTokenWithHashes();
        lines.ConvertToLowerCase();
        lines.SetLocalisationTokens();
        lines.SetAllLocaliseBool(false);

        Assert.Equal("\"Hi ######, sector $$$.\"", lines.dialogueLines[0].dialogueText);
        Assert.Equal("\"Go.\"", lines.dialogueLines[1].dialogueText);
        Assert.Equal(new[] { "DL_TEST_0", "DL_TEST_1" }, System.Array.ConvertAll(lines.dialogueLines, l => l.localisedToken));
        Assert.All(lines.dialogueLines, l => Assert.False(l.localise));
    }
}

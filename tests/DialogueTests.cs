/*
 * Dialogue tests: in DialogueCheck, Return submits the selected button and DownArrow moves to the
 * next one. The first two buttons show a line with its DL_ token and its translation, and the
 * third switches the language to Japanese. The "lines <asset> <tool>" input runs a line tool on a
 * RandomDialogueLines asset and prints one "token | flag | "text"" row for each line.
 */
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
        // The line changes after Return and three seconds, so the first button shows another line.
        Assert.NotEqual(first, second);

        Input("DownArrow");
        Input("Return");
        Wait(3f);
        // The expected token comes from the asset's first line, so the shown line is checked
        // against the data itself.
        var line = Resources.Load<RandomDialogueLines>("RandomDialogueLines_GameOverBad").dialogueLines[0];
        Assert.Contains("text CurrentToken: " + line.localisedToken, Screen());
        Assert.Contains("text DialogueText: " + LocalizationManager.GetTranslation(line.localisedToken), Screen());

        Input("DownArrow");
        Input("Return");
        Assert.Equal("Japanese", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void TheLineToolsTokeniseQuoteNumberAndFlagEveryLineOfAnAsset()
    {
        var lines = Resources.Load<RandomDialogueLines>("RandomDialogueLines_Greetings").dialogueLines;
        lines[0].dialogueText = "HI #NAME#, SECTOR #s";
        // With the second token blanked, SetLocalisationTokens must fill it, and it comes out as
        // DL_GREETING_1.
        lines[1].localisedToken = "";

        Input("lines RandomDialogueLines_Greetings ReplaceNameTokenWithHashes");
        Input("lines RandomDialogueLines_Greetings ConvertToLowerCase");
        Input("lines RandomDialogueLines_Greetings SetLocalisationTokens");
        string shown = Output(() => Input("lines RandomDialogueLines_Greetings SetAllLocaliseBool false"));

        Assert.StartsWith("DL_GREETING_0 | False | \"Hi ######, sector $$$.\"\nDL_GREETING_1 | False | \"", shown);
        // There is one printed row for each line of the asset, none skipped.
        Assert.Equal(lines.Length, shown.Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Length);
        // A tool name that is not recognised prints a message that starts with "Unknown".
        Assert.StartsWith("Unknown", Output(() => Input("lines RandomDialogueLines_Greetings Explode")));
    }
}

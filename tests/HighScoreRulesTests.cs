using System;
using System.IO;
using UnityEngine;
using Xunit;

public class HighScoreRulesTests
{
    [Fact]
    public void AScoreInsertedAtItsRankPushesTheRowsBelowDownAndKeepsTen()
    {
        Engine.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        var table = new GameObject("App").AddComponent<LocalHighScores>();
        table.Initialise();

        table.AddNewScoreAtIndex(2, 500, "PILOT");

        Assert.Equal(10, table.localHighScores.Count);
        Assert.Equal(new[] { 990, 144, 500, 91, 88, 5, 4, 3, 2, 1 }, table.localHighScores.ConvertAll(r => (int)r.Score));
        Assert.Equal("PILOT", (string)table.localHighScores[2].Name);
        Assert.True(table.localHighScores[2].LoggedByPlayer);
        Assert.False(table.localHighScores[3].LoggedByPlayer);
    }
}

/*
 * Holds a ten-entry local high score table, loaded from ObscuredPrefs keys TblValue1–10 and
 * TblName1–10, with hard-coded defaults for missing keys. List position i maps to key number i+1,
 * so index 0 is the top score. Initialise sets the static instance and loads the table.
 * AddNewScoreAtIndex inserts a ranked entry and drops the last one, but only in memory;
 * PushScoresToSaveData must be called afterwards to write the table back. LoggedByPlayer is true
 * for inserted scores, and on load it is worked out by comparing each name with the default names.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LocalHighScores : MonoBehaviour
{
	// Single instance approach to jump straight to a manager
	public static LocalHighScores instance;

	/// <summary>
	/// When ticked in the inspector, ShowHighScoresInDebugLog prints the table after every load and
	/// insert.
	/// </summary>
	[SerializeField]
	bool debugShowScoresOnGet;

	// List of LocalHighScore objects
	public List<LocalHighScore> localHighScores = new List<LocalHighScore>();

	// Default high score values
	private int defaultScore1 = 990;
	/// <summary>
	/// Defaults fall from 990 to 0, so a save with no table yields a list already in rank order.
	/// Each default score pairs by number with a default name below.
	/// </summary>
	private int defaultScore2 = 144;
	private int defaultScore3 = 91;
	private int defaultScore4 = 88;
	private int defaultScore5 = 5;
	private int defaultScore6 = 4;
	private int defaultScore7 = 3;
	private int defaultScore8 = 2;
	private int defaultScore9 = 1;
	private int defaultScore10 = 0;
	/// <summary>
	/// Besides seeding the table, these names act as the reference list in
	/// HighScoreWasLoggedByPlayer, so editing one changes which saved names count as the player's
	/// own.
	/// </summary>
	private string defaultName1 = "#ACE";
	private string defaultName2 = "#ROCKET";
	private string defaultName3 = "#COMET";
	private string defaultName4 = "#STARDUST";
	private string defaultName5 = "#NOVA";
	private string defaultName6 = "#ORBIT";
	private string defaultName7 = "#PULSAR";
	private string defaultName8 = "#QUASAR";
	private string defaultName9 = "#METEOR";
	private string defaultName10 = "#ZENITH";

    // ==========
    // INITIALISE
    // ==========

    public void Initialise()
	{
		// Single instance
		instance = this;

		// PullScoresFromSaveData appends to the list rather than replacing it, so it expects an
		// empty list here.
		PullScoresFromSaveData();
	}

	public void PullScoresFromSaveData()
	{
		// Each Add reads the key pair with the same number, placing key N at list index N-1.
		// LoggedByPlayer starts false and is corrected by the loop below.
		localHighScores.Add(new LocalHighScore(	ObscuredPrefs.GetInt("TblValue1", defaultScore1),
												ObscuredPrefs.GetString("TblName1", defaultName1),
												false));
		localHighScores.Add(new LocalHighScore( ObscuredPrefs.GetInt("TblValue2", defaultScore2),
												ObscuredPrefs.GetString("TblName2", defaultName2),
												false));
		localHighScores.Add(new LocalHighScore( ObscuredPrefs.GetInt("TblValue3", defaultScore3),
												ObscuredPrefs.GetString("TblName3", defaultName3),
												false));
		localHighScores.Add(new LocalHighScore( ObscuredPrefs.GetInt("TblValue4", defaultScore4),
												ObscuredPrefs.GetString("TblName4", defaultName4),
												false));
		localHighScores.Add(new LocalHighScore( ObscuredPrefs.GetInt("TblValue5", defaultScore5),
												ObscuredPrefs.GetString("TblName5", defaultName5),
												false));
		localHighScores.Add(new LocalHighScore( ObscuredPrefs.GetInt("TblValue6", defaultScore6),
												ObscuredPrefs.GetString("TblName6", defaultName6),
												false));
		localHighScores.Add(new LocalHighScore( ObscuredPrefs.GetInt("TblValue7", defaultScore7),
												ObscuredPrefs.GetString("TblName7", defaultName7),
												false));
		localHighScores.Add(new LocalHighScore( ObscuredPrefs.GetInt("TblValue8", defaultScore8),
												ObscuredPrefs.GetString("TblName8", defaultName8),
												false));
		localHighScores.Add(new LocalHighScore( ObscuredPrefs.GetInt("TblValue9", defaultScore9),
												ObscuredPrefs.GetString("TblName9", defaultName9),
												false));
		localHighScores.Add(new LocalHighScore( ObscuredPrefs.GetInt("TblValue10", defaultScore10),
												ObscuredPrefs.GetString("TblName10", defaultName10),
												false));

		// Sets the flag from the saved name, e.g. a loaded name "#NOVA" stays false, while "PILOT"
		// becomes true.
		for (int i = 0; i < localHighScores.Count; ++i)
		{
			if (HighScoreWasLoggedByPlayer(i))
			{
			    localHighScores[i].LoggedByPlayer = true;
			}
		}

        ShowHighScoresInDebugLog();
	}

	public void AddNewScoreAtIndex(int index, ObscuredInt score, ObscuredString name)
	{
		// Create a new LocalHighScore with the new settings, add it into the list at 'index', and delete the extra one at the end
		// NOTE: No need to adjust the now last entry in the list, as it's simply overwritten this way
		LocalHighScore newHighScore = new LocalHighScore(score, name, true);
		// Example: inserting at index 2 into ten entries makes eleven, shifts old ranks 2–9 down
		// one, and the RemoveAt drops the old last entry. An index equal to Count puts the new
		// score at the end, and RemoveAt then removes it at once.
		localHighScores.Insert(index,newHighScore);
		localHighScores.RemoveAt(localHighScores.Count - 1);

		ShowHighScoresInDebugLog();
	}

	public void PushScoresToSaveData()
	{
		// Reads indices 0–9 directly, so the list must hold at least ten entries or this throws
		// ArgumentOutOfRangeException before anything is saved.
		ObscuredPrefs.SetInt("TblValue1", localHighScores[0].Score);
		ObscuredPrefs.SetString("TblName1", localHighScores[0].Name);

		ObscuredPrefs.SetInt("TblValue2", localHighScores[1].Score);
		ObscuredPrefs.SetString("TblName2", localHighScores[1].Name);

		ObscuredPrefs.SetInt("TblValue3", localHighScores[2].Score);
		ObscuredPrefs.SetString("TblName3", localHighScores[2].Name);

		ObscuredPrefs.SetInt("TblValue4", localHighScores[3].Score);
		ObscuredPrefs.SetString("TblName4", localHighScores[3].Name);

		ObscuredPrefs.SetInt("TblValue5", localHighScores[4].Score);
		ObscuredPrefs.SetString("TblName5", localHighScores[4].Name);

		ObscuredPrefs.SetInt("TblValue6", localHighScores[5].Score);
		ObscuredPrefs.SetString("TblName6", localHighScores[5].Name);

		ObscuredPrefs.SetInt("TblValue7", localHighScores[6].Score);
		ObscuredPrefs.SetString("TblName7", localHighScores[6].Name);

		ObscuredPrefs.SetInt("TblValue8", localHighScores[7].Score);
		ObscuredPrefs.SetString("TblName8", localHighScores[7].Name);

		ObscuredPrefs.SetInt("TblValue9", localHighScores[8].Score);
		ObscuredPrefs.SetString("TblName9", localHighScores[8].Name);

		ObscuredPrefs.SetInt("TblValue10", localHighScores[9].Score);
		ObscuredPrefs.SetString("TblName10", localHighScores[9].Name);

		// Runs only after all twenty keys have been set.
		App.SavePlayerPrefs();
	}

	public void ShowHighScoresInDebugLog()
	{
		// Prints the first ten entries and so, like the save, needs at least ten in the list.
		if (debugShowScoresOnGet)
		{
			Debug.Log("<b>HighScore 0: </b>" + localHighScores[0].Score + ", " + localHighScores[0].Name + ", " + localHighScores[0].LoggedByPlayer);
			Debug.Log("<b>HighScore 1: </b>" + localHighScores[1].Score + ", " + localHighScores[1].Name + ", " + localHighScores[1].LoggedByPlayer);
			Debug.Log("<b>HighScore 2: </b>" + localHighScores[2].Score + ", " + localHighScores[2].Name + ", " + localHighScores[2].LoggedByPlayer);
			Debug.Log("<b>HighScore 3: </b>" + localHighScores[3].Score + ", " + localHighScores[3].Name + ", " + localHighScores[3].LoggedByPlayer);
			Debug.Log("<b>HighScore 4: </b>" + localHighScores[4].Score + ", " + localHighScores[4].Name + ", " + localHighScores[4].LoggedByPlayer);
			Debug.Log("<b>HighScore 5: </b>" + localHighScores[5].Score + ", " + localHighScores[5].Name + ", " + localHighScores[5].LoggedByPlayer);
			Debug.Log("<b>HighScore 6: </b>" + localHighScores[6].Score + ", " + localHighScores[6].Name + ", " + localHighScores[6].LoggedByPlayer);
			Debug.Log("<b>HighScore 7: </b>" + localHighScores[7].Score + ", " + localHighScores[7].Name + ", " + localHighScores[7].LoggedByPlayer);
			Debug.Log("<b>HighScore 8: </b>" + localHighScores[8].Score + ", " + localHighScores[8].Name + ", " + localHighScores[8].LoggedByPlayer);
			Debug.Log("<b>HighScore 9: </b>" + localHighScores[9].Score + ", " + localHighScores[9].Name + ", " + localHighScores[9].LoggedByPlayer);
		}
	}

	// Stops players cheating by using the default High Score names
	public bool HighScoreWasLoggedByPlayer(int i)
	{
		// The ObscuredString name is converted to a plain string for the substring tests below.
		string testString = localHighScores[i].Name;
		// Contains is a substring test with the saved name as the needle, so a default name or any
		// part of one matches, e.g. "NOVA", "#" or an empty name all return false.
		if(	defaultName1.Contains(testString) ||
			defaultName2.Contains(testString) ||
			defaultName3.Contains(testString) ||
			defaultName4.Contains(testString) ||
			defaultName5.Contains(testString) ||
			defaultName6.Contains(testString) ||
			defaultName7.Contains(testString) ||
			defaultName8.Contains(testString) ||
			defaultName9.Contains(testString) ||
			defaultName10.Contains(testString)
			)
		{
			return false;
		}
		else
		{
			return true;
		}
	}


    // ==================
    // DATA CLASS - LocalHighScore
    // ==================

    public class LocalHighScore
	{
	  /// <summary>
	  /// Score, name and player flag are kept in ObscuredTypes, the same as the values loaded from
	  /// ObscuredPrefs.
	  /// </summary>
	  public ObscuredInt Score;
	  public ObscuredString Name;
	  public ObscuredBool LoggedByPlayer;

	  /// <summary>
	  /// Used by both the loader, with false, and AddNewScoreAtIndex, with true.
	  /// </summary>
	  public LocalHighScore(ObscuredInt score, ObscuredString name, ObscuredBool loggedByPlayer)
	  {
	    Score = score;
	    Name = name;
	    LoggedByPlayer = loggedByPlayer;
	  }
	}
}

/*
 * Appends one comma-separated row per finished run to a daily text file under the app's data
 * folder, after a header line written at each app start. PlayerStartedGame and PlayerDied mark run
 * times from Time.time. PlayerDied logs the row before recording the death time, so the gap column
 * uses the previous death.
 */
using System.IO;
using UnityEngine;
using System;

public class LogEventDataToFile : MonoBehaviour
{
	public static LogEventDataToFile reference;
	
	private string fileNameTemplate = "Log_";
	private string fileAddress;
	private string tokenBreak = "\n";
	private string tokenSeparator = ", ";
	
	public float timeLastStart;
	public float timeLastDeath;

	void Awake()
	{
		reference = this;
		InitialiseFile();
	}


	// Create the file for logging
	void InitialiseFile() 
	{
		string dir = Application.dataPath + "/Special_Event_Logs/";	// Directory for log
		// Month and day are not zero-padded, and a restart on the same day appends a new header to
		// the same file.
		string fileName = fileNameTemplate + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".txt";	// Filename
		
		CreateFolderIfNonExistent(dir);			
		fileAddress = dir + fileName;
		
		File.AppendAllText(fileAddress, "SWITCH 'N' SHOOT - App started at " + DateTime.Now 	// Write init to file
		                                + tokenSeparator 
		                                + "NAME"
		                                + tokenSeparator
		                                + "SCORE"
		                                + tokenSeparator
		                                + "SECTOR"
		                                + tokenSeparator
		                                + "SURVIVED"
		                                + tokenSeparator
		                                + "GAP"
		                                + tokenBreak);

		Debug.Log("Writing to file: " + fileAddress);
		timeLastStart = Time.time;
	}

	
	// Safe check for new folder
	void CreateFolderIfNonExistent(string directoryPath) { if (!Directory.Exists(directoryPath)) { Debug.Log("Directory doesn't exist. Creating..."); Directory.CreateDirectory(directoryPath); } }


	// Player data
	public void LogPlayerData(int score, int sector, string randomName, float runDuration)
	{
		// Idle time before this run: a previous death at 100 s and a start at 130 s give 30.
		// Before any death timeLastDeath is 0, so the gap equals the start time.
		float gapAtDeath = timeLastStart - timeLastDeath;
		
		File.AppendAllText(fileAddress, 
		                   DateTime.Now 
		                   + tokenSeparator 
		                   + randomName
		                   + tokenSeparator 
		                   + score
		                   + tokenSeparator
		                   + sector
		                   + tokenSeparator
		                   + runDuration
		                   + tokenSeparator
		                   + gapAtDeath
		                   + tokenBreak);
	}

	public void PlayerStartedGame()
	{
		timeLastStart = Time.time;
	}
	
	public void PlayerDied(int score, int sector, string randomName)
	{
		// A run starting at 130 s and ending at 190 s logs 60.
		float runDuration = Time.time - timeLastStart;
		LogPlayerData(score, sector, randomName, runDuration);
		
		timeLastDeath = Time.time;
	}
}

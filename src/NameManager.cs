/*
 * Builds the player's display name from one random piece of each of three part lists, rerolling
 * while the result is in offensiveNames. GameController calls Initialise in Awake, which also sets
 * instance, so GetName is ready before the greeting line needs it.
 */
using System.Collections.Generic;
using UnityEngine;

public class NameManager : MonoBehaviour
{
    public static NameManager instance;


    string playerName = string.Empty;


    [SerializeField]

    private RandomNamePart namePartsA;

    [SerializeField]
    private RandomNamePart namePartsB;

    [SerializeField]
    private RandomNamePart namePartsC;

    List<string> offensiveNames = new List<string>();




    public void Initialise()
    {
        instance = this;
        GenerateRandomName();
    }

	public void GenerateRandomName ()
    {
		ConcatenateParts ();
		ValidateNameIsClean ();
	}

	void ConcatenateParts ()
    {
        playerName = namePartsA.nameParts[UnityEngine.Random.Range (0, namePartsA.nameParts.Length)] + namePartsB.nameParts[UnityEngine.Random.Range(0, namePartsB.nameParts.Length)] + namePartsC.nameParts[UnityEngine.Random.Range(0, namePartsC.nameParts.Length)];
	}

	/// <summary>
	/// Rerolls all three parts until the name is not found in offensiveNames, using an exact,
	/// case-sensitive comparison.
	/// </summary>
	void ValidateNameIsClean ()
    {

        bool nameIsValid = false;

        while (!nameIsValid)
        {

           
            if (offensiveNames.Contains(playerName))
            {
                Debug.LogWarning(playerName + " is offensive.");

                ConcatenateParts();
            }

            else
            {
                nameIsValid = true;
                break;
            }
        }

	}
    

	public string GetName ()
    {
		return playerName;
	}
}

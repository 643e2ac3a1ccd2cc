using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the levels, read from Resources/levels.txt: one level a line, the board's 25 letters row by
/// row separated by spaces, with "Qu" as one letter.
/// </summary>
public class DataController : MonoBehaviour {

	public static DataController instance = null;

	public int totalLevels;

	private List<string[]> levels = new List<string[]>();

	void Awake () {
		if(instance == null){
			instance = this;
		} else if (instance != this) {
			Destroy(gameObject);
			return;
		}

		TextAsset levelsAsset = (TextAsset)Resources.Load("levels");
		foreach(string line in levelsAsset.text.Split('\n')){
			if(line.Trim().Length > 0){
				levels.Add(line.Trim().Split(' '));
			}
		}
		totalLevels = levels.Count;
	}

	public string[] ReturnLettersForLevel(int levelIndex){
		return levels[levelIndex];
	}

	/// <summary>
	/// English Scrabble points, with "Qu" worth 10. Any other string, including null, scores 0.
	/// </summary>
	public int ReturnValueForLetter(string thisLetter){
		int thisValue = 0;

		switch(thisLetter){
		case "A":
		case "E":
		case "I":
		case "L":
		case "N":
		case "O":
		case "R":
		case "S":
		case "T":
		case "U":
			thisValue = 1;
			break;
		case "D":
		case "G":
			thisValue = 2;
			break;
		case "B":
		case "C":
		case "M":
		case "P":
			thisValue = 3;
			break;
		case "F":
		case "H":
		case "V":
		case "W":
		case "Y":
			thisValue = 4;
			break;
		case "K":
			thisValue = 5;
			break;
		case "J":
		case "X":
			thisValue = 8;
			break;
		case "Qu":
		case "Z":
			thisValue = 10;
			break;
		default:
			thisValue = 0;
			break;
		}

		return thisValue;
	}
}

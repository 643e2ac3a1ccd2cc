/*
 * Shows a strip of letter tiles above the selected board tile and lets the player step through the
 * letters. Start labels each tile with its letter, a value and its array index as id, colours the
 * outline pieces, then deactivates the object. SetupSwapView relabels the tiles and places the
 * strip at the selected board tile's x and z. It then highlights the tile for that board tile's
 * letter. NextLetter and PreviousLetter move the highlight with wraparound and play a tap sound.
 * UpdateTiles raises only the highlighted tile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class SwapModifierController : MonoBehaviour
{
	/// <summary>
	/// Array order must match ReturnIndexForLetter: A at 0, Qu at 16, Z at 25. Each tile's index
	/// also becomes its id.
	/// </summary>
	public GameObject[] tiles;

	public GameObject tileContainer;

	public BoardController boardController;

	public GameObject boxOutlineTop;
	public GameObject boxOutlineBottom;
	public GameObject boxOutlineLeft;
	public GameObject boxOutlineRight;
	public GameObject boxOutlineTopArrow;
	public GameObject boxOutlineBottomArrow;

	/// <summary>
	/// Index into tiles of the highlighted letter, kept within 0 to tiles.Length - 1 by the
	/// stepping methods.
	/// </summary>
	public int swapStripTileIndex;

	// Use this for initialization
	void Start (){
		swapStripTileIndex = 0;
		UpdateTiles();
		
		//setup letters and values of tiles
		for(int i = 0; i < tiles.Length; i++){
			// Passes each tile's own letter back through SetLetter and sets its value to what
			// DataController returns for that letter.
			tiles[i].GetComponent<SwapTileController>().SetLetter(tiles[i].GetComponent<SwapTileController>().letter);
			tiles[i].GetComponent<SwapTileController>().SetValue(DataController.instance.ReturnValueForLetter(tiles[i].GetComponent<SwapTileController>().letter));
			tiles[i].GetComponent<SwapTileController>().SetId(i);
		}

		// All six outline parts get the same opaque colour.
		boxOutlineTop.gameObject.GetComponent<Renderer>().material.color = new Color32(64, 143, 246, 255);
		boxOutlineBottom.gameObject.GetComponent<Renderer>().material.color = new Color32(64, 143, 246, 255);
		boxOutlineLeft.gameObject.GetComponent<Renderer>().material.color = new Color32(64, 143, 246, 255);
		boxOutlineRight.gameObject.GetComponent<Renderer>().material.color = new Color32(64, 143, 246, 255);
		boxOutlineTopArrow.gameObject.GetComponent<Renderer>().material.color = new Color32(64, 143, 246, 255);
		boxOutlineBottomArrow.gameObject.GetComponent<Renderer>().material.color = new Color32(64, 143, 246, 255);

		// The strip stays hidden until ShowSwapView activates it.
		gameObject.SetActive(false);
	}

	public void SetupSwapView(float atThisHeight){

		//setup letters and values of tiles
		for(int i = 0; i < tiles.Length; i++){
			tiles[i].GetComponent<SwapTileController>().SetLetter(tiles[i].GetComponent<SwapTileController>().letter);
			// Outside target games every tile gets the value 999. Only target games use the
			// per-letter values.
			if(!GameController.instance.isTargetGame){
				tiles[i].GetComponent<SwapTileController>().SetValue(999);
			}else{
				tiles[i].GetComponent<SwapTileController>().SetValue(DataController.instance.ReturnValueForLetter(tiles[i].GetComponent<SwapTileController>().letter));
			}
			tiles[i].GetComponent<SwapTileController>().SetId(i);
		}


		// Takes x and z from the selected board tile and y from the caller.
		gameObject.transform.localPosition = new Vector3(boardController.tiles[boardController.selectedTileIndex].gameObject.transform.localPosition.x, atThisHeight, boardController.tiles[boardController.selectedTileIndex].gameObject.transform.localPosition.z);

		// A letter with no matching case maps to index 0, so the strip then highlights A.
		swapStripTileIndex = ReturnIndexForLetter(boardController.tiles[boardController.selectedTileIndex].GetComponent<TileController>().letter);
		UpdateTiles();
	}

	public void ShowSwapView(){
		gameObject.SetActive(true);
	}

	public void HideSwapView(){
		//hide the game object
		gameObject.SetActive(false);
	}


	/// <summary>
	/// Wraps at the end; with 26 tiles, index 25 steps to 0.
	/// </summary>
	public void NextLetter(){
		if (swapStripTileIndex + 1 >= tiles.Length){
			swapStripTileIndex = 0;
		} else{
			swapStripTileIndex++;
		}

		//play an sfx
		StartCoroutine(PlaySFXAfterDelay("sfxTap", 0));

		//tell the scroll thing to run
		UpdateTiles();

	}
	
	/// <summary>
	/// Wraps at the start; index 0 steps to tiles.Length - 1.
	/// </summary>
	public void PreviousLetter(){
		//iterate down
		if (swapStripTileIndex - 1 < 0){
			swapStripTileIndex = tiles.Length - 1;
		} else{
			swapStripTileIndex--;
		}

		//play an sfx
		StartCoroutine(PlaySFXAfterDelay("sfxTap", 0));

		//tell the scroll thing to run
		UpdateTiles();
	}

	/// <summary>
	/// Waits for the delay, then writes the state string to GameController.instance.gameState.
	/// </summary>
	IEnumerator UpdateGameStateAfterDelay(string thisState, float delay){
		yield return new WaitForSeconds(delay);
		GameController.instance.gameState = thisState;
	}

	private void UpdateTiles(){
		// Every tile is reset to x and z of 0 at height 0.3, and only the highlighted tile is
		// raised to 0.5. Exactly one tile stands out.
		float thisHeight = 0.3f;
		//send each tile to the right place based on selected tile index
		for (int i = 0; i < tiles.Length; i++){
			thisHeight = 0.3f;
			if (i==swapStripTileIndex){
				thisHeight = 0.5f;
			}
			tiles[i].transform.localPosition = new Vector3(0, thisHeight, 0);
		}
	}

	/// <summary>
	/// Letters are matched case-sensitively, and Qu is a single two-character entry at 16.
	/// Lowercase or unknown input returns 0, the same result as A.
	/// </summary>
	private int ReturnIndexForLetter(string thisLetter){
		int thisIndex = 0;
		
		switch(thisLetter){
		case "A":
			thisIndex = 0;
			break;
		case "B":
			thisIndex = 1;
			break;
		case "C":
			thisIndex = 2;
			break;
		case "D":
			thisIndex = 3;
			break;
		case "E":
			thisIndex = 4;
			break;
		case "F":
			thisIndex = 5;
			break;
		case "G":
			thisIndex = 6;
			break;
		case "H":
			thisIndex = 7;
			break;
		case "I":
			thisIndex = 8;
			break;
		case "J":
			thisIndex = 9;
			break;
		case "K":
			thisIndex = 10;
			break;
		case "L":
			thisIndex = 11;
			break;
		case "M":
			thisIndex = 12;
			break;
		case "N":
			thisIndex = 13;
			break;
		case "O":
			thisIndex = 14;
			break;
		case "P":
			thisIndex = 15;
			break;
		case "Qu":
			thisIndex = 16;
			break;
		case "R":
			thisIndex = 17;
			break;
		case "S":
			thisIndex = 18;
			break;
		case "T":
			thisIndex = 19;
			break;
		case "U":
			thisIndex = 20;
			break;
		case "V":
			thisIndex = 21;
			break;
		case "W":
			thisIndex = 22;
			break;
		case "X":
			thisIndex = 23;
			break;
		case "Y":
			thisIndex = 24;
			break;
		case "Z":
			thisIndex = 25;
			break;
		default:
			thisIndex = 0;
			break;
		}

		return thisIndex;
	}

	/// <summary>
	/// Even with a delay of 0, WaitForSeconds resumes on a later frame, so the sound is not played
	/// in the same call.
	/// </summary>
	private IEnumerator PlaySFXAfterDelay(string thisSFX, float delay){
		yield return new WaitForSeconds(delay);
		GameController.instance.audioController.TurnAudioObjectWithNameOn(thisSFX);
	}

}

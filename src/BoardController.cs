using UnityEngine;

/// <summary>
/// The 5x5 board. Tile i stands at column i % 5 and row i / 5, row 0 at the top, as
/// TileController's arrow directions expect.
/// </summary>
public class BoardController : MonoBehaviour {

	public GameObject[] tiles;

	public int selectedTileIndex;

	public void SetupBoardTiles(){
		string[] letters = DataController.instance.ReturnLettersForLevel(GameController.instance.currentLevelIndex);

		for(int i = 0; i < tiles.Length; i++){
			TileController tile = tiles[i].GetComponent<TileController>();
			tile.SetupTile();
			tile.SetId(i);
			tile.SetLetter(letters[i]);
			// Outside a target game the tiles show no value, as on the swap strip.
			if(GameController.instance.isTargetGame){
				tile.SetValue(DataController.instance.ReturnValueForLetter(letters[i]));
			}else{
				tile.SetValue(999);
			}

			float x = ((i % 5) - 2) * GameController.instance.tileWidth;
			float z = (2 - (i / 5)) * GameController.instance.tileDepth;
			tiles[i].transform.localPosition = new Vector3(x, tiles[i].transform.localPosition.y, z);
		}

		selectedTileIndex = 0;
	}
}

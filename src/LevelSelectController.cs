using UnityEngine;

public class LevelSelectController : ViewController {

	public int levelsPerPage;
	public LevelSelectTileController[] tiles;

	public void SetUpLevelSelect(){
		SetUpView("inLevelSelectBusy");
	}

	/// <summary>
	/// Tile i stands for level page * levelsPerPage + i. Levels past the saved level are locked
	/// unless unlockAllLevels is on, and tiles past the last level are hidden.
	/// </summary>
	public void ShowLevelSelect(int page, bool animate, float delay){
		for(int i = 0; i < tiles.Length; i++){
			int level = page * levelsPerPage + i;
			if(level >= DataController.instance.totalLevels){
				tiles[i].ShowThisTile(false);
			}else{
				tiles[i].ShowThisTile(true);
				tiles[i].SetId(level);
				if(level > GameController.instance.currentLevelIndex && !GameController.instance.unlockAllLevels){
					tiles[i].ShowLockIcon(true);
				}else{
					tiles[i].ShowLockIcon(false);
					tiles[i].SetLetter((level + 1) + "");
				}
			}
		}

		float duration = 0f;
		if(animate){
			duration = showAnimationDuration;
		}
		ShowView("inLevelSelect", "levelSelect", duration, delay);
	}
}

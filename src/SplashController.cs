/*
 * Lifts the splash view, then lowers it and settles on inMenu.
 */
using UnityEngine;

public class SplashController : ViewController {

	public void SetUpSplash(){
		SetUpView("inMenuBusy");
	}

	public void ShowSplash(float delay){
		ShowView("inMenu", "splash", showAnimationDuration, delay);
	}
}

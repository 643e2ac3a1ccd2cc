/*
 * Lifts the victory view as inVictoryBusy with all four stars shown, then lowers it and settles on
 * inVictory with the victory controls.
 */
using UnityEngine;

public class VictoryController : ViewController {

	public GameObject silverStar;
	public GameObject goldStar1;
	public GameObject goldStar2;
	public GameObject goldStar3;

	public void SetUpVictoryView(){
		SetUpView("inVictoryBusy");
		silverStar.SetActive(true);
		goldStar1.SetActive(true);
		goldStar2.SetActive(true);
		goldStar3.SetActive(true);
	}

	public void ShowVictoryView(float delay){
		ShowView("inVictory", "victory", showAnimationDuration, delay);
	}
}

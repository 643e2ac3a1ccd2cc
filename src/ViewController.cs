using UnityEngine;
using System.Collections;

/// <summary>
/// A view that is lifted away and dropped back into place, as TutorialController does with its
/// page. The splash, level-select and victory controllers each drive their own view through it.
/// </summary>
public class ViewController : MonoBehaviour {

	public InputController inputController;
	public GameObject viewObject;

	public float viewExplodeHeight;
	public float viewRestingHeight;
	public float showAnimationDuration;

	// The view waits at its explode height, and the game state stays Busy until it has landed.
	protected void SetUpView(string busyState){
		GameController.instance.gameState = busyState;
		viewObject.gameObject.transform.localPosition = new Vector3(viewObject.gameObject.transform.localPosition.x, viewExplodeHeight, viewObject.gameObject.transform.localPosition.z);
	}

	protected void ShowView(string settledState, string controlView, float duration, float delay){
		LeanTween.moveLocalY(viewObject.gameObject, viewRestingHeight, duration).setDelay(delay).setEaseInOutSine();
		StartCoroutine(UpdateGameStateAfterDelay(settledState, controlView, delay + duration));
	}

	IEnumerator UpdateGameStateAfterDelay(string thisState, string controlView, float delay){
		yield return new WaitForSeconds (delay);
		GameController.instance.gameState = thisState;
		inputController.SetupControlIndex(controlView);
	}
}

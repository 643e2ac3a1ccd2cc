using UnityEngine;

/// <summary>
/// Knows which view's controls are active and where the cursor stands in it. Touch and controller
/// handling read these.
/// </summary>
public class InputController : MonoBehaviour {

	public bool inAMenu;

	public string controlView;
	public int cursorIndex;

	public MyCharacterActions characterActions;

	void Awake () {
		characterActions = new MyCharacterActions();
	}

	public void SetupControlIndex(string view){
		controlView = view;
		cursorIndex = 0;
	}
}

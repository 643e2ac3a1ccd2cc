using UnityEngine;

/// <summary>
/// Sits on the main camera. When GameController clears cameraPositioned, the next Update centres the
/// camera over the game view and fades the view cover away.
/// </summary>
public class CameraClamp : MonoBehaviour {

	public bool cameraPositioned;
	public float coverFadeDuration;

	void Update () {
		if(!cameraPositioned){
			Vector3 viewPosition = GameController.instance.gameViewObject.transform.position;
			transform.position = new Vector3(viewPosition.x, transform.position.y, viewPosition.z);
			cameraPositioned = true;
			LeanTween.value(gameObject, UpdateCoverAlpha, 1f, 0f, coverFadeDuration);
		}
	}

	private void UpdateCoverAlpha(float alpha){
		GameController.instance.viewCoverRend.material.color = new Color(1f, 1f, 1f, alpha);
	}
}

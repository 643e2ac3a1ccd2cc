using UnityEngine;

/// <summary>
/// Makes a ripple on the water under a screen point; each one grows for rippleDuration and is then
/// removed.
/// </summary>
public class RippleMaker : MonoBehaviour {

	public Camera mainCamera;
	public GameObject waterObject;
	public float rippleDuration;
	public float rippleSize;

	public void TappedWaterAt(Vector3 screenPosition){
		Vector3 worldPosition = mainCamera.ScreenToWorldPoint(screenPosition);

		GameObject ripple = new GameObject("Ripple");
		ripple.transform.parent = transform;
		ripple.transform.position = new Vector3(worldPosition.x, waterObject.transform.position.y, worldPosition.z);
		ripple.transform.localScale = Vector3.zero;
		LeanTween.scale(ripple, new Vector3(rippleSize, 1f, rippleSize), rippleDuration);
		Destroy(ripple, rippleDuration);
	}
}

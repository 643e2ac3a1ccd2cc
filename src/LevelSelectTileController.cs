/*
 * Drives one level-select tile's visuals: letter label, lock icon, silver or gold banner, star and
 * dragging outline. SetupTile runs from Awake to reset colors and hide the icon and outline. The
 * public methods mostly switch child objects or renderers on and off. ShowStarIcon starts a
 * self-restarting coroutine that occasionally spins the star.
 */
using UnityEngine;
using System.Collections;
using System;
using TMPro;

public class LevelSelectTileController : MonoBehaviour
{
	public String letter;
	public int id;
	public bool visible;
	public bool selected;

	public GameObject icon;

	[SerializeField]
	private TextMeshPro letterLabel;

	[SerializeField]
	private Color32 letterColor;
	[SerializeField]
	private Color tileHighlightColor;
	[SerializeField]
	private Color32 regularTileEdgeColor;

	[SerializeField]
	public GameObject tileEdge;

	[SerializeField]
	private GameObject draggingOutline;
	[SerializeField]
	private GameObject tileBackground;
	[SerializeField]
	private GameObject tileBannerSilver;
	[SerializeField]
	private GameObject tileBannerGold;
	[SerializeField]
	private GameObject tileStar;
	[SerializeField]
	private Sprite lockIcon;

	void Awake()
	{
		SetupTile ();
	}

	public void SetupTile()
	{
		visible = true;
		selected = false;

		draggingOutline.gameObject.GetComponent<Renderer>().material.color = tileHighlightColor;

		letterLabel.faceColor = letterColor;

		tileEdge.gameObject.GetComponent<Renderer>().material.color = regularTileEdgeColor;

		// The icon always holds the lock sprite at a fixed 0.08 scale and starts inactive;
		// ShowLockIcon turns it on.
		icon.GetComponent<SpriteRenderer>().sprite = lockIcon;
		icon.gameObject.transform.localScale = new Vector3 (0.08f, 0.08f, 0.08f);
		icon.gameObject.SetActive (false);

		SetDraggingOutlineEnabled (false);

		// Only an object named exactly "Victory Tile" gets its background rescaled to 0.1.
		if (this.name == "Victory Tile") {
			tileBackground.gameObject.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
		}
	}

	public void SetLetter(string thisLetter)
	{
		letterLabel.text = thisLetter;
		letter = thisLetter;
	}

	public void SetId(int thisId)
	{
		id = thisId;
	}

	public void SetDraggingOutlineEnabled(bool enabled)
	{
		draggingOutline.gameObject.SetActive (enabled);
	}

	public void ShowThisTile(bool showTile)
	{
		tileBackground.GetComponent<Renderer>().enabled = showTile;
		tileEdge.GetComponent<Renderer>().enabled = showTile;
		icon.GetComponent<Renderer>().enabled = showTile;
		letterLabel.GetComponent<Renderer>().enabled = showTile;
	}

	public void ShowLockIcon(bool showLock)
	{
		icon.gameObject.SetActive (showLock);

		if (showLock) {
			// Locking clears the label text, and unlocking does not restore it, so SetLetter must
			// be called again to show a letter.
			letterLabel.text = string.Empty;
			tileEdge.gameObject.SetActive (false);
			draggingOutline.gameObject.SetActive (false);
			tileBackground.gameObject.SetActive (false);
		} else {
			tileEdge.gameObject.SetActive (true);
			draggingOutline.gameObject.SetActive (false);
			tileBackground.gameObject.SetActive (true);
		}
	}

	public void ShowBannerIcon(int bannerState)
	{
		// 0 hides both banners, 1 shows silver, 2 shows gold, and any other value hides both.
		switch (bannerState) {
		case 0:
			tileBannerSilver.gameObject.SetActive (false);
			tileBannerGold.gameObject.SetActive (false);
			break;
		case 1:
			tileBannerSilver.gameObject.SetActive (true);
			tileBannerGold.gameObject.SetActive (false);
			break;
		case 2:
			tileBannerSilver.gameObject.SetActive (false);
			tileBannerGold.gameObject.SetActive (true);
			break;
		default:
			tileBannerSilver.gameObject.SetActive (false);
			tileBannerGold.gameObject.SetActive (false);
			break;
		}
	}

	public void ShowStarIcon(bool showStar)
	{
		tileStar.gameObject.SetActive (showStar);

		// Stopping all coroutines ends any earlier star loop so repeated calls never stack loops.
		StopAllCoroutines ();
		if (showStar)
			StartCoroutine (MaybeRotateTheStarAfterDelay (0f));
	}

	public void UpdateDraggingOutlineAlpha(float thisAlpha)
	{
		draggingOutline.gameObject.GetComponent<Renderer>().material.color = new Color (tileHighlightColor.r, tileHighlightColor.g, tileHighlightColor.b, thisAlpha);
	}

	IEnumerator MaybeRotateTheStarAfterDelay(float delay)
	{
		yield return new WaitForSeconds (delay);

		float starRotationDuration = 2f;

		// Integer Random.Range excludes its upper bound, so the roll is 0, 1 or 2 and the star
		// spins about one time in three, only while visible is true.
		if (visible && UnityEngine.Random.Range(0, 3) == 0)
			LeanTween.rotateAroundLocal (tileStar.gameObject, new Vector3 (0f, 1f, 0f), 360, starRotationDuration);

		// Each restart waits the full 2-second spin time, so spins never overlap; the loop runs
		// until its coroutine is stopped.
		StartCoroutine (MaybeRotateTheStarAfterDelay (starRotationDuration));
	}
}

using UnityEngine;
using TMPro;

/// <summary>
/// The letter and value fields mirror the labels only when they are set through SetLetter and
/// SetValue.
/// </summary>
public class SwapTileController : MonoBehaviour
{
	public string letter;
	public int value;
	public int id;

	[SerializeField] TextMeshPro letterLabel;
	[SerializeField] TextMeshPro valueLabel;

	//MARK: Startup

	void Awake()
	{
		SetupTile ();
	}

	public void SetupTile()
	{
		//Sets the tile up to match its current values, and any defaults for the tile that need to be set.
		SetLetterTextColor (new Color32 (0, 0, 0, 255));
		SetValueTextColor (new Color32 (170, 170, 170, 255));
		// A duration of 0 makes the text fully opaque straight away rather than fading it in.
		SetLetterTextAlpha (1, 0);
		SetValueTextAlpha (1, 0);
	}

	public void SetLetter (string thisLetter)
	{
		letterLabel.text = thisLetter;
		letter = thisLetter;
	}

	public void SetId (int thisId)
	{
		id = thisId;
	}

	public void SetValue(int thisValue)
	{
		// 999 is the wildcard marker from the caller; any other number, including 0, is shown as a
		// digit.
		if (thisValue != 999) //If the value isn't a wildcard, display the value in the UI.
		{
			valueLabel.text = thisValue.ToString ();
			value = thisValue;
		} 
		else //If it is a wildcard, don't set the text in the UI, and set the value to 0, so it can be reference as a wilcard in the future.
		{
			// A wildcard leaves the value label blank and stores 0, so wildcards score nothing.
			valueLabel.text = string.Empty;
			value = 0;
		}
	}

	//MARK: Animation controls

	public void SetLetterTextColor(Color32 thisColor)
	{
		//Sets the lettershow face color in the UI to the color set.
		letterLabel.faceColor = thisColor;
	}

	public void SetValueTextColor(Color32 thisColor)
	{
		//Sets the value show face color in the UI to the color set.
		valueLabel.faceColor = thisColor;
	}

	public void SetLetterTextAlpha(float targetAlpha, float duration)
	{
		//Sets the value of alpha (on a scale of 0 - 1) of the tile letter in the UI to the target alpha over set duration.
		float curAlpha = letterLabel.alpha;
		// LeanTween starts from the label's current alpha, so a new fade continues from wherever
		// an earlier one left off.
		LeanTween.value (gameObject, UpdateLetterTextAlpha, curAlpha, targetAlpha, duration);
	}
		
	private void UpdateLetterTextAlpha(float val)
	{
		//Updates the alpha of the letter for the LeanTween value tween
		letterLabel.alpha = val;
	}

	public void SetValueTextAlpha(float targetAlpha, float duration)
	{
		//Sets the value of alpha (on a scale of 0 - 1) of the tile value in the UI to the target alpha over set duration.
		float curAlpha = valueLabel.alpha;
		LeanTween.value (gameObject, UpdateValueTextAlpha, curAlpha, targetAlpha, duration);
	}

	private void UpdateValueTextAlpha(float val)
	{
		//Updates the alpha of the value for the LeanTween value tween
		valueLabel.alpha = val;
	}
}

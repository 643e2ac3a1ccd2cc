/*
 * Sets a score label's face color, clears its text, then deactivates its GameObject at startup.
 */
using UnityEngine;
using TMPro;

public class TileScoreController : MonoBehaviour {

    public TextMeshPro valueLabel;

    [SerializeField]
    private Color32 valueColor;

    private void Awake() {
        SetupTile();
    }

    public void SetupTile() {
        valueLabel.faceColor = valueColor;
        valueLabel.text = "";
        this.gameObject.SetActive(false);
    }
}

/*
 * Drives the look and hit box of one board tile: its letter and value labels, edge and outline
 * tints, a modifier or button icon, and optional pairs of direction arrows. Awake caches the
 * BoxCollider and runs SetupTile, which picks a style by exact match on the GameObject name, hides
 * the arrows and the selection and dragging outlines, and makes every renderer visible. Other code
 * then fills in content through SetLetter, SetValue, SetId and SetArrows, and drives interaction
 * through the outline, collider, alpha and visibility setters. Call order matters. SetId must come
 * before a SetArrows call that passes 999, because the random direction is chosen from the stored
 * id. SetArrows must come after any SetupTile call, because SetupTile hides all four arrows.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;

/// <summary>
/// Each instance belongs to one tile GameObject and needs every serialized reference below assigned
/// in the Inspector, because SetupTile uses all of them during Awake.
/// </summary>
public class TileController : MonoBehaviour {

    /// <summary>
    /// SetLetter keeps this field equal to letterLabel.text. Assigning the field directly leaves
    /// the label unchanged.
    /// </summary>
    public string letter;
    /// <summary>
    /// Written by SetValue. The value 999 is stored here unchanged even though the label is left
    /// blank.
    /// </summary>
    public int value;
    /// <summary>
    /// ReturnValidArrowDirection reads this as a position on five rows of five, where 0 is the top
    /// left and 24 the bottom right. Any value outside 0 to 24 allows all four directions.
    /// </summary>
    public int id;
    /// <summary>
    /// SetupTile resets visible to true and selected to false. ShowThisTile and
    /// SetSelectedOutlineEnabled do not change either flag.
    /// </summary>
    public bool visible;
    public bool selected;

    [SerializeField] private TextMeshPro letterLabel;
    [SerializeField] private TextMeshPro valueLabel;
    /// <summary>
    /// SetupTile applies letterColor and valueColor to the labels as TextMeshPro face colors each
    /// time it runs.
    /// </summary>
    [SerializeField] private Color32 letterColor;
    [SerializeField] private Color32 valueColor;
    /// <summary>
    /// tileSelectionColor tints selectedOutline on the two swap tiles, on every button and on plain
    /// tiles. The jumble, swap and bomb modifiers use their own outline colors instead.
    /// </summary>
    [SerializeField] private Color32 tileSelectionColor;
    /// <summary>
    /// UpdateDraggingOutlineAlpha reuses the RGB of this color with a new alpha. SetupTile applies
    /// it whole, alpha included.
    /// </summary>
    [SerializeField] private Color  tileHighlightColor;
    [SerializeField] private Color32 regularTileEdgeColor;
    [SerializeField] private Color32 modifierTileEdgeColor;
    /// <summary>
    /// The button branches of SetupTile (Next, Prev, Splash, Level Select, Continue, Victory Retry)
    /// also use this swap trim color, as do Swap Tile 1 and 2.
    /// </summary>
    [SerializeField] private Color32 swapModifierTrimColor;
    [SerializeField] private Color32 jumbleModifierTrimColor;
    [SerializeField] private Color32 swapStripModifierTrimColor;
    [SerializeField] private Color32 bombModifierTrimColor;
    [SerializeField] private Color32 jumbleModifierOutlineColor;
    [SerializeField] private Color32 swapModifierOutlineColor;
    [SerializeField] private Color32 bombModifierOutlineColor;
    /// <summary>
    /// SetupTile tints the renderer of tileEdge with a trim color or the regular edge color, and
    /// ShowThisTile hides it along with the rest of the tile.
    /// </summary>
    [SerializeField] private GameObject tileEdge;
    /// <summary>
    /// SetupTile hides this outline. Only SetDraggingOutlineEnabled shows it, and only
    /// UpdateDraggingOutlineAlpha changes its alpha.
    /// </summary>
    [SerializeField] private GameObject draggingOutline;
    /// <summary>
    /// The four strips always change together. For any named special tile SetupTile switches them
    /// on and gives them the trim color; for a plain tile it switches them off.
    /// </summary>
    [SerializeField] private GameObject modifierOutlineTop;
    [SerializeField] private GameObject modifierOutlineBottom;
    [SerializeField] private GameObject modifierOutlineLeft;
    [SerializeField] private GameObject modifierOutlineRight;
    /// <summary>
    /// SetupTile puts these sprites on icon according to the GameObject name. The sprites from
    /// upIcon to rightIcon are used by SetArrows on the arrow objects instead.
    /// </summary>
    [SerializeField] private Sprite swapStripIcon;
    [SerializeField] private Sprite jumbleIcon;
    [SerializeField] private Sprite bombIcon;
    [SerializeField] private Sprite upIcon;
    [SerializeField] private Sprite downIcon;
    [SerializeField] private Sprite leftIcon;
    [SerializeField] private Sprite rightIcon;
    [SerializeField] private Sprite bigXIcon;
    [SerializeField] private Sprite bigLeftIcon;
    [SerializeField] private Sprite bigRightIcon;
    [SerializeField] private Sprite levelSelectIcon;
    [SerializeField] private Sprite retryIcon;
    /// <summary>
    /// SetupTile activates the background GameObject. ShowThisTile then only toggles its renderer.
    /// </summary>
    [SerializeField] private GameObject tileBackground;

    public GameObject selectedOutline;
    /// <summary>
    /// One icon object serves every tile kind. SetupTile swaps its sprite and scale and turns it
    /// off for the swap tiles and for plain tiles.
    /// </summary>
    public GameObject icon;
    /// <summary>
    /// Arrows are always shown in pairs. Up and down arrows appear in the left and right slots;
    /// left and right arrows appear in the top and bottom slots.
    /// </summary>
    public GameObject topArrowIcon;
    public GameObject bottomArrowIcon;
    public GameObject leftArrowIcon;
    public GameObject rightArrowIcon;

    /// <summary>
    /// Only SetArrows sets these two fields. The direction uses 0 for up, 1 for down, 2 for left
    /// and 3 for right.
    /// </summary>
    public bool isDirectionalTile;
    public int directionalTileDirection;

    /// <summary>
    /// Awake caches the collider, and UpdateBoxColliderSize resizes it.
    /// </summary>
    private BoxCollider coll;

    private void Awake() {
        // The collider must be cached before SetupTile runs, because SetupTile calls
        // UpdateBoxColliderSize, which writes coll.size.
        coll = this.gameObject.GetComponent<BoxCollider>();
        SetupTile();
    }

    /// <summary>
    /// Returns the tile to its resting look, and can run again to reuse a tile. Each branch sets
    /// the edge color, outline strips, selection tint, icon and arrows for its own kind. The style
    /// is picked by exact, case-sensitive comparison with the GameObject name, so renaming the
    /// object in the scene changes its style. Any name that matches no branch gets the plain
    /// letter-tile style.
    /// </summary>
    public void SetupTile() {
        visible = true;
        selected = false;
        // Passing false gives the full 1 by 1 by 1 hit box, undoing any shrink left over from a
        // drag.
        UpdateBoxColliderSize(false);
        // Puts back the highlight color with its own alpha, undoing any alpha set by
        // UpdateDraggingOutlineAlpha. Renderer.material gives this renderer its own material
        // instance, so the tint does not spread to other tiles.
        draggingOutline.gameObject.GetComponent<Renderer>().material.color = tileHighlightColor;
        letterLabel.faceColor = letterColor;
        valueLabel.faceColor = valueColor;

        // Swap Tile 1 and Swap Tile 2 share one style: swap trim on the edge and on all four
        // strips, the normal selection tint, and no icon.
        if (this.gameObject.name == "Swap Tile 1") {
            tileEdge.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineTop.gameObject.SetActive(true);
            modifierOutlineBottom.gameObject.SetActive(true);
            modifierOutlineLeft.gameObject.SetActive(true);
            modifierOutlineRight.gameObject.SetActive(true);
            modifierOutlineTop.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineBottom.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineLeft.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineRight.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            selectedOutline.gameObject.GetComponent<Renderer>().material.color = tileSelectionColor;
            icon.gameObject.SetActive(false);
            topArrowIcon.gameObject.SetActive(false);
            bottomArrowIcon.gameObject.SetActive(false);
            leftArrowIcon.gameObject.SetActive(false);
            rightArrowIcon.gameObject.SetActive(false);
        } else if (this.gameObject.name == "Swap Tile 2") {
            tileEdge.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineTop.gameObject.SetActive(true);
            modifierOutlineBottom.gameObject.SetActive(true);
            modifierOutlineLeft.gameObject.SetActive(true);
            modifierOutlineRight.gameObject.SetActive(true);
            modifierOutlineTop.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineBottom.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineLeft.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineRight.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            selectedOutline.gameObject.GetComponent<Renderer>().material.color = tileSelectionColor;
            icon.gameObject.SetActive(false);
            topArrowIcon.gameObject.SetActive(false);
            bottomArrowIcon.gameObject.SetActive(false);
            leftArrowIcon.gameObject.SetActive(false);
            rightArrowIcon.gameObject.SetActive(false);
        } else if (this.gameObject.name == "Jumble Modifer") {
            // The jumble, swap and bomb modifiers each get their own trim color, their own
            // selection tint and an icon. Only the swap strip icon uses the larger 0.082 scale;
            // the other icons use 0.065.
            tileEdge.gameObject.GetComponent<Renderer>().material.color = jumbleModifierTrimColor;
            modifierOutlineTop.gameObject.SetActive(true);
            modifierOutlineBottom.gameObject.SetActive(true);
            modifierOutlineLeft.gameObject.SetActive(true);
            modifierOutlineRight.gameObject.SetActive(true);
            modifierOutlineTop.gameObject.GetComponent<Renderer>().material.color = jumbleModifierTrimColor;
            modifierOutlineBottom.gameObject.GetComponent<Renderer>().material.color = jumbleModifierTrimColor;
            modifierOutlineLeft.gameObject.GetComponent<Renderer>().material.color = jumbleModifierTrimColor;
            modifierOutlineRight.gameObject.GetComponent<Renderer>().material.color = jumbleModifierTrimColor;
            selectedOutline.gameObject.GetComponent<Renderer>().material.color = jumbleModifierOutlineColor;
            icon.gameObject.SetActive(true);
            icon.GetComponent<SpriteRenderer>().sprite = jumbleIcon;
            icon.gameObject.transform.localScale = new Vector3(0.065f, 0.065f, 0.065f);
            topArrowIcon.gameObject.SetActive(false);
            bottomArrowIcon.gameObject.SetActive(false);
            leftArrowIcon.gameObject.SetActive(false);
            rightArrowIcon.gameObject.SetActive(false);
        } else if (this.gameObject.name == "Swap Modifer") {
            // This branch styles the tile with the swap strip trim, outline color and icon, not
            // with the swap trim used by Swap Tile 1 and 2.
            tileEdge.gameObject.GetComponent<Renderer>().material.color = swapStripModifierTrimColor;
            modifierOutlineTop.gameObject.SetActive(true);
            modifierOutlineBottom.gameObject.SetActive(true);
            modifierOutlineLeft.gameObject.SetActive(true);
            modifierOutlineRight.gameObject.SetActive(true);
            modifierOutlineTop.gameObject.GetComponent<Renderer>().material.color      = swapStripModifierTrimColor;
            modifierOutlineBottom.gameObject.GetComponent<Renderer>().material.color   = swapStripModifierTrimColor;
            modifierOutlineLeft.gameObject.GetComponent<Renderer>().material.color     = swapStripModifierTrimColor;
            modifierOutlineRight.gameObject.GetComponent<Renderer>().material.color    = swapStripModifierTrimColor;
            selectedOutline.gameObject.GetComponent<Renderer>().material.color         = swapModifierOutlineColor;
            icon.gameObject.SetActive(true);
            icon.GetComponent<SpriteRenderer>().sprite = swapStripIcon;
            icon.gameObject.transform.localScale = new Vector3(0.082f, 0.082f, 0.082f);
            topArrowIcon.gameObject.SetActive(false);
            bottomArrowIcon.gameObject.SetActive(false);
            leftArrowIcon.gameObject.SetActive(false);
            rightArrowIcon.gameObject.SetActive(false);
        } else if (this.gameObject.name == "Bomb Modifer") {
            tileEdge.gameObject.GetComponent<Renderer>().material.color = bombModifierTrimColor;
            modifierOutlineTop.gameObject.SetActive(true);
            modifierOutlineBottom.gameObject.SetActive(true);
            modifierOutlineLeft.gameObject.SetActive(true);
            modifierOutlineRight.gameObject.SetActive(true);
            modifierOutlineTop.gameObject.GetComponent<Renderer>().material.color = bombModifierTrimColor;
            modifierOutlineBottom.gameObject.GetComponent<Renderer>().material.color = bombModifierTrimColor;
            modifierOutlineLeft.gameObject.GetComponent<Renderer>().material.color = bombModifierTrimColor;
            modifierOutlineRight.gameObject.GetComponent<Renderer>().material.color = bombModifierTrimColor;
            selectedOutline.gameObject.GetComponent<Renderer>().material.color = bombModifierOutlineColor;
            icon.gameObject.SetActive(true);
            icon.GetComponent<SpriteRenderer>().sprite = bombIcon;
            icon.gameObject.transform.localScale = new Vector3(0.065f, 0.065f, 0.065f);
            topArrowIcon.gameObject.SetActive(false);
            bottomArrowIcon.gameObject.SetActive(false);
            leftArrowIcon.gameObject.SetActive(false);
            rightArrowIcon.gameObject.SetActive(false);

         // If this is an Interstitial "Next Button"
        } else if (this.gameObject.name == "Next Button") {
            // The button branches all use the swap trim and the normal selection tint, and differ
            // only in sprite. Next and Continue both use bigRightIcon, Prev uses bigLeftIcon,
            // Splash uses bigXIcon, Level Select uses levelSelectIcon and Victory Retry uses
            // retryIcon.
            tileEdge.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineTop.gameObject.SetActive(true);
            modifierOutlineBottom.gameObject.SetActive(true);
            modifierOutlineLeft.gameObject.SetActive(true);
            modifierOutlineRight.gameObject.SetActive(true);
            modifierOutlineTop.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineBottom.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineLeft.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineRight.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            selectedOutline.gameObject.GetComponent<Renderer>().material.color = tileSelectionColor;      
            icon.gameObject.SetActive(true);
            icon.GetComponent<SpriteRenderer>().sprite = bigRightIcon;
            icon.gameObject.transform.localScale = new Vector3(0.065f, 0.065f, 0.065f);
            // Every branch hides the arrows, so any SetArrows call made before SetupTile is undone
            // here.
            topArrowIcon.gameObject.SetActive(false);
            bottomArrowIcon.gameObject.SetActive(false);
            leftArrowIcon.gameObject.SetActive(false);
            rightArrowIcon.gameObject.SetActive(false);
        } else if (this.gameObject.name == "Prev Button") {
            tileEdge.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineTop.gameObject.SetActive(true);
            modifierOutlineBottom.gameObject.SetActive(true);
            modifierOutlineLeft.gameObject.SetActive(true);
            modifierOutlineRight.gameObject.SetActive(true);
            modifierOutlineTop.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineBottom.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineLeft.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineRight.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            selectedOutline.gameObject.GetComponent<Renderer>().material.color = tileSelectionColor;
            icon.gameObject.SetActive(true);
            icon.GetComponent<SpriteRenderer>().sprite = bigLeftIcon;
            icon.gameObject.transform.localScale = new Vector3(0.065f, 0.065f, 0.065f);
            topArrowIcon.gameObject.SetActive(false);
            bottomArrowIcon.gameObject.SetActive(false);
            leftArrowIcon.gameObject.SetActive(false);
            rightArrowIcon.gameObject.SetActive(false);
        } else if (this.gameObject.name == "Splash Button") {
            tileEdge.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineTop.gameObject.SetActive(true);
            modifierOutlineBottom.gameObject.SetActive(true);
            modifierOutlineLeft.gameObject.SetActive(true);
            modifierOutlineRight.gameObject.SetActive(true);
            modifierOutlineTop.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineBottom.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineLeft.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineRight.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            selectedOutline.gameObject.GetComponent<Renderer>().material.color = tileSelectionColor;
            icon.gameObject.SetActive(true);
            icon.GetComponent<SpriteRenderer>().sprite = bigXIcon;
            icon.gameObject.transform.localScale = new Vector3(0.065f, 0.065f, 0.065f);
            topArrowIcon.gameObject.SetActive(false);
            bottomArrowIcon.gameObject.SetActive(false);
            leftArrowIcon.gameObject.SetActive(false);
            rightArrowIcon.gameObject.SetActive(false);
        } else if (this.gameObject.name == "Level Select Button") {
            tileEdge.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineTop.gameObject.SetActive(true);
            modifierOutlineBottom.gameObject.SetActive(true);
            modifierOutlineLeft.gameObject.SetActive(true);
            modifierOutlineRight.gameObject.SetActive(true);
            modifierOutlineTop.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineBottom.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineLeft.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineRight.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            selectedOutline.gameObject.GetComponent<Renderer>().material.color = tileSelectionColor;
            icon.gameObject.SetActive(true);
            icon.GetComponent<SpriteRenderer>().sprite = levelSelectIcon;
            icon.gameObject.transform.localScale = new Vector3(0.065f, 0.065f, 0.065f);
            topArrowIcon.gameObject.SetActive(false);
            bottomArrowIcon.gameObject.SetActive(false);
            leftArrowIcon.gameObject.SetActive(false);
            rightArrowIcon.gameObject.SetActive(false);
        } else if (this.gameObject.name == "Continue Button") {
            tileEdge.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineTop.gameObject.SetActive(true);
            modifierOutlineBottom.gameObject.SetActive(true);
            modifierOutlineLeft.gameObject.SetActive(true);
            modifierOutlineRight.gameObject.SetActive(true);
            modifierOutlineTop.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineBottom.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineLeft.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineRight.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            selectedOutline.gameObject.GetComponent<Renderer>().material.color = tileSelectionColor;
            icon.gameObject.SetActive(true);
            icon.GetComponent<SpriteRenderer>().sprite = bigRightIcon;
            icon.gameObject.transform.localScale = new Vector3(0.065f, 0.065f, 0.065f);
            topArrowIcon.gameObject.SetActive(false);
            bottomArrowIcon.gameObject.SetActive(false);
            leftArrowIcon.gameObject.SetActive(false);
            rightArrowIcon.gameObject.SetActive(false);
        } else if (this.gameObject.name == "Victory Retry Button") {
            tileEdge.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineTop.gameObject.SetActive(true);
            modifierOutlineBottom.gameObject.SetActive(true);
            modifierOutlineLeft.gameObject.SetActive(true);
            modifierOutlineRight.gameObject.SetActive(true);
            modifierOutlineTop.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineBottom.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineLeft.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            modifierOutlineRight.gameObject.GetComponent<Renderer>().material.color = swapModifierTrimColor;
            selectedOutline.gameObject.GetComponent<Renderer>().material.color = tileSelectionColor;
            icon.gameObject.SetActive(true);
            icon.GetComponent<SpriteRenderer>().sprite = retryIcon;
            icon.gameObject.transform.localScale = new Vector3(0.065f, 0.065f, 0.065f);
            topArrowIcon.gameObject.SetActive(false);
            bottomArrowIcon.gameObject.SetActive(false);
            leftArrowIcon.gameObject.SetActive(false);
            rightArrowIcon.gameObject.SetActive(false);

        // Standard letter tile
        } else {
            // A plain tile hides the four strips without recoloring them, so a later
            // ShowModifierOutline(true) shows them in whatever color they last had.
            tileEdge.gameObject.GetComponent<Renderer>().material.color = regularTileEdgeColor;
            modifierOutlineTop.gameObject.SetActive(false);
            modifierOutlineBottom.gameObject.SetActive(false);
            modifierOutlineLeft.gameObject.SetActive(false);
            modifierOutlineRight.gameObject.SetActive(false);
            selectedOutline.gameObject.GetComponent<Renderer>().material.color = tileSelectionColor;
            icon.gameObject.SetActive(false);
            topArrowIcon.gameObject.SetActive(false);
            bottomArrowIcon.gameObject.SetActive(false);
            leftArrowIcon.gameObject.SetActive(false);
            rightArrowIcon.gameObject.SetActive(false);
        }
        
        // Both outlines start hidden in every branch. The selection outline was already tinted
        // above, so it has the right color when switched on.
        SetSelectedOutlineEnabled(false);
        SetDraggingOutlineEnabled(false);
        // The background is made active again here, and since ShowThisTile works through
        // Renderer.enabled, the renderers are turned back on too.
        tileBackground.gameObject.SetActive(true);
        ShowThisTile(true);
    }

    public void SetLetter(string thisLetter) {
        // The text is shown as given, so an empty string leaves the face blank while the tile
        // still shows its value label.
        letterLabel.text = thisLetter;
        letter = thisLetter;
    }

    public void SetId(int thisId) {
        id = thisId;
    }

    /// <summary>
    /// Sets the number shown in the corner label and the value field together.
    /// </summary>
    public void SetValue(int thisValue) {
        // If this value is 999, don't show a value on this tile
        if (thisValue == 999) {
            // The field still holds 999, so code that reads value sees 999 rather than the blank
            // label.
            valueLabel.text = "";
            value = 999;
        } else {
            // Any other number, including zero and negatives, is written as decimal text: 12
            // becomes "12" and -3 becomes "-3".
            valueLabel.text = thisValue + "";
            value = thisValue;
        }
    }

    public void SetSelectedOutlineEnabled(bool enabled) {
        // Activates or deactivates the outline's GameObject. ShowThisTile only toggles renderers,
        // so the two controls work independently.
        selectedOutline.gameObject.SetActive(enabled);
    }

    public void SetDraggingOutlineEnabled(bool enabled) {
        draggingOutline.gameObject.SetActive(enabled);
    }

    /// <summary>
    /// Resizes the hit box for the drag state. Other code must call it with false again after a
    /// drag to restore the full size.
    /// </summary>
    public void UpdateBoxColliderSize(bool dragging) {
        // Set tile collider size based on dragging
        if (dragging) {
            // While dragging, width and depth shrink to 0.8 of the resting size and height stays
            // 1, which leaves each tile a smaller footprint for the collider to register.
            coll.size = new Vector3(0.8f, 1, 0.8f);
        } else {
            coll.size = new Vector3(1, 1, 1);
        }
    }

    /// <summary>
    /// Stores the arrow flag and direction, then shows the matching pair of arrow sprites.
    /// </summary>
    public void SetArrows(bool isArrowTile, int arrowDirection) {
        isDirectionalTile = isArrowTile;

        // Passing 999 asks for a random direction that fits the stored id, so SetId must run
        // first. Any other number is stored exactly as passed.
        if (arrowDirection == 999) {
            directionalTileDirection = ReturnValidArrowDirection();
        } else {
            directionalTileDirection = arrowDirection;
        }

        // All four arrows are switched off first, so a repeated call never leaves arrows from an
        // earlier direction showing.
        leftArrowIcon.gameObject.SetActive(false);
        rightArrowIcon.gameObject.SetActive(false);
        topArrowIcon.gameObject.SetActive(false);
        bottomArrowIcon.gameObject.SetActive(false);

        // If isArrowTile is false, the direction is still stored but no arrows are shown. A
        // direction outside 0 to 3 also shows no arrows, even though isDirectionalTile stays true.
        if (isDirectionalTile) {
            // Up
            if (directionalTileDirection == 0) {
                leftArrowIcon.gameObject.GetComponent<SpriteRenderer>().sprite = upIcon;
                rightArrowIcon.gameObject.GetComponent<SpriteRenderer>().sprite = upIcon;
                leftArrowIcon.gameObject.SetActive(true);
                rightArrowIcon.gameObject.SetActive(true);

            // Down
            } else if (directionalTileDirection == 1) {
                leftArrowIcon.gameObject.GetComponent<SpriteRenderer>().sprite = downIcon;
                rightArrowIcon.gameObject.GetComponent<SpriteRenderer>().sprite = downIcon;
                leftArrowIcon.gameObject.SetActive(true);
                rightArrowIcon.gameObject.SetActive(true);

            // Left
            } else if (directionalTileDirection == 2) {
                topArrowIcon.gameObject.GetComponent<SpriteRenderer>().sprite = leftIcon;
                bottomArrowIcon.gameObject.GetComponent<SpriteRenderer>().sprite = leftIcon;
                topArrowIcon.gameObject.SetActive(true);
                bottomArrowIcon.gameObject.SetActive(true);

            // Right
            } else if (directionalTileDirection == 3) {
                topArrowIcon.gameObject.GetComponent<SpriteRenderer>().sprite = rightIcon;
                bottomArrowIcon.gameObject.GetComponent<SpriteRenderer>().sprite = rightIcon;
                topArrowIcon.gameObject.SetActive(true);
                bottomArrowIcon.gameObject.SetActive(true);
            }

        }
    }

    /// <summary>
    /// Passing true shows the tile and passing false hides it. It toggles
    /// renderers only, so the colliders and the outline objects are left as they are.
    /// </summary>
    public void ShowThisTile(bool showTile) {
        // Renderers on inactive icon and arrow objects are toggled as well. Once shown, they draw
        // as soon as SetupTile or SetArrows activates them. After a hide, arrows that SetArrows
        // activates later stay invisible until ShowThisTile(true) runs again.
        tileBackground.GetComponent<Renderer>().enabled = showTile;
        tileEdge.GetComponent<Renderer>().enabled = showTile;
        icon.GetComponent<Renderer>().enabled = showTile;

        topArrowIcon.GetComponent<Renderer>().enabled = showTile;
        bottomArrowIcon.GetComponent<Renderer>().enabled = showTile;
        leftArrowIcon.GetComponent<Renderer>().enabled = showTile;
        rightArrowIcon.GetComponent<Renderer>().enabled = showTile;

        // TextMeshPro draws through this Renderer, so hiding it leaves the label text and the
        // letter and value fields unchanged.
        letterLabel.GetComponent<Renderer>().enabled = showTile;
        valueLabel.GetComponent<Renderer>().enabled = showTile;
    }

    public void UpdateDraggingOutlineAlpha(float thisAlpha) {
        // Keeps the highlight hue and replaces only the alpha; for example, 0.25 gives the same
        // RGB with alpha 0.25. The alpha is passed through unclamped, and the next SetupTile puts
        // back the original highlight color.
        draggingOutline.gameObject.GetComponent<Renderer>().material.color = new Color(this.tileHighlightColor.r, this.tileHighlightColor.g, this.tileHighlightColor.b, thisAlpha);
    }

    /// <summary>
    /// Toggles only the four strips without recoloring them, so they keep the color from the last
    /// SetupTile branch that tinted them.
    /// </summary>
    public void ShowModifierOutline(bool showOutline) {
        modifierOutlineTop.gameObject.SetActive(showOutline);
        modifierOutlineBottom.gameObject.SetActive(showOutline);
        modifierOutlineLeft.gameObject.SetActive(showOutline);
        modifierOutlineRight.gameObject.SetActive(showOutline);
    }

    /// <summary>
    /// Builds the list of directions that do not point off the five-by-five grid at the tile's id,
    /// then returns one of them at random. The top row cannot point up, the bottom row cannot point
    /// down, the left column cannot point left and the right column cannot point right.
    /// </summary>
    private int ReturnValidArrowDirection() {
        List<int> possibleDirections = new List<int>();

        // Id 0 is the top left tile
        if (id == 0) {
            possibleDirections.Add(1);
            possibleDirections.Add(3);
        } else if (id > 0 && id < 4) {
            possibleDirections.Add(1);
            possibleDirections.Add(2);
            possibleDirections.Add(3);
        } else if (id == 4) {
            possibleDirections.Add(1);
            possibleDirections.Add(2);
        } else if (id == 5) {
            possibleDirections.Add(0);
            possibleDirections.Add(1);
            possibleDirections.Add(3);
        } else if (id > 5 && id < 9) {
            possibleDirections.Add(0);
            possibleDirections.Add(1);
            possibleDirections.Add(2);
            possibleDirections.Add(3);
        } else if (id == 9) {
            possibleDirections.Add(0);
            possibleDirections.Add(1);
            possibleDirections.Add(2);
        } else if (id == 10) {
            possibleDirections.Add(0);
            possibleDirections.Add(1);
            possibleDirections.Add(3);
        } else if (id > 10 && id < 14) {
            possibleDirections.Add(0);
            possibleDirections.Add(1);
            possibleDirections.Add(2);
            possibleDirections.Add(3);
        } else if (id == 14) {
            possibleDirections.Add(0);
            possibleDirections.Add(1);
            possibleDirections.Add(2);
        } else if (id == 15) {
            possibleDirections.Add(0);
            possibleDirections.Add(1);
            possibleDirections.Add(3);
        } else if (id > 15 && id < 19) {
            possibleDirections.Add(0);
            possibleDirections.Add(1);
            possibleDirections.Add(2);
            possibleDirections.Add(3);
        } else if (id == 19) {
            possibleDirections.Add(0);
            possibleDirections.Add(1);
            possibleDirections.Add(2);
        } else if (id == 20) {
            possibleDirections.Add(0);
            possibleDirections.Add(3);
        } else if (id > 20 && id < 24) {
            possibleDirections.Add(0);
            possibleDirections.Add(2);
            possibleDirections.Add(3);
        } else if (id == 24) {
            possibleDirections.Add(0);
            possibleDirections.Add(2);
        } else {
            // Ids below 0 or above 24 reach this branch and allow all four directions.
            possibleDirections.Add(0);
            possibleDirections.Add(1);
            possibleDirections.Add(2);
            possibleDirections.Add(3);
        }

        // With int bounds, Random.Range excludes the upper bound, so the index runs from 0 to
        // Count - 1. For id 0 the list is [1, 3], and Range(0, 2) picks down or right with equal
        // odds.
        return possibleDirections[UnityEngine.Random.Range(0, possibleDirections.Count)];
    }

}

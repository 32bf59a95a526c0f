/*
 * Sizes and places the arrows sprite from the camera's visible world area on wake, then fades it
 * out frame by frame. Awake turns the screen corners into world space, scales the sprite uniformly
 * to a tenth of the visible width, positions it and makes it fully opaque. Update lowers the
 * material alpha each frame until it reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class Arrows : MonoBehaviour {
    public GameObject arrows;        
    private Vector3 screenLeftBottom;
    private Vector3 screenRightTop;
    private float screenWidthGlobal;
    private float screenHeightGlobal;
    private Sprite sprite ; 
    private float spriteWidthGlobal ;
    private float frameWidthScale;
    private float scorePartHeightGlobal;
    private float adPartHeightGlobal;
    private float scoreRatio = 0.1f;
    private float adPartHeightPx;
    private float spriteScale;
    private float spriteHeightGlobal ;
    /// <summary>
    /// Cleared once the fade finishes, after which Update does nothing.
    /// </summary>
    private bool isVisible = true;

    public virtual void Awake() {
        screenLeftBottom = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0));
	    screenRightTop = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
        screenWidthGlobal = screenRightTop.x - screenLeftBottom.x;
        screenHeightGlobal = screenRightTop.y - screenLeftBottom.y;
        sprite = (arrows.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite ; 
        spriteWidthGlobal =sprite.bounds.max.x - sprite.bounds.min.x ;
        // Example: a visible width of 10 units and a sprite 2 units wide give (10 / 10) / 2 = 0.5,
        // so the sprite spans 1 unit.
        frameWidthScale = (screenWidthGlobal /10)/spriteWidthGlobal;
        Vector3 scale = arrows.transform.localScale;
        scale.x = frameWidthScale;
        arrows.transform.localScale = scale;
        scale = arrows.transform.localScale;
        // Y takes the same factor as x so the sprite keeps its aspect ratio.
        scale.y = frameWidthScale;
        arrows.transform.localScale = scale;
        Vector3 position = arrows.transform.position;
        position.y = 0;
        arrows.transform.position = position;
        position = arrows.transform.position;
        // Measured from the world origin, not from the left screen edge.
        position.x = (0.4f)*screenWidthGlobal;
        arrows.transform.position = position;
        Color color = arrows.renderer.material.color;
        color.a = 1;
        arrows.renderer.material.color = color;
    }

    public virtual void Update() {
        if (isVisible == true) {
            Color color;
            // From 1, steps of 0.001 take about 100 frames to reach 0.9; steps of 0.01 then take
            // about 88 more.
            if (arrows.renderer.material.color.a > 0.9f) {
                color = arrows.renderer.material.color;
                color.a = arrows.renderer.material.color.a - 0.001f;
                arrows.renderer.material.color = color;
            } else {
                color = arrows.renderer.material.color;
                color.a = arrows.renderer.material.color.a - 0.01f;
                arrows.renderer.material.color = color;
            }
            // Snaps to exactly zero rather than stepping below it.
            if (arrows.renderer.material.color.a < 0.02f) {
                color = arrows.renderer.material.color;
                color.a = 0;
                arrows.renderer.material.color = color;
                isVisible = false;
            }
        }
    }

	public void Main(){}
}

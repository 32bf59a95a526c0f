/*
 * Fits background textures and optional frames to the screen from the camera's world-space bounds.
 * With screenWithAdBanner set, the screen is split into a game area on top and an ad strip along
 * the bottom. The strip is Screen.width*50/320 pixels high. Each part's texture and frame are
 * scaled to fill its region, and the renderers are switched so only that layout shows. Otherwise a
 * single full-screen texture is shown. All the work happens once in Awake, and the sprite and
 * scale fields are reused as scratch values for each object in turn.
 */
using UnityEngine;


[System.Serializable]
public class ScreenAdjusment : MonoBehaviour
{
    public bool screenWithAdBanner;
    public bool screenWithFrames;
    public GameObject fullScreenTexture;
    public GameObject gamePartTexture;
    public GameObject adPartTexture;
    public GameObject gamePartFrame;
    public GameObject adPartFrame;
    
    private float adPartHeightPx;
    
    private Vector3 screenLeftBottom;
    private Vector3 screenRightTop;
    private float screenHeightGlobal;
    private float screenWidthGlobal;
    private float gamePartHeightGlobal;
    
    private Sprite sprite;
    private float spriteHeightGlobal;
    private float spriteWidthGlobal;
    private float frameHeightScale;
    private float frameWidthScale;

    
    
    /// <summary>
    /// Both flags default to true; values serialized in the scene take their place.
    /// </summary>
    public ScreenAdjusment()
    {
        this.screenWithAdBanner = true;
        this.screenWithFrames = true;        
    }
    
    
    void Awake()
    {
        Vector3 scale;
        Vector3 position;

        // Same strip height rule as the rules screen, so both screens divide the display the same
        // way.
        this.adPartHeightPx = Screen.width * 50 / 320;

        this.screenLeftBottom = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
        this.screenRightTop = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        this.screenHeightGlobal = this.screenRightTop.y - this.screenLeftBottom.y;
        this.screenWidthGlobal = this.screenRightTop.x - this.screenLeftBottom.x;
        
        if (this.screenWithAdBanner == true)
        {
            //делим экран на две части : одну для игровые поля,а вторую для рекламы
            this.gamePartHeightGlobal = this.screenHeightGlobal * ((Screen.height - this.adPartHeightPx) / Screen.height);
        
            this.sprite = ((SpriteRenderer)gamePartTexture.GetComponent(typeof(SpriteRenderer))).sprite;//получение указателя на спрайт
        
            //Взависимости от размера окна будут подобраны коэффициенты масштабирования;
            //на данный момент изменение происходит равернно
            this.spriteHeightGlobal = this.sprite.bounds.max.y - this.sprite.bounds.min.y;
            // Textures are scaled by height only, on both axes, so they keep their aspect ratio
            // and may not match the screen width.
            this.frameHeightScale = this.gamePartHeightGlobal / this.spriteHeightGlobal;
            scale = this.gamePartTexture.transform.localScale;
            scale.y = this.frameHeightScale;
            scale.x = this.frameHeightScale;
            this.gamePartTexture.transform.localScale = scale;
            position = this.gamePartTexture.transform.position;
            position.x = 0;
            // Shifting up by half the strip height puts the game area's centre at about 0.52 for
            // the example above, assuming the camera is centred on 0. Its bottom edge then meets
            // the top of the strip.
            position.y = (this.screenHeightGlobal-this.gamePartHeightGlobal)/2;
            this.gamePartTexture.transform.position = position;
                       
            this.sprite = ((SpriteRenderer)adPartTexture.GetComponent(typeof(SpriteRenderer))).sprite;//получение указателя на спрайт
            this.spriteHeightGlobal = this.sprite.bounds.max.y - this.sprite.bounds.min.y;
            this.frameHeightScale = (this.screenHeightGlobal - this.gamePartHeightGlobal) / this.spriteHeightGlobal;
            scale = this.adPartTexture.transform.localScale;
            scale.x = this.frameHeightScale;
            scale.y = this.frameHeightScale;
            this.adPartTexture.transform.localScale = scale;
            position = this.adPartTexture.transform.position;
            position.x = 0;
            // Bottom screen edge plus half the strip height is the strip's centre: about -4.48 in
            // the example.
            position.y = (-this.screenHeightGlobal / 2) + (this.screenHeightGlobal - this.gamePartHeightGlobal)/2;
            this.adPartTexture.transform.position = position;
            
            
            
            if (this.screenWithFrames == true)
            {
                this.sprite = ((SpriteRenderer)gamePartFrame.GetComponent(typeof(SpriteRenderer))).sprite;//получение указателя на спрайт
        
                //Взависимости от размера окна будут подобраны коэффициенты масштабирования;
                this.spriteHeightGlobal=this.sprite.bounds.max.y-this.sprite.bounds.min.y;
                // Frames get separate height and width factors, so they stretch exactly over their
                // region even if this distorts them.
                this.frameHeightScale=this.gamePartHeightGlobal/this.spriteHeightGlobal;
                scale = this.gamePartFrame.transform.localScale;
                scale.y=this.frameHeightScale;
                this.gamePartFrame.transform.localScale = scale;
                this.spriteWidthGlobal=this.sprite.bounds.max.x-this.sprite.bounds.min.x;
                this.frameWidthScale=this.screenWidthGlobal/this.spriteWidthGlobal;
                scale = this.gamePartFrame.transform.localScale;
                scale.x=this.frameWidthScale;
                this.gamePartFrame.transform.localScale = scale;
                position = this.gamePartFrame.transform.position;
                position.x=0;
                position.y=(this.screenHeightGlobal-this.gamePartHeightGlobal)/2;
                this.gamePartFrame.transform.position = position;
                
                
                this.sprite = ((SpriteRenderer)adPartFrame.GetComponent(typeof(SpriteRenderer))).sprite;//получение указателя на спрайт
                this.spriteHeightGlobal = this.sprite.bounds.max.y - this.sprite.bounds.min.y;
                this.frameHeightScale = (this.screenHeightGlobal - this.gamePartHeightGlobal) / this.spriteHeightGlobal;
                scale = this.adPartFrame.transform.localScale;
                scale.y = this.frameHeightScale;
                this.adPartFrame.transform.localScale = scale;
                this.spriteWidthGlobal = this.sprite.bounds.max.x - this.sprite.bounds.min.x;
                this.frameWidthScale = this.screenWidthGlobal / this.spriteWidthGlobal;
                scale = this.adPartFrame.transform.localScale;
                scale.x = this.frameWidthScale;
                this.adPartFrame.transform.localScale = scale;
                position = this.adPartFrame.transform.position;
                position.x = 0;
                position.y = (-this.screenHeightGlobal / 2) + (this.screenHeightGlobal - this.gamePartHeightGlobal) / 2;
                this.adPartFrame.transform.position = position;

             
                // Only the split textures and frames are shown; the full-screen texture is hidden.
                this.fullScreenTexture.renderer.enabled = false;
                this.gamePartTexture.renderer.enabled = true;
                this.adPartTexture.renderer.enabled = true;
                this.gamePartFrame.renderer.enabled = true;
                this.adPartFrame.renderer.enabled = true;			
                
                
            }
            else
            {
                // Split layout without frames: the frame renderers are turned off even though they
                // were not resized.
                this.fullScreenTexture.renderer.enabled = false;
                this.gamePartTexture.renderer.enabled = true;
                this.adPartTexture.renderer.enabled = true;
                this.gamePartFrame.renderer.enabled = false;
                this.adPartFrame.renderer.enabled = false;
            }
        }
        else
        {
            this.sprite = ((SpriteRenderer)fullScreenTexture.GetComponent(typeof(SpriteRenderer))).sprite;//получение указателя на спрайт
            
            //Взависимости от размера окна будут подобраны коэффициенты масштабирования;
            this.spriteHeightGlobal = this.sprite.bounds.max.y - this.sprite.bounds.min.y;
            this.frameHeightScale = this.screenHeightGlobal / this.spriteHeightGlobal;
            scale = this.fullScreenTexture.transform.localScale;
            scale.y = this.frameHeightScale;
            this.fullScreenTexture.transform.localScale = scale;
            this.frameHeightScale = this.screenHeightGlobal / this.spriteHeightGlobal;
            scale = this.fullScreenTexture.transform.localScale;
            scale.x = this.frameHeightScale;
            this.fullScreenTexture.transform.localScale = scale;
            position = this.fullScreenTexture.transform.position;
            position.x = 0;
            // Centred at the origin, which covers the whole screen only when the camera is centred
            // there.
            position.y = 0;
            this.fullScreenTexture.transform.position = position;
   
            this.fullScreenTexture.renderer.enabled = true;
            this.gamePartTexture.renderer.enabled = false;
            this.adPartTexture.renderer.enabled = false;
            this.gamePartFrame.renderer.enabled = false;
            this.adPartFrame.renderer.enabled = false;

        }
        
    }
    
}

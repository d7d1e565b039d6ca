/*
 * Turns touch and mouse input into gun and aiming actions each frame. Awake caches the sibling
 * FPSController and GunHanddle, and Start finds the gGame; Update shoots and zooms while time runs
 * and aims by mouse drag while the game isn't paused.
 */
using UnityEngine;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
   
   private gGame     game;
   private GunHanddle  gunHanddle;
   private FPSController FPSmotor;

   public TouchScreenVal touchMove;
   public TouchScreenVal touchAim;
   public TouchScreenVal touchShoot;
   public TouchScreenVal touchZoom;
   public TouchScreenVal touchJump;
   // Textures
   public Texture2D ImgButton;
   public float TouchSensMult = 0.05f;
   // Mouse
   private Vector2 mouseOld;
   private Vector2 mouseNew;

   // Use this for initialization
   void Start () 
   {
     
     Application.targetFrameRate = 60;
      // Needs a scene object named "Camera" that carries a gGame component.
      game     = GameObject.Find("Camera").GetComponent<gGame>(); 
  }
   
   void Awake () {
      	FPSmotor      = GetComponent<FPSController>();    
    		gunHanddle   = GetComponent<GunHanddle>();

   }
   
   // Update is called once per frame
   void Update () {
      
      // A zero timeScale stops shooting and zooming, and OnGUI hides their buttons too.
      if (Time.timeScale != 0)
      {
      Vector2 vAim       = touchAim.OnDragDirection(true); //only when a drags are occuring
      
      if (touchShoot.OnTouchPress()) 
      {
      	 gunHanddle.Shoot();
      	 
      }
      if (touchZoom.OnTouchRelease()) 
      {
      	 
      	 gunHanddle.Zoom();
         
      }
      }
      if (!game.isPaused())
      {
       Vector2 dragMouse = Vector2.zero;
       if (Input.GetMouseButtonDown(0))
          mouseOld = new Vector2(((Input.mousePosition.x-Screen.width/2f)/Screen.width), ((Input.mousePosition.y-Screen.height/2f)/Screen.height));
      if (Input.GetMouseButton(0))
      {
          mouseNew = new Vector2(((Input.mousePosition.x-Screen.width/2f)/Screen.width), ((Input.mousePosition.y-Screen.height/2f)/Screen.height));
          dragMouse = mouseNew - mouseOld;
          // Moving the anchor up makes each frame's delta only the movement since the previous
          // frame.
          mouseOld = new Vector2(((Input.mousePosition.x-Screen.width/2f)/Screen.width), ((Input.mousePosition.y-Screen.height/2f)/Screen.height));
            
      }
      
      
      
      // Without a held button the delta stays zero, so Aim gets Vector2.zero.
      FPSmotor.Aim(dragMouse*20);
      }
      
      
   }
   
  void OnGUI () {
    if (Time.timeScale != 0)
    {
    
    touchShoot.Draw();
    touchZoom.Draw();
    
    }
    
  }
  
  
}

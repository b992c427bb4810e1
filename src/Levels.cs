/*
 * Level-select screen whose six level buttons sit on a strip twice the screen width that slides
 * left and right. Start loads textures, builds rectangles scaled from an 800x480 layout and marks
 * level 1 unlocked in PlayerPrefs. Update moves the strip five pixels per frame toward the side
 * chosen by the slider flag, and OnGUI draws the strip and its buttons inside a group at the
 * strip's current rectangle, where either slider button flips that flag. Lock state is read from
 * PlayerPrefs keys named LockedLevel plus the level number.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Levels : MonoBehaviour
{
    public Texture Main_Levels;

    public Rect level_Rect;
    [System.NonSerialized]
    public static  int progress = 0;


    //region Level buttons GuiStyle
    public GUIStyle Level1Button;
    public GUIStyle Level2Button;
    public GUIStyle Level3Button;
    public GUIStyle Level4Button;
    public GUIStyle Level5Button;
    public GUIStyle Level6Button;
    public GUIStyle Slider1Button;
    public GUIStyle Slider2Button;
    public GUIStyle BackButton;
    //endregion

    public Texture LevelLockedTexture;

    //region Level buttons 
    public Rect Level1Rect;
    public Rect Level2Rect;
    public Rect Level3Rect;
    public Rect Level4Rect;
    public Rect Level5Rect;
    public Rect Level6Rect;

    public Rect Slider1Rect;
    public Rect Slider2Rect;
    public Rect BackRect;
    //endregion

    public GUIStyle buttonStyle;
    public bool slider = false;

    public  Levels(){
 
	}
	
    public virtual void  Start (){

        Main_Levels = (Texture)Resources.Load("levels_bg");

        Level1Button.normal.background = (Texture2D)Resources.Load("lev_unlocked");
        Level2Button.normal.background = (Texture2D)Resources.Load("lev_unlocked");
        Level3Button.normal.background = (Texture2D)Resources.Load("lev_unlocked");
        Level4Button.normal.background = (Texture2D)Resources.Load("lev_unlocked");
        Level5Button.normal.background = (Texture2D)Resources.Load("lev_unlocked");
        Level6Button.normal.background = (Texture2D)Resources.Load("lev_unlocked");

        Slider1Button.normal.background = (Texture2D)Resources.Load("slide1_btn");
        Slider1Button.active.background = (Texture2D)Resources.Load("slide1_btn_pressed");
        Slider1Button.hover.background = (Texture2D)Resources.Load("slide1_btn_pressed");


        Slider2Button.normal.background = (Texture2D)Resources.Load("slide2_btn");
        Slider2Button.active.background = (Texture2D)Resources.Load("slide2_btn_pressed");
        Slider2Button.hover.background = (Texture2D)Resources.Load("slide2_btn_pressed");


        LevelLockedTexture = (Texture)Resources.Load("lev_locked");

        Level1Rect = new Rect(GetWidth(39), GetHeight(117), GetWidth(190), GetHeight(160));
        Level2Rect = new Rect(GetWidth(255), GetHeight(117), GetWidth(190), GetHeight(160));
        Level3Rect = new Rect(GetWidth(480), GetHeight(117), GetWidth(190), GetHeight(160));
        Level4Rect = new Rect(GetWidth(928), GetHeight(117), GetWidth(190), GetHeight(160));
        Level5Rect = new Rect(GetWidth(1152), GetHeight(117), GetWidth(190), GetHeight(160));
        Level6Rect = new Rect(GetWidth(1375), GetHeight(117), GetWidth(190), GetHeight(160));



        // Twice the screen width, so x offsets from 0 to about -Screen.width bring the second
        // half, holding levels 4 to 6, into view.
        level_Rect = new Rect(0, GetHeight(0), Screen.width * 2, GetHeight(600));

        //Slider comibination for audio 
        Slider1Rect = new Rect(GetWidth(725), GetHeight(180), GetWidth(80), GetHeight(58));
        Slider2Rect = new Rect(GetWidth(805), GetHeight(180), GetWidth(80), GetHeight(58));
        progress = 0;

        // Level 1 is unlocked on every visit, so at least one button loads.
        PlayerPrefs.SetInt("LockedLevel1", 1);
        PlayerPrefs.Save();
	}
	
    //Update level
    public virtual void  Update (){
        if ((Input.GetKeyDown(KeyCode.Escape))) {
            Application.LoadLevel("manue");
        }

		//Check level slider
        if (slider && progress > - Screen.width) {
            level_Rect = new Rect(progress, GetHeight(0), Screen.width * 2, GetHeight(600));
            // The cast truncates toward zero, so each frame moves by exactly 5: with progress 0
            // and deltaTime 0.016, 0 - 5.016 becomes -5. The rectangle takes progress before the
            // step, so it trails by one frame.
            progress = (int)(progress - (Time.deltaTime + 5));
        }
		//Check level slider one more time
        if (!slider && progress <= 0) {
            level_Rect = new Rect(progress, GetHeight(0), Screen.width * 2, GetHeight(600));
            progress = (int)(progress + (Time.deltaTime + 5));
        }
	}// end of the update function
	
    //OnGUI level
    public virtual void  OnGUI (){
		
        GUI.BeginGroup(level_Rect);
        GUI.DrawTexture(new Rect(0, GetHeight(0), Screen.width * 2, GetHeight(480)), Main_Levels);
		
		//Check Level items
        createLevelItem(1, GetWidth(39), GetHeight(126), GetWidth(190), GetHeight(170), Level1Button);
        createLevelItem(2, GetWidth(255), GetHeight(126), GetWidth(190), GetHeight(170), Level2Button);
        createLevelItem(3, GetWidth(480), GetHeight(126), GetWidth(190), GetHeight(170), Level3Button);
        createLevelItem(4, GetWidth(928), GetHeight(126), GetWidth(190), GetHeight(170), Level4Button);
        createLevelItem(5, GetWidth(1152), GetHeight(126), GetWidth(190), GetHeight(170), Level5Button);
        createLevelItem(6, GetWidth(1375), GetHeight(126), GetWidth(190), GetHeight(170), Level6Button);
		
		
		//Level Slider and buttons
		
 
		
        if (GUI.Button(Slider1Rect, string.Empty, Slider2Button)) {
            slider = !slider;
            if (!audio.isPlaying) {
                audio.Play();
            }
        }
		
        if (GUI.Button(Slider2Rect, string.Empty, Slider1Button)) {
            slider = !slider;
            if (!audio.isPlaying) {
                audio.Play();
            }
        }
		GUI.EndGroup();
    }//end of onGUI function
		
		
		
		
		
		
//---------CALCULATE-----------
		
		
public	virtual int  GetHeight (float value){
		
		// Scales a value on a 480-high layout to the screen: on 1080 rows, GetHeight(117) gives
		// val 24.375 and 1080 * 24.375 / 100 = 263.25 before parseInt turns it into an int.
		float val =(value*100)/480;
		
		return UnityScript.Lang.UnityBuiltins.parseInt( ((Screen.height*val) /100)	);
		}
		
		
		/// <summary>
		/// Same scaling against an 800-wide layout; values above 800, such as 1375, land past the
		/// first screen width, on the second half of the strip.
		/// </summary>
		public virtual int GetWidth ( float value  ){
		
		float val =(value*100)/800;

    return UnityScript.Lang.UnityBuiltins.parseInt(((Screen.width * val) / 100));
}


public virtual void createLevelItem(int level, float x, float y, float w, float h, GUIStyle levelButtonStyle){
    var islevelLocked = false;
		
		//check level items
    if (PlayerPrefs.GetInt("LockedLevel" + level) == 0) {
        islevelLocked = true;
    }else{
        islevelLocked = false;
    }
		
    var rect = new Rect(x, y, w, h);
		
		
    // A locked level's button still draws and takes the click, but the load is skipped.
    if ((GUI.Button(rect, string.Empty, levelButtonStyle)) && !islevelLocked) {
		
			//Call level 
        StartCoroutine_Auto(Load());
        // Loads the scene whose build index equals the level number.
        Application.LoadLevel(level);
    }
	// Does level locked or not ? 
    if (islevelLocked) {
        // buttonStyle is shared by all calls, so its background is set before each locked overlay
        // is drawn over the level button.
        buttonStyle.normal.background = (Texture2D)LevelLockedTexture;
        if ((GUI.Button(new Rect(x + GetWidth(0), y + GetHeight(0), GetWidth(190), GetHeight(170)), string.Empty, buttonStyle))) {
        }
    }		
}



/// <summary>
/// Shows the large Android activity indicator while the level loads; the zero-second wait only
/// makes the coroutine yield once.
/// </summary>
public virtual IEnumerator  Load (){
  
   
	 
       Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
  
    yield return new WaitForSeconds(0);
}

}

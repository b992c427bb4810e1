/*
 * Main menu with a sound toggle and a quit dialog. Start loads button textures, lays out
 * rectangles on an 800x480 reference scaled to the screen, then starts the menu audio. Update
 * stores the sound flag in PlayerPrefs, picks the matching sound button style, plays or pauses
 * audio, and opens the dialog on Escape. OnGUI draws either the dialog or the menu, never both,
 * and the sound button only flips isSound, which Update applies on the next frame.
 */
using UnityEngine;

[System.Serializable]
public class dummyGraphics : MonoBehaviour
{
    //background texture for menu
    public Texture2D main_menu;
    public Rect main_menuRect;
    
   
    public GUIStyle StartButtonStyle;
    public Rect StartButtonRect;

    public GUIStyle RateusButtonStyle;
    public Rect RateusButtonRect;

    public GUIStyle ShareButtonStyle;
    public Rect ShareButtonRect;

    public GUIStyle MoreButtonStyle;
    public Rect MoreButtonRect;

    public GUIStyle HelpButtonStyle;
    public Rect HelpButtonRect;

    public GUIStyle SoundButtonStyle;
    public GUIStyle SoundonButtonStyle;
    public Rect SoundonButtonRect;

    public Texture2D dialogframe;
    public GUIStyle yes;
    public GUIStyle no;
    /// <summary>
    /// While true, OnGUI shows the quit dialog instead of the menu; Escape sets it and the No
    /// button clears it.
    /// </summary>
    public bool Isdialog = false;

    public float w;
    public float h;
    public bool isSound = true;
    public GUIStyle SoundoffButtonStyle;
    public Rect SoundoffButtonRect;
    public float progress;
    public virtual void  Start (){
        w = Screen.width;
        h = Screen.height;
        main_menu = (Texture2D)Resources.Load("bg_menu");
        // GetWidth(800) and GetHeight(480) equal the full screen size, up to int rounding.
        main_menuRect = new Rect(0, 0, GetWidth(800), GetHeight(480));
		//Style button textures
        dialogframe = (Texture2D)Resources.Load("dialog_frame");
        StartButtonStyle.normal.background = (Texture2D)Resources.Load("start_btn");
        StartButtonStyle.hover.background = (Texture2D)Resources.Load("start_btn_pressed");
        StartButtonStyle.active.background = (Texture2D)Resources.Load("start_btn_pressed");
        // Menu buttons stack down the left edge at y 110, 183, 256, 329 and 402, each 70 high,
        // leaving 3 units between them.
        StartButtonRect = new Rect(0, GetHeight(110), GetWidth(200), GetHeight(70));
        yes.normal.background = (Texture2D)Resources.Load("Yes_OFF");
        yes.hover.background = (Texture2D)Resources.Load("Yes_ON");
        yes.active.background = (Texture2D)Resources.Load("Yes_ON");
  
        no.normal.background =(Texture2D)Resources.Load("No_OFF");
           no.hover.background =(Texture2D)Resources.Load("No_ON");
        no.active.background =(Texture2D)Resources.Load("No_ON");
        RateusButtonStyle.normal.background =(Texture2D)Resources.Load("rateus_btn");
          RateusButtonStyle.hover.background =(Texture2D)Resources.Load("rateus_btn_pressed");
        RateusButtonStyle.active.background =(Texture2D)Resources.Load("rateus_btn_pressed");
        RateusButtonRect = new Rect(0, GetHeight(183), GetWidth(200), GetHeight(70));
        ShareButtonStyle.normal.background =(Texture2D)Resources.Load("share_btn");
          ShareButtonStyle.hover.background =(Texture2D)Resources.Load("share_btn_pressed");
        ShareButtonStyle.active.background =(Texture2D)Resources.Load("share_btn_pressed");
        ShareButtonRect = new Rect(0, GetHeight(256), GetWidth(200), GetHeight(70));
        MoreButtonStyle.normal.background =(Texture2D)Resources.Load("more_btn");
          MoreButtonStyle.hover.background =(Texture2D)Resources.Load("more_btn_pressed");
        MoreButtonStyle.active.background =(Texture2D)Resources.Load("more_btn_pressed");
        MoreButtonRect = new Rect(0, GetHeight(329), GetWidth(200), GetHeight(70));
        HelpButtonStyle.normal.background =(Texture2D)Resources.Load("help_btn");
          HelpButtonStyle.hover.background =(Texture2D)Resources.Load("help_btn_pressed");
        HelpButtonStyle.active.background =(Texture2D)Resources.Load("help_btn_pressed");
        HelpButtonRect = new Rect(0, GetHeight(402), GetWidth(200), GetHeight(70));
          SoundonButtonStyle.normal.background =(Texture2D)Resources.Load("sound_on");
          // Hover and pressed show the opposite icon, previewing the state a press switches to.
          SoundonButtonStyle.hover.background =(Texture2D)Resources.Load("sound_off");
        SoundonButtonStyle.active.background =(Texture2D)Resources.Load("sound_off");
        SoundoffButtonStyle.normal.background =(Texture2D)Resources.Load("sound_off");
        SoundoffButtonStyle.hover.background =(Texture2D)Resources.Load("sound_on");
        SoundoffButtonStyle.active.background =(Texture2D)Resources.Load("sound_on");
        SoundonButtonRect = new Rect(GetWidth(645), GetHeight(18), GetWidth(150), GetHeight(45));
        progress = 0;
        audio.Play();
       

    }
	//Update
    public virtual void  Update (){

        // Saved every frame, 1 for on and 0 for off.
        PlayerPrefs.SetInt("sound", isSound ? 1 : 0);
        if (isSound) {
            SoundButtonStyle = SoundonButtonStyle;
            if (!audio.isPlaying) {
           
                audio.Play();
            }
        } else {
            SoundButtonStyle = SoundoffButtonStyle;
            // Pause is applied every frame while sound is off; isPlaying then reads false, so
            // switching back calls Play.
            audio.Pause();
        }

        if (Input.GetKeyDown(KeyCode.Escape)) {
            print("quite");
            Isdialog = true;
        }
    }

    public virtual void  OnGUI (){

        // Only one screen is drawn per frame, so menu buttons cannot be clicked while the dialog
        // is up.
        if (Isdialog) {
            print("quite dialog");
            quitdialog();

        } else {
            showgui();
        }
		
    }//end of onGui
		
		/// <summary>
		/// Scales a 480-high layout value to the screen: on 720 rows, GetHeight(110) gives 22.9166
		/// * 720 / 100 = 165 before parseInt.
		/// </summary>
		public virtual int GetHeight ( float value  ){
		
		float val =(value*100)/480;
		
		return UnityScript.Lang.UnityBuiltins.parseInt( ((Screen.height*val) /100)	);
		}
		
		
		/// <summary>
		/// Same scaling for an 800-wide layout: GetWidth(645) on a 1280-wide screen is 80.625 *
		/// 1280 / 100 = 1032.
		/// </summary>
		public virtual int GetWidth ( float value  ){
		
		float val =(value*100)/800;

    return UnityScript.Lang.UnityBuiltins.parseInt(((Screen.width * val) / 100));
}
		
		
public virtual void  showgui (){
    GUI.DrawTexture(main_menuRect, main_menu);
    if (GUI.Button(StartButtonRect, "", StartButtonStyle)) 
		{
        // Opens the level-select scene by name.
        Application.LoadLevel("Levels");
    }
    if (GUI.Button(RateusButtonRect, "", RateusButtonStyle)) {
        Application.OpenURL("https://store.example/app/id0000001");
    }//end of if
    if (GUI.Button(ShareButtonRect, "", ShareButtonStyle)) {
        // A mailto link with only a body, so the mail app opens with the store link filled in and
        // no recipient.
        Application.OpenURL("mailto:?body=https://store.example/app/id0000001");
    }//end of if
    if (GUI.Button(MoreButtonRect, "", MoreButtonStyle)) {
        Application.OpenURL("https://store.example/developer/id0000002");
    }//end of if
    // Only flips the flag; Update swaps the style and audio state next frame.
    if (GUI.Button(SoundonButtonRect, "", SoundButtonStyle)) {
        isSound = !isSound;
    }
}//end of showGUI

		
		
		
public virtual void  quitdialog (){
    // The menu background is drawn first so the dialog frame sits over it.
    GUI.DrawTexture(main_menuRect, main_menu);
    print("dialog");
    GUI.DrawTexture(new Rect(GetWidth(130), GetHeight(100), GetWidth(550), GetHeight(350)), dialogframe);

    // Yes closes the application; No, below, returns to the menu.
    if (GUI.Button(new Rect(GetWidth(320), GetHeight(210), GetWidth(150), GetHeight(80)), "", yes)) {
        Application.Quit();
    }//end of if
    if (GUI.Button(new Rect(GetWidth(320), GetHeight(310), GetWidth(150), GetHeight(80)), "", no)) {
        Isdialog = false;
    }//end of if
}//end of quit dialog
}

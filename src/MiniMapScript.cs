using UnityEngine;

[System.Serializable]
public class MiniMapScript : MonoBehaviour
{

    //--------------Map Postion
    public GUIStyle miniMap;

    //---------------Set Objects
    public Transform player; // main player
    public Transform[] enemy; // enmeys
    public Transform School;

    //---------------Set indecators of each car
    public GUIStyle playerIcon; // Player indecator
    public GUIStyle enemyIcon; // // enmies indecator's
    public GUIStyle schoolIcon; // school
    //---------------------Offset of the Mini Map
    public int mapOffSetX;
    public int mapOffSetY;
    public int mapWidth;
    public int mapHeight;

    //Set your own width and height for game scene
    public int sceneWidth;
    public int sceneHeight;


    //---------------------Size of the Points
    public float iconSize;

//Half size
public float iconHalfSize;

	/// <summary>
	/// Field defaults scale an 800x480 design layout to the current screen; Start overrides most of
	/// them.
	/// </summary>
	public MiniMapScript(){
		mapOffSetX = GetWidth(790);
		mapOffSetY = GetHeight(450);
		mapWidth = GetWidth(200);
		mapHeight = GetHeight(200);
		sceneWidth = GetWidth(800);
		sceneHeight = GetHeight(480);
		iconSize = GetWidth(10);
	}


//Start
	public virtual void  Start (){
		
		
	 
		
		mapOffSetX = GetWidth(660);
		mapOffSetY = GetHeight(60);
		 

		mapWidth = GetWidth(150);
		
		 
		// Height uses GetWidth on purpose of keeping the map square in pixels, e.g. 150 gives
		// 150*Screen.width/800 for both sides.
		mapHeight = GetWidth(150);
	 
		iconSize =GetWidth(8);
		
		
		}
		
		//Update
	public virtual void  Update (){
		
	 
		//Poition of the Point
		iconHalfSize = iconSize/2;
	} 
		
		//Convert three Dimension to normal
	public virtual float GetMapPos ( float pos  ,   float mapSize  ,   float sceneSize  )
{
    // Linear scale from world units to map pixels, e.g. pos 400 with map 150 and scene 800 gives
    // 75.
    return pos * mapSize / sceneSize;
}


// OnGUI
	public virtual void  OnGUI (){
	 	//-------------Get the Rect
GUI.BeginGroup(new Rect(mapOffSetX, mapOffSetY, mapWidth, mapHeight), miniMap);


// Uses this object's own transform, not the player field, so the script must sit on the player.
float playerPosX = GetMapPos(transform.position.x, mapWidth, sceneWidth);


float playerPosY = GetMapPos(transform.position.z, mapHeight, sceneHeight);


float playerRectX =playerPosX - iconHalfSize;
// World z grows upward but GUI y grows downward, so y is flipped and offset by mapHeight to put
// z=0 at the bottom.
float playerRectY =playerPosY*-1-iconHalfSize+mapHeight;


GUI.Box(new Rect(playerRectX,playerRectY,iconSize,iconSize),string.Empty,playerIcon);
 
// Gets the Array of Enemies and show it in a minimap.

 
 
 int i = 0;
// Every enemy entry must be assigned; a null slot throws inside OnGUI.
for (i = 0; i < enemy.Length; i++) {

        float x = GetMapPos(enemy[i].transform.position.x, mapWidth, sceneWidth);
        float y = GetMapPos(enemy[i].transform.position.z, mapHeight, sceneHeight);
	
	
	 
        float newX = x - iconHalfSize;
        float newY = y*-1-iconHalfSize+mapHeight;
	
	GUI.Box(new Rect(newX,newY,iconSize,iconSize),string.Empty,enemyIcon);

}


float schoolPosX = GetMapPos(School.transform.position.x, mapWidth, sceneWidth);
float schoolPosY = GetMapPos(School.transform.position.z, mapHeight, sceneHeight);
	
	
	 
        float schoolRectX = schoolPosX - iconHalfSize;
        float schoolRectY = schoolPosY*-1-iconHalfSize+mapHeight;

GUI.Box(new Rect(schoolRectX,schoolRectY,iconSize,iconSize),string.Empty,schoolIcon);


GUI.EndGroup();

	}
	
	
	//---------CALCULATE-----------
		
		
public	virtual int  GetHeight (float value)
		  {
		
		// Converts a value in 480-high design pixels to screen pixels, e.g. 240 on a 1080-high
		// screen gives 540.
		float val =(value*100)/480;
		
		return UnityScript.Lang.UnityBuiltins.parseInt( ((Screen.height*val) /100)	);
		}
		
		
	/// <summary>
	/// Same scaling against an 800-wide design, e.g. 400 on a 1920-wide screen gives 960.
	/// </summary>
	public virtual int GetWidth ( float value  )
{
    var val = (value * 100) / 800;
    return UnityScript.Lang.UnityBuiltins.parseInt(((Screen.width * val) / 100));
}
		
			//-------END OF CLASS----------
}

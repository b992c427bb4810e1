using UnityEngine;

[System.Serializable]
public class Speedo : MonoBehaviour
{
    //Display texture for speedo meter
    public Texture2D dialTex;
    public Texture2D needleTex;
    public Vector2 dialPos;

    //How fast the car should be able to go, and the two angles where the needle should be pointing
    //when stopped and when going at top speed.
    public float topSpeed;
    public float stopAngle;
    public float topSpeedAngle;
    //Current speed.
    public float speed;
    //Width and height of the screen.
    public int width;
    public int height;

	//Speedo constructor
	public Speedo(){
      
	}
    
    //the standard OnGUI function, we're pulling in stuff from a rigidbody attached to the object
        public virtual void  Start (){
        // Screen size is cached once; a later resolution change is not picked up.
        width = Screen.width;
        height = Screen.height;
    }

    public virtual void  Update (){
        //Speed is simply the forward velocity of the vehicle.
        speed = Vector3.Dot(rigidbody.velocity, transform.forward);

    }

    public virtual void  OnGUI (){
        //Start off by drawing the display background
        GUI.DrawTexture(new Rect(width * 0, height * 0.35f, height * 0.25f, height * 0.23f), dialTex);
        //This vector is the position of the needle
        var speedovector = new Vector2(height * 0.25f / 2, height * 0.35f + height * 0.28f / 2);
        //then grab the current transform matrix so we can restore at the end of this function
        var mtrx = GUI.matrix;

        //clamp the range of the speed.
        if (speed >= 0) {
        } else {
            // Reverse speed is shown as a positive reading on the dial.
            speed *= -1;
        }
        //Lerp the angle of the needle between the maximum and minimum angles the needle should display.
        var speedRatio = speed / topSpeed;
        // Mathf.Lerp clamps the ratio to 0..1, so speed beyond topSpeed pins the needle at
        // topSpeedAngle.
        var angle = Mathf.Lerp(stopAngle, topSpeedAngle, speedRatio);

        //Draw our rotated needle to the display
        GUIUtility.RotateAroundPivot(angle, speedovector);
        GUI.DrawTexture(new Rect(speedovector.x, speedovector.y, width * 0.04f, height * 0.03f), needleTex);
        //and reset our matrix.
        GUI.matrix = mtrx;
    }

}

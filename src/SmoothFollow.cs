using UnityEngine;
 
// Place the script in the Camera-Control group in the component menu
 // This is the camera control script for driver and front camera pos is assigned in drivet pos .
[System.Serializable]
[UnityEngine.AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    // The target we are following
    public Transform target;
    public Transform frontView;
    public Transform driverView;
    public Transform backView;

    public int switchingSpeed = 2;
	
    // The distance in the x-z plane to the target
    public float distance = 10f;
    // the height we want the camera to be above the target
    public float height = 10f;
    public float heightDamping = 2f;
    public float rotationDamping = 3f;
	
    public bool checkPosition;



	//SmoothFollow constructor is here
	public SmoothFollow(){
           distance = 10f;
        height = 10f;
        heightDamping = 2f;
        rotationDamping = 3f;
	}

    public virtual void  Awake (){
        // Front view defaults to whatever target was set in the inspector.
        frontView = target;
    }

    public virtual void  Update (){
        // Forward input or parking gear chooses the front view; backward input, or the gear off
        // with no forward input, chooses the back view.
        var checkGear = dumperscript.isParkingGear;
		
        if ((Input.GetAxis("Vertical") > 0) || checkGear) {
            target = frontView;
        }
        if ((Input.GetAxis("Vertical") < 0) || (!checkGear && Input.GetAxis("Vertical") <= 0)) {
            target = backView;
        }
    }
	


    //Change camera position front and back view
    public virtual void  moveCamera ( bool check  ){
        if (check) {
            // Lerp factor is deltaTime*switchingSpeed, so each call moves only a small fraction
            // between views.
            transform.position = Vector3.Lerp(backView.transform.position, frontView.transform.position, Time.deltaTime * switchingSpeed);
        } else {
            transform.position = Vector3.Lerp(frontView.transform.position, backView.transform.position, Time.deltaTime * switchingSpeed);
        }
    }//end of move camera

    //end of move


	
    // Update is called once per frame
    public virtual void  LateUpdate (){
        // Early out if we don't have a target
        if (!target) {
            return;
        }


        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + height;


        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;

        // LerpAngle takes the short way round at 0/360, avoiding a full spin when the heading
        // wraps.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = target.position;


        // Places the camera distance units behind the target along the damped heading.
        transform.position = transform.position - currentRotation * Vector3.forward * distance;

        // Height is damped separately from the heading so bumps do not jolt the camera.
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Aims the camera at the target after positioning it.
        transform.LookAt(target);
    }//End of update




}//end of class

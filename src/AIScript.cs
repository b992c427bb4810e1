/*
 * Drives a CharacterController around a looping list of waypoints. Each frame Update turns the
 * object gradually toward the current waypoint, moves on to the next one once within 20 units,
 * then pushes the object forward along its own facing with a constant downward pull.
 */
using UnityEngine;

[System.Serializable]
public class AIScript : MonoBehaviour
{
    //way-point script for Driver (auto-Handling)
    public Transform[] waypoints;
    [System.NonSerialized]
    public static Transform currentTarget;
    int waypointNo;

    Vector3 moveDirection = Vector3.zero;
    int walkSpeed;
    float gravity = 100.0f;
    CharacterController charController;

    public virtual void  Start (){
        waypointNo=0;
        charController = (CharacterController)GetComponent(typeof(CharacterController));
    }
    
    public virtual void  Update (){
        
        currentTarget=waypoints[waypointNo];
        RotateToTarget(currentTarget);

        moveDirection = currentTarget.position -transform.position;
        if(moveDirection.magnitude<=20){
            waypointNo++;
            if(waypointNo>=waypoints.Length)
            waypointNo=0;
             }else{
                 walkSpeed=10;
             }
            print(waypointNo);
        
        // The distance vector is replaced here, so motion is along the object's own forward axis,
        // not straight at the waypoint.
        moveDirection = new Vector3(0, 0,walkSpeed * Time.deltaTime);
        moveDirection = transform.TransformDirection(moveDirection);
        moveDirection.y -= gravity * Time.deltaTime;
        charController.Move(moveDirection);
    }

	public virtual void  RotateToTarget ( Transform targeted  ){
		
		Quaternion wantedRotation =Quaternion.LookRotation(targeted.position-transform.position);
		
		float speed=2;
		
		transform.rotation=Quaternion.Slerp(transform.rotation,wantedRotation,Time.deltaTime*speed);
	}

}

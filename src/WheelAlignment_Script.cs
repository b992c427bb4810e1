/*
 * Keeps a wheel model on its WheelCollider each frame. A downward ray of suspension length plus
 * radius places the wheel one radius above the ground it hits, or at full suspension drop when it
 * hits nothing. The model then takes the collider's rotation plus accumulated spin and the steer
 * angle, and SlipPrefab is spawned whenever sideways slip exceeds 2.
 */
using UnityEngine;

[System.Serializable]
public class WheelAlignment_Script : MonoBehaviour
{
    //All kind of wheeltire alignment stuff is here for bus
    public WheelCollider CorrespondingCollider;
    public GameObject SlipPrefab;
    float RotationValue = 0.0f;

	public WheelAlignment_Script(){
	  	
	}
	
    public virtual void  Update (){
        RaycastHit wheelHit;

        var wheelCenterTransformed = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
        if (Physics.Raycast(wheelCenterTransformed, -CorrespondingCollider.transform.up, out wheelHit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius)) {
            transform.position = wheelHit.point + CorrespondingCollider.transform.up * CorrespondingCollider.radius;
        } else {
            transform.position = wheelCenterTransformed - CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance;
        }

        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
        // rpm times 6 gives degrees per second, since 360 / 60 = 6: at 100 rpm the wheel turns 600
        // degrees a second.
        RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;

        WheelHit hit;
        CorrespondingCollider.GetGroundHit(out hit);

        if (Mathf.Abs(hit.sidewaysSlip) > 2.0f) {
            if (SlipPrefab) {
                Instantiate(SlipPrefab, hit.point, Quaternion.identity);
            }
        }
    }//end of function
}

/*
 * Draws the editor icon named by wayPointName at this object's position while wayPointOn, true by
 * default, is set.
 */
using UnityEngine;

[System.Serializable]
public class WaypointGizmos : MonoBehaviour
{
    //way-point script for Driver (auto-Handling)
    public string wayPointName;
    public bool wayPointOn;

		public WaypointGizmos(){
	     wayPointOn = true;
		}
		
	public virtual void  OnDrawGizmos (){
        if (wayPointOn) {
            Gizmos.DrawIcon(transform.position, wayPointName);
        }
		}
}

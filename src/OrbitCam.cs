using UnityEngine;

[System.Serializable]
public class OrbitCam : MonoBehaviour
{
    public Transform target;

	public OrbitCam(){
	
	}
	
    public virtual void  Start (){
	 }
	
    //This is a hack to fix a popping glitch during level initialization with the orbit script. Not sure why it occurs.

    public virtual void  Update (){
    }
	
    /// <summary>
    /// Copies the target position in LateUpdate so it follows after the target has moved this
    /// frame.
    /// </summary>
    public virtual void  LateUpdate (){
        transform.position = target.position;
    }
}

/*
 * Moves the kid waiting at the current stop toward its target and counts it in
 * dumperscript.numberofkids. Each kid's tag must parse as an integer, or int.Parse throws. The
 * speed is a distance per frame and is not scaled by time.
 */
using System;
using UnityEngine;

[Serializable]
public class kidsmovement : MonoBehaviour
{
    public  Transform target;
    public  float speed;
    public  bool picked = false;
    public  bool increment = false;
    public GameObject navigation_obj;
    public Navigator nav;

    public void Start()
    {
        increment = false;
        nav = (Navigator)navigation_obj.GetComponent(typeof(Navigator));
    }
    public void Update()
    {
        if (dumperscript.isKidPicked)
        {
            if (int.Parse(this.tag) == dumperscript.stopNumber)
            {
                // If the count is already a multiple of 3, for example 3, it becomes 4 at once,
                // and the flag stops the arrival from counting this kid again.
                if (increment == false &&  (dumperscript.numberofkids % 3 == 0) )  {
                         dumperscript.numberofkids ++;
                         print("NUMBER OF KIDS PICKED: " + dumperscript.numberofkids);
                         increment = true;
                }
                this.transform.position = Vector3.MoveTowards(this.transform.position, target.position, speed);
                if (this.transform.position == target.position  && picked == false) { 
                    if (increment == false) {
                         dumperscript.numberofkids ++; 
                         print("No is " + dumperscript.numberofkids );
                        // Every third kid counted on arrival sets the Navigator's increase flag.
                        if (dumperscript.numberofkids % 3 == 0)
                        {
                            nav.increase = true;
                        }
                    }
                    picked = true;
                    this.transform.active = false;
                }
            }
        }
    }
    
}

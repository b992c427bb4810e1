/*
 * Tracks one finger's touch and maps it onto static driving state in dumperscript. Begin checks
 * which on-screen button rectangle the touch started in and sets flags. Update reapplies throttle
 * and brake from those flags on each call, and End resets what those flags turned on. The
 * constructor runs Begin then Update, so the first frame already drives. Update sets isDirty and
 * Clean clears it, letting a caller spot trackers that got no update.
 */
using System;
using UnityEngine;

[Serializable]
public class dumperTouchTracker
{
    public int fingerId;

    public Touch touch;

    public bool isDirty;

    public float totalTime;

    public Touch firstTouch;

    private Transform cube;

    private Camera cameraC;

    public bool gearChanged;

    public Transform target;

    public bool moveForward;

    public bool moveBackward;

    public bool brake;

    public dumperscript player;

    public bool Accelerate;

    public bool isSteering = false;

    public bool steer;

    public bool m = true;

    public bool cs = false;

    public dumperTouchTracker(Touch firstTouch)
    {
        fingerId = firstTouch.fingerId;
        this.firstTouch = firstTouch;
        Begin(firstTouch);
        Update(firstTouch);
    }

    public virtual void Begin(Touch touch)
    {
        // Touch positions start at the bottom-left while the button Rects are tested in top-left
        // coordinates, so y is flipped; on a 1080-high screen a touch at y=100 is tested as y=980.
        Vector2 p = new Vector2(touch.position.x, Screen.height - touch.position.y);
        if ((dumperscript.btnForwardRect.Contains(p)))
        {
            dumperscript.ForwardButtonPressed = true;
            // The single forward button drives either way: with isParkingGear true it sets
            // moveForward, otherwise moveBackward.
            if (dumperscript.isParkingGear && dumperscript.ForwardButtonPressed)
            {
                moveForward = true;
            }
            else if (!dumperscript.isParkingGear && dumperscript.ForwardButtonPressed)
            {
                moveBackward = true;
            }
        }
        if ((dumperscript.btnBrakeRect.Contains(p)))
        {
            dumperscript.BrakeButtonPressed = true;
            brake = true;
        }
        // Each touch that starts on the toggle flips isParkingGear once; End does not undo it.
        if ((dumperscript.tglbtnParkingRect.Contains(p)))
        {
            isSteering = true;
            if (!dumperscript.isParkingGear)
            {
                dumperscript.isParkingGear = true;
            }
            else
            {
                dumperscript.isParkingGear = false;
            }
        }
    }

    public virtual void Update(Touch touch)
    {
        this.touch = touch;
        isDirty = true;
        // If isParkingGear changes while the finger is held, the direction flags swap so throttle
        // follows the gear: +0.9 when true, -0.9 when false.
        if (moveForward)
        {
            if (dumperscript.isParkingGear)
            {
                dumperscript.throttle = 0.9f;
            }
            else
            {
                dumperscript.isParkingGear = false;
                moveForward = false;
                moveBackward = true;
            }
        }
        if (moveBackward)
        {
            if (!dumperscript.isParkingGear)
            {
                dumperscript.throttle = -0.9f;
            }
            else
            {
                dumperscript.isParkingGear = true;
                moveForward = true;
                moveBackward = false;
            }
        }
        if (brake)
        {
            dumperscript.brakeTorque = 35;
        }
    }

    public virtual void Clean()
    {
        isDirty = false;
    }

    /// <summary>
    /// Only the flags this tracker set are cleared, each also zeroing its shared throttle or brake
    /// value.
    /// </summary>
    public virtual void End()
    {
        if (moveForward)
        {
            moveForward = false;
            dumperscript.ForwardButtonPressed = false;
            dumperscript.throttle = 0;
        }
        if (moveBackward)
        {
            moveBackward = false;
            dumperscript.ForwardButtonPressed = false;
            dumperscript.throttle = 0;
        }
        if (brake)
        {
            brake = false;
            dumperscript.BrakeButtonPressed = false;
            dumperscript.brakeTorque = 0;
        }
    }

    [Serializable]
    public enum eDirections
    {
        Right,

        Left,

        Down,

        Up
    }
}

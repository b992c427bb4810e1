/*
 * Turns one touch into an on-screen steering wheel angle and writes it to dumperscript.xAxis as
 * -0.01 times the angle. Start lays the wheel out from the screen size. Update either follows the
 * finger holding the wheel or rolls the angle back toward zero. OnGUI draws the texture rotated by
 * that angle. The hold flag, rectangle and touch data are static, so all instances share them.
 */
using System;
using UnityEngine;

[Serializable]
public class dumpertuchsteering : MonoBehaviour
{
    /// <summary>
    /// Caps the accumulated angle in degrees in either direction, so xAxis stays within ±5.
    /// </summary>
    public float maximumAngle = 500F;
    public float wheelSize = 256F;
    public Vector2 deltaPivot = Vector2.zero;
    public float wheelFreeSpeed = 200;

    public Texture2D wheelTexture;

    private float wheelAngle = 0F;
    
    [NonSerialized]
    public static bool wheelBeingHeld = false;

    [NonSerialized]
    public static Rect wheelPosition;

    [NonSerialized] 
    public static Vector2 wheelCenter;

    [NonSerialized]
    public static float wheelTempAngle;

    private int touchId = -1;

    [NonSerialized]
    public static Vector2 touchPosition;

    public int w, h;

    public void Start()
    {

        w = Screen.width;
        h = Screen.height;
        wheelBeingHeld = false;


// GUI rectangle with a top-left origin: a square 0.2 screen widths wide at the left edge; on a
// 1000x600 screen that is y 343, size 200.
wheelPosition = new Rect(0, h - w * 0.257f, w * 0.2f, w * 0.2f);
// The center is flipped into touch coordinates with a bottom-left origin; for 1000x600 that gives
// (100, 157).
wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
        wheelAngle = 0;
    }

    public float GetAngle()
    {
        return wheelAngle;
    }

    public void Update()
    {
        if (wheelBeingHeld)
        {
            for (int i = 0; i < Input.touches.Length; ++i)
            {
                if (Input.touches[i].fingerId == touchId)
                {
                    touchPosition = Input.touches[i].position;
                    if (Input.touches[i].phase == TouchPhase.Ended || Input.touches[i].phase == TouchPhase.Canceled)
                        wheelBeingHeld = false;
                }
            }

            // Unsigned 0–180 degree angle from up, so the side of the center the finger is on
            // decides the sign of the change.
            var angle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
            // Near the center the angle jumps, so no turn is added there, but the reference angle
            // is still updated.
            if (Vector2.Distance(touchPosition, wheelCenter) > 20F)
            {
                if (touchPosition.x > wheelCenter.x)
                {
                    wheelAngle -= (angle - wheelTempAngle);
                }
                else
                {
                    wheelAngle += (angle - wheelTempAngle);
                }
            }
            if (wheelAngle > maximumAngle)
                wheelAngle = maximumAngle;
            else if (wheelAngle < -maximumAngle)
                wheelAngle = -maximumAngle;

            wheelTempAngle = angle;
        }
        else
        {
            for (int i = 0; i < Input.touches.Length; i++)
            {
                var t = Input.touches[i];

                if (t.phase == TouchPhase.Began)
                {
                    // Touch y counts from the bottom, so it is flipped before testing the GUI
                    // rectangle.
                    if (wheelPosition.Contains(new Vector2(t.position.x, Screen.height - t.position.y)))
                    {
                        wheelBeingHeld = true;
                        wheelTempAngle = Vector2.Angle(Vector2.up, t.position - wheelCenter);
                        touchId = t.fingerId;
                    }
                }
            }

            //roll back 
            if (!Mathf.Approximately(0, wheelAngle))
            {
                float deltaRoll = wheelFreeSpeed * Time.deltaTime;
                // A step that would overshoot zero snaps the angle to zero instead.
                if (Mathf.Abs(deltaRoll) > Mathf.Abs(wheelAngle))
                {
                    wheelAngle = 0;
                    return;
                }
                else if (wheelAngle > 0)
                    wheelAngle -= deltaRoll;
                else
                    wheelAngle += deltaRoll;
            }
        }

        // we normalise wheel rotation
        if (wheelAngle < 0)
            dumperscript.xAxis = 0.01f * -wheelAngle;
        else
            dumperscript.xAxis = -0.01f * wheelAngle;
    }

    public void OnGUI()
    {
        Matrix4x4 originalMatrix = GUI.matrix;
        // Rotates by the negative angle about the wheel center plus deltaPivot, then restores the
        // matrix so later GUI drawing is not rotated.
        GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
        GUI.DrawTexture(wheelPosition, wheelTexture);
        GUI.matrix = originalMatrix;


    }


}

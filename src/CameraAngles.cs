/*
 * Lists the two camera angles: normal and a steering view.
 */
using System;

[Serializable]
public enum CameraAngles
{
	Normal,
	steeringview,

}

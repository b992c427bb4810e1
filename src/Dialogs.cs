/*
 * Names the six dialogs, from success or crash to pickup.
 */
using System;

[Serializable]
public enum Dialogs
{
	Success,
	Crashed,
	TimeOver,
	Paused,
	warning,
	Picked,
}

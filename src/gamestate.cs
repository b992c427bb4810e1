/*
 * Tells whether the game is in play or not.
 */
using System;

[Serializable]
public enum gamestate
{
	play,
	nonplay
}

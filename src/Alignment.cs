/*
 * Names an anchor: none, the four corners, or the top or bottom middle.
 */
using System;

[Serializable()]
public enum Alignment
{
	None,
	LeftTop,
	RightTop,
	LeftBot,
	RightBot,
	MiddleTop,
	MiddleBot
}

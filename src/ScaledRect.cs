/*
 * Maps a rectangle laid out for 800x480 to the actual screen. For example, at 1600x960,
 * (640,160,160,160) becomes (1280,320,320,320).
 */
using UnityEngine;

public static class ScaledRect 
{
	public static Rect Get(float leftIn, 
	                       float topIn,
	                       float widthIn,
	                       float heightIn)
	{
		float scaleX = Screen.width / 800.0f;
		float scaleY = Screen.height / 480.0f;
		
		return new Rect(scaleX * leftIn, scaleY * topIn, scaleX * widthIn, scaleY * heightIn);
	}
}

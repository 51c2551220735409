using UnityEngine;

// A board that slides from where init places it to its destination, at a signed speed in pixels per second.
public class GameShowBoard1
{
	public float xloc;
	public float yloc;
	public bool ready;

	private float xspeed;
	private float xdest;
	private float yspeed;
	private float ydest;

	public void init(float x, float y, float xspd, float xd, float yspd, float yd)
	{
		xloc = x;
		yloc = y;
		xspeed = xspd;
		xdest = xd;
		yspeed = yspd;
		ydest = yd;
		// Exact float compares are reliable here because move snaps to dest.
		ready = (xloc == xdest) && (yloc == ydest);
	}

	public void handleIn()
	{
		xloc = move(xloc, xspeed, xdest);
		yloc = move(yloc, yspeed, ydest);
		ready = (xloc == xdest) && (yloc == ydest);
	}

	public void handleOut()
	{
		handleIn();
	}

	/// <summary>
	/// Steps by speed times frame time and snaps to dest once past it; a zero speed, or one
	/// pointing away from dest, never arrives.
	/// </summary>
	private float move(float pos, float speed, float dest)
	{
		pos += speed * Time.deltaTime;
		if ((speed > 0 && pos > dest) || (speed < 0 && pos < dest))
		{
			pos = dest;
		}
		return pos;
	}
}

/*
 * Provides two scanline flood fills as Texture2D extension methods; each copies the pixels with
 * GetPixels, edits the copy and writes it back with SetPixels. FloodFillArea recolours the
 * connected region sharing the start pixel's colour, while FloodFillBorder recolours everything
 * reachable without crossing a given border colour, whatever colours lie inside. Both take seeds
 * from a queue, walk right then left along the seed's row, and queue the pixels above and below
 * that still qualify. Neither calls Apply, so the caller must apply the texture before the change
 * shows.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// This Extension is for flood filling
/// </summary>
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public static class TextureExtension 
{	
	
	/// <summary>
	/// The int constructor casts to short, so coordinates must stay below 32768 to keep their
	/// value.
	/// </summary>
	public struct Point 
	{
		public short x; // Square can be up to 32765x32765, short is enough
		public short y;
		public Point(short aX, short aY) 
		{
			x = aX;
			y = aY;
		}
		public Point(int aX, int aY) :
		this((short) aX, (short) aY) { }
	}

	// Set area of the same color to some colour
	public static void FloodFillArea(this Texture2D aTex, int aX, int aY, Color aFillColor)
	{
		int w = aTex.width;
		int h = aTex.height;
		Color[] aImg = aTex.GetPixels();
		// Pixels are indexed as column plus row times width, with row 0 the bottom row as
		// GetPixels returns them; a start outside the texture throws here.
		Color affectedColor = aImg[aX + aY * w]; // We want to change only the area of this color
		
		// Do not continue function if the affected area is border (black)
		if (affectedColor == Color.black)
			return;
		
		var nextPoints = new Queue<Point>();
		nextPoints.Enqueue(new Point(aX, aY));


		// A pixel may be queued more than once, but once filled it equals aFillColor and stops the
		// row walk, so repeats do no work. If aFillColor equals the affected colour, the first
		// check breaks at once and nothing changes.
		while (nextPoints.Count > 0)
		{
			Point p = nextPoints.Dequeue();
			for (int xi = p.x; xi < w; xi++)
			{
				Color c = aImg[xi + p.y * w];
				if (c != affectedColor || c == aFillColor)
					break;
				aImg[xi + p.y * w] = aFillColor;
				if (p.y + 1 < h)
				{
					c = aImg[xi + p.y * w + w];
					if (c == affectedColor && c != aFillColor)
						nextPoints.Enqueue(new Point(xi, p.y + 1));
				}
				if (p.y - 1 >= 0)
				{
					c = aImg[xi + p.y * w - w];
					if (c == affectedColor && c != aFillColor)
						nextPoints.Enqueue(new Point(xi, p.y - 1));
				}
			}
			// The left walk starts one pixel left of the seed because the right walk already
			// filled the seed.
			for (int xi = p.x - 1; xi >= 0; xi--)
			{
				Color c = aImg[xi + p.y * w];
				if (c != affectedColor || c == aFillColor)
					break;
				aImg[xi + p.y * w] = aFillColor;
				if (p.y + 1 < h)
				{
					c = aImg[xi + p.y * w + w];
					if (c == affectedColor && c != aFillColor)
						nextPoints.Enqueue(new Point(xi, p.y + 1));
				}
				if (p.y - 1 >= 0)
				{
					c = aImg[xi + p.y * w - w];
					if (c == affectedColor && c != aFillColor)
						nextPoints.Enqueue(new Point(xi, p.y - 1));
				}
			}
		}
		aTex.SetPixels(aImg);
	}


	// Set area surounded by some colour(aBorderColor)
	// with a specific colour(aFillColor)
	public static void FloodFillBorder(this Texture2D aTex, int aX, int aY, Color aFillColor, Color aBorderColor)
	{
		int w = aTex.width;
		int h = aTex.height;
		Color[] aImg = aTex.GetPixels();
		
		// Marks filled pixels; without it a filled pixel would still pass the border test and be
		// queued and refilled endlessly.
		var mask = new Byte[aImg.Length];
		var nextPoints = new Queue<Point>();
		nextPoints.Enqueue(new Point(aX, aY));
		
		while (nextPoints.Count > 0) 
		{
			Point p = nextPoints.Dequeue();
			for (int xi = p.x; xi < w; xi++)
			{
				// A pixel stops the walk if it is already filled or has the border colour exactly;
				// near-matches count as fillable.
				if (mask[xi + p.y * w] > 0 || aImg[xi + p.y * w] == aBorderColor)
					break;
				aImg[xi + p.y * w] = aFillColor;
				mask[xi + p.y * w] = 1;
				if (p.y + 1 < h && mask[xi + p.y * w + w] == 0 && aImg[xi + p.y * w + w] != aBorderColor)
					nextPoints.Enqueue(new Point(xi, p.y + 1));
				if (p.y - 1 >= 0 && mask[xi + p.y * w - w] == 0 && aImg[xi + p.y * w - w] != aBorderColor)
					nextPoints.Enqueue(new Point(xi, p.y - 1));
			}
			for (int xi = p.x - 1; xi >= 0; xi--)
			{
				if (mask[xi + p.y * w] > 0 || aImg[xi + p.y * w] == aBorderColor)
					break;
				aImg[xi + p.y * w] = aFillColor;
				mask[xi + p.y * w] = 1;
				if (p.y + 1 < h && mask[xi + p.y * w + w] == 0 && aImg[xi + p.y * w + w] != aBorderColor)
					nextPoints.Enqueue(new Point(xi, p.y + 1));
				if (p.y - 1 >= 0 && mask[xi + p.y * w - w] == 0 && aImg[xi + p.y * w - w] != aBorderColor)
					nextPoints.Enqueue(new Point(xi, p.y - 1));
			}
		}
		aTex.SetPixels(aImg);
	}
}

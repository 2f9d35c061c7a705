/*
 * Holds brush width, hardness and spacing settings as public fields.
 */
using UnityEngine;

public class BrushTool 
{
	public float width = 10f;
	public float hardness = 2f;
	public float spacing = 10f;
}

/*
 * On Start, tints the material with col and counts objects whose tag contains Finish in
 * StaticVars.colorCount.
 */
using UnityEngine;

public class SetCol : MonoBehaviour 
{
	public Color col;

	void Start()
	{
		renderer.material.color = col;

		if(tag.Contains("Finish"))
		{
			StaticVars.colorCount++;
		}
	}
}

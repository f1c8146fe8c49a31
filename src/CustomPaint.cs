using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// One paint option: a plain colour, or a texture under Resources/customPaint shown on white.
/// </summary>
[Serializable]
public class CustomPaint : object
{
	public Material[] parts;
	public Color color;
	public string texture;

	public virtual void ApplyPaint()
	{
		for (int i = 0; i < Extensions.get_length(this.parts); i++)
		{
			if (string.IsNullOrEmpty(this.texture))
			{
				this.parts[i].mainTexture = null;
				this.parts[i].color = this.color;
			}
			else
			{
				this.parts[i].color = Color.white;
				this.parts[i].mainTexture = Resources.Load("customPaint/" + this.texture) as Texture;
			}
		}
	}
}

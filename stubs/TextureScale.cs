// Stands in for TextureScale, the community script that resizes a Texture2D in place, which no
// registry serves. Its only user here, ZadnjiEkran.Skaliranje, resizes the watermark with Bilinear.
using System;
using UnityEngine;

public class TextureScale
{
	/// <summary>
	/// Resizes tex in place to newWidth x newHeight, each new pixel sampled bilinearly from the
	/// old pixels at the same relative position (pixel centres mapped onto pixel centres).
	/// </summary>
	public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
	{
		int sirina = tex.width;
		int visina = tex.height;
		Color[] stari = tex.GetPixels();
		Color[] novi = new Color[newWidth * newHeight];
		float odnosX = (float)sirina / newWidth;
		float odnosY = (float)visina / newHeight;

		for (int y = 0; y < newHeight; y++)
		{
			float sy = Math.Min(Math.Max((y + 0.5f) * odnosY - 0.5f, 0f), visina - 1);
			int y0 = (int)sy;
			int y1 = Math.Min(y0 + 1, visina - 1);
			float ty = sy - y0;
			for (int x = 0; x < newWidth; x++)
			{
				float sx = Math.Min(Math.Max((x + 0.5f) * odnosX - 0.5f, 0f), sirina - 1);
				int x0 = (int)sx;
				int x1 = Math.Min(x0 + 1, sirina - 1);
				float tx = sx - x0;
				Color dole = Lerp(stari[y0 * sirina + x0], stari[y0 * sirina + x1], tx);
				Color gore = Lerp(stari[y1 * sirina + x0], stari[y1 * sirina + x1], tx);
				novi[y * newWidth + x] = Lerp(dole, gore, ty);
			}
		}

		tex.Resize(newWidth, newHeight);
		tex.SetPixels(novi);
		tex.Apply();
	}

	static Color Lerp(Color a, Color b, float t)
	{
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}
}

/*
 * Static helpers convert between RGB and HSV, with hue in degrees in [0,360) and saturation and
 * value in [0,1]. ColorToHSV reports hue -1 for black or grey. ColorFromHSV ignores hue when
 * saturation is 0. Callers use the pair to swap a colour's hue while keeping its saturation and
 * value.
 */
using UnityEngine;

public class ColorHue : MonoBehaviour
{
	public static void ColorToHSV (Color color, out float h, out float s, out float v)
	{
		float min = Mathf.Min (Mathf.Min (color.r, color.g), color.b);
		float max = Mathf.Max (Mathf.Max (color.r, color.g), color.b);
		float delta = max - min;
		v = max;

		// Black has no hue: s becomes 0 and h becomes -1.
		if (!Mathf.Approximately (max, 0))
		{
			s = delta / max;
		} else {
			s = 0;
			h = -1;
			return;
		}

		// When all channels are equal the colour is grey, so it gets no hue either.
		if (Mathf.Approximately(min, max))
		{
			v = max;
			s = 0;
			h = -1;
			return;
		}

		// The largest channel picks the sector. For (1, 0.5, 0) red is largest, delta is 1 and h
		// is 0.5, which becomes 30 degrees.
		if (color.r == max)
		{
			h = (color.g - color.b) / delta;
		} else if (color.g == max)
		{
			h = 2 + ((color.b - color.r) / delta);
		} else
		{
			h = 4 + ((color.r - color.g) / delta);
		}

		h = h * 60;
		// Hues just below red come out negative: magenta (1,0,1) gives -1, then -60, then 300.
		if (h < 0)
		{
			h += 360;
		}
	}

	public static Color ColorFromHSV(float h, float s, float v, float a = 1.0f)
	{
		if (s == 0)
		{
			Color colorGray = new Color(v, v, v, a);
			return colorGray;
		}

		// h/60 picks one of six sectors, and the offset is the fraction within it. h 30 gives
		// sector 0 and offset 0.5, so t is 0.5 when s and v are 1, giving (1,0.5,0).
		float fHuePlane = h / 60;
		int iHuePlane = (int) fHuePlane;
		float fHuePlaneOffset = fHuePlane - iHuePlane;

		float p = v * (1 - s);
		float q = v * (1 - s * fHuePlaneOffset);
		float t = v * (1 - s * (1 - fHuePlaneOffset));

		Color color = new Color(0, 0, 0, a);
		switch(iHuePlane)
		{
		case 0:
			color.r = v;
			color.g = t;
			color.b = p;
			break;
		case 1:
			color.r = q;
			color.g = v;
			color.b = p;
			break;
		case 2:
			color.r = p;
			color.g = v;
			color.b = t;
			break;
		case 3:
			color.r = p;
			color.g = q;
			color.b = v;
			break;
		case 4:
			color.r = t;
			color.g = p;
			color.b = v;
			break;
		// Covers sector 5 and any other index, such as 6 when h is exactly 360.
		default:
			color.r = v;
			color.g = p;
			color.b = q;
			break;
		}
	
		return color;
	}
}

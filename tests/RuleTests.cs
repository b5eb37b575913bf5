/*
 * Checks pure rules without playing: the HSV colour conversions in both directions, the wrapping
 * of hue steps, and the distance each kind of obstacle puts before the next one.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void HsvRoundTripsAcrossTheSextantsAndKeepsGrey()
	{
		// The hues 30, 90 and so on up to 330 put one test value in the middle of each 60-degree
		// sextant.
		for (float hue = 30f; hue < 360f; hue += 60f)
		{
			float h, s, v;
			ColorHue.ColorToHSV(ColorHue.ColorFromHSV(hue, 0.8f, 0.9f), out h, out s, out v);
			Assert.Equal(hue, h, 3);
			Assert.Equal(0.8f, s, 3);
			Assert.Equal(0.9f, v, 3);
		}

		float greyHue, greySaturation, greyValue;
		ColorHue.ColorToHSV(new Color(0.5f, 0.5f, 0.5f), out greyHue, out greySaturation, out greyValue);
		// A grey has no hue, reported as -1 with saturation 0, and converting it back still gives
		// the same grey.
		Assert.Equal(-1f, greyHue);
		Assert.Equal(0f, greySaturation);
		Color grey = ColorHue.ColorFromHSV(greyHue, greySaturation, greyValue);
		Assert.True(Driver.Near(new Color(0.5f, 0.5f, 0.5f), grey));
	}

	[Fact]
	public void IncrementHueWrapsBothWays()
	{
		// 355 + 10 = 365 wraps to 5, and 5 - 20 = -15 wraps to 345.
		Assert.Equal(5f, Helper.IncrementHue(355f, 10f), 3);
		Assert.Equal(345f, Helper.IncrementHue(5f, -20f), 3);
	}

	[Fact]
	public void NextDistanceFollowsTypeAndSection()
	{
		Engine.Reset();
		Obstacle obstacle = new GameObject("Obstacle").AddComponent<Obstacle>();
		// A new Obstacle with its default type and section gives 50. A helix gives 22 at its start
		// and middle, 72 at its end, and 50 with no section.
		Assert.Equal(50f, obstacle.NextDistance());
		obstacle.type = Obstacle.Type.Helix;
		obstacle.section = Obstacle.Section.Start;
		Assert.Equal(22f, obstacle.NextDistance());
		obstacle.section = Obstacle.Section.Middle;
		Assert.Equal(22f, obstacle.NextDistance());
		obstacle.section = Obstacle.Section.End;
		Assert.Equal(72f, obstacle.NextDistance());
		obstacle.section = Obstacle.Section.None;
		Assert.Equal(50f, obstacle.NextDistance());
	}
}

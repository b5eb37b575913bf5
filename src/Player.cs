/*
 * Holds the ship and its trail. Game recolors both from obstacles the player passes and hides them
 * on death.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public GameObject ship;
	public TrailRenderer trail;
	bool dead;

	void Start()
	{
		
	}
	
	void Update()
	{
		if (dead)
		{
			return;
		}
	}

	public void Colorize(Obstacle obstacle)
	{
		if (obstacle != null)
		{
			float hue = 0f;
			float saturation = 0f;
			float value = 0f;
			ColorHue.ColorToHSV(obstacle.GetComponent<MeshRenderer>().material.color, out hue, out saturation, out value);
			// The player color is the obstacle's hue plus 40, wrapped, so a hue of 340 becomes 20.
			hue += 40f;
			while (hue >= 360f)
			{
				hue -= 360f;
			}
			Color color = ColorHue.ColorFromHSV(hue, saturation, value);
			trail.material.color = color;
			ship.GetComponent<MeshRenderer>().material.color = color;
		}
	}
	
	public void Kill()
	{
		if (dead)
		{
			return;
		}
		dead = true;
		
		ship.SetActive(false);
		trail.gameObject.SetActive(false);
	}
}

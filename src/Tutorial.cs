/*
 * Shows left and right hint buttons that stay just ahead of the camera. The same zOffset formula
 * is used in Score. Each button's alpha eases half the gap per frame toward 0 while its pressed
 * flag is set and toward 1 otherwise. From 1, a press fades it to 0.5, then 0.25. Colorize resets
 * the alpha to 1, so Update fades it again while the flag holds.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
	public SpriteRenderer leftButton;
	public SpriteRenderer rightButton;
	public bool leftPressed = false;
	public bool rightPressed = false;
	private bool dead;
	private Vector3 defaultPosition;
	
	void Start()
	{
		defaultPosition = transform.position;
	}
	
	public void Colorize(Obstacle obstacle)
	{
		if (obstacle == null)
		{
			return;
		}
		
		float h = 0f;
		float s = 0f;
		float v = 0f;
		
		ColorHue.ColorToHSV(obstacle.GetComponent<MeshRenderer>().material.color, out h, out s, out v);
		// Both buttons are tinted 20 hue units from the obstacle colour.
		h = Helper.IncrementHue(h, 20);
		
		leftButton.color = ColorHue.ColorFromHSV(h, s, v, 1);
		rightButton.color = ColorHue.ColorFromHSV(h, s, v, 1);
	}
	
	void Update()
	{
		if (dead)
		{
			return;
		}
		
		float multiplier = 0.5f;
		
		float value = leftPressed ? 0 : 1;
		Color color = leftButton.color;
		color.a += (value - color.a) * multiplier;
		leftButton.color = color;
		
		value = rightPressed ? 0 : 1;
		color = rightButton.color;
		color.a += (value - color.a) * multiplier;
		rightButton.color = color;
	}
	
	void LateUpdate()
	{
		if (dead)
		{
			return;
		}
		
		ShakyCam component = Camera.main.GetComponent<ShakyCam>();
		
		Vector3 position = defaultPosition;
		position.z = Camera.main.transform.position.z + 2 - component.zOffset * 0.01f;
		transform.position = position;
	}

	/// <summary>
	/// The dead flag makes repeated calls harmless and stops all further fading and repositioning.
	/// </summary>
	public void Kill()
	{
		if (dead)
		{
			return;
		}
		
		dead = true;
		
		gameObject.SetActive(false);
	}
}

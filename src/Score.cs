/*
 * Shows two animated counters, level and gates, that stay in front of the camera. Each counter
 * owns two text meshes. The "One" mesh is the visible value and the "Two" mesh is the outgoing
 * one. A setter swaps them, writes the new number and resets it below and shrunk. Update then
 * eases both meshes every frame, so the new value rises and grows while the old one rises and
 * shrinks away. Colorize, LateUpdate and Kill all depend on the dead flag. Once Kill has run, the
 * animation stops for good.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
	public TextMesh levelTitle;
	public TextMesh levelTextOne;
	public TextMesh levelTextTwo;
	public TextMesh gatesTitle;
	public TextMesh gatesTextOne;
	public TextMesh gatesTextTwo;
	private int level = 1;
	private int gates;
	private Vector3 defaultPosition;
	private bool dead;
	
	/// <summary>
	/// Captures the resting position for LateUpdate and hides the outgoing meshes at y -0.5 with
	/// zero scale.
	/// </summary>
	void Start()
	{
		defaultPosition = transform.position;
		Move(levelTextTwo, -0.5f, 1);
		Scale(levelTextTwo, 0, 1);
		Move(gatesTextTwo, -0.5f, 1);
		Scale(gatesTextTwo, 0, 1);
	}
	
	void Update()
	{
		if (dead)
		{
			return;
		}
		
		// This is a 10% per-frame ease. For example, an incoming mesh at y -0.5 moves to -0.45 on
		// the first frame.
		float value = 0.1f;
		
		Move(levelTextOne, 0, value);
		Scale(levelTextOne, 1, value);
		
		Move(gatesTextOne, 0, value);
		Scale(gatesTextOne, 1, value);
		
		Move(levelTextTwo, 0.5f, value);
		Scale(levelTextTwo, 0, value);
		
		Move(gatesTextTwo, 0.5f, value);
		Scale(gatesTextTwo, 0, value);
	}
	
	/// <summary>
	/// Moves y a fraction of the way toward the target. With a multiplier of 1 it snaps straight to
	/// the target.
	/// </summary>
	void Move(TextMesh textMesh, float y, float multiplier = 1)
	{
		Vector3 localPosition = textMesh.transform.localPosition;
		localPosition.y += (y - localPosition.y) * multiplier;
		textMesh.transform.localPosition = localPosition;
	}
	
	void Scale(TextMesh textMesh, float s, float multiplier = 1)
	{
		Vector3 localScale = textMesh.transform.localScale;
		localScale.x += (s - localScale.x) * multiplier;
		localScale.y += (s - localScale.y) * multiplier;
		textMesh.transform.localScale = localScale;
	}
	
	void LateUpdate()
	{
		if (dead)
		{
			return;
		}
		
		// Keeps a fixed depth just ahead of the camera. The depth shifts slightly with the
		// camera's zOffset.
		ShakyCam component = Camera.main.GetComponent<ShakyCam>();
		
		Vector3 position = defaultPosition;
		position.z = Camera.main.transform.position.z + 2 - component.zOffset * 0.01f;
		transform.position = position;
	}
	
	public void Colorize(Obstacle obstacle)
	{
		if (obstacle != null)
		{
			float h = 0f;
			float s = 0f;
			float v = 0f;
			
			ColorHue.ColorToHSV(obstacle.GetComponent<MeshRenderer>().material.color, out h, out s, out v);
			// Text is shifted 20 hue units from the obstacle colour, and the titles are shifted a
			// further 20.
			h = Helper.IncrementHue(h, 20);
			
			levelTextOne.color = ColorHue.ColorFromHSV(h, s, v, 1);
			levelTextTwo.color = ColorHue.ColorFromHSV(h, s, v, 1);
			gatesTextOne.color = ColorHue.ColorFromHSV(h, s, v, 1);
			gatesTextTwo.color = ColorHue.ColorFromHSV(h, s, v, 1);
			
			h = Helper.IncrementHue(h, 20);
			
			levelTitle.color = ColorHue.ColorFromHSV(h, s, v, 1);
			gatesTitle.color = ColorHue.ColorFromHSV(h, s, v, 1);
		}
	}
	
	public void SetLevel(int newLevel)
	{
		// An unchanged value does nothing. This prevents a swap that would replay the animation
		// for the same number.
		if (level != newLevel)
		{
			level = newLevel;
			
			TextMesh temp = levelTextOne;
			levelTextOne = levelTextTwo;
			levelTextTwo = temp;
			
			levelTextOne.text = level.ToString();
			
			Move(levelTextOne, -0.5f, 1);
			Scale(levelTextOne, 0, 1);
		}
	}
	
	public void SetGates(int newGates)
	{
		if (gates != newGates)
		{
			gates = newGates;
			
			TextMesh temp = gatesTextOne;
			gatesTextOne = gatesTextTwo;
			gatesTextTwo = temp;
			
			gatesTextOne.text = gates.ToString();
			
			Move(gatesTextOne, -0.5f, 1);
			Scale(gatesTextOne, 0, 1);
		}
	}
	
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

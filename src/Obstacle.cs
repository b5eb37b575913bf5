/*
 * A gate or helix piece that spins about its x angle each frame and tells Game how far away the
 * next obstacle goes. The gap is 50 after a gate, 22 after a helix Start or Middle piece, and 72
 * after an End piece.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
	public Type type;
	public Section section = Section.None;
	public int level;
	public int gate;

	public Vector3 anglesTarget = new Vector3(135, -90, -90);
	
	public float rotationSpeed;

	bool dead;

	/// <summary>
	/// Starts true so a pool copy not yet placed is never reported as passed; Game clears it when
	/// the obstacle is placed.
	/// </summary>
	public bool passed = true;

	void Start()
	{

	}

	void Update()
	{
		if (!gameObject.activeInHierarchy)
		{
			return;
		}

		if (dead)
		{
			return;
		}

		// Spin is applied per frame and is not scaled by frame time.
		anglesTarget.x += rotationSpeed;

		transform.eulerAngles = anglesTarget;
	}

	float DistanceDefault()
	{
		return 50f;
	}

	float DistanceHelix()
	{
		switch (section)
		{
			case Section.Start:
			case Section.Middle:
				return 22f;
			case Section.End:
				return 22f + DistanceDefault();
			default:
				return DistanceDefault();
		}
	}

	public float NextDistance()
	{
		switch (type)
		{
			case Type.Gate:
				return DistanceDefault();
			case Type.Helix:
				return DistanceHelix();
			default:
				return DistanceDefault();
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

	public enum Type
	{
		Gate,
		Helix
	}

	public enum Section
	{
		Start,
		Middle,
		End,
		None
	}
}

/*
 * Moves the main camera. On start it sits far off-centre and tilted 30 degrees, then eases toward
 * the centre with a small jitter. Depth follows the player container, or stays fixed when no game
 * is set, at a distance computed from the size field and the screen aspect. After Kill, the camera
 * drifts to a diagonal corner and tilts back to 30 degrees. For the game, Kill also bursts
 * particles. Score and Tutorial read zOffset to stay in front of the camera.
 */
using UnityEngine;

public class ShakyCam : MonoBehaviour
{
	public Game game;
	public ParticleSystem playerParticles;
	public ParticleSystem obstacleParticles;
	public Vector2 size = new Vector2(0, 0);
	public Vector3 shake = new Vector3(0, 0, 0);
	public float shakeMultiplier = .5f;
	public float zOffset;
	private Vector3 anglesTarget = new Vector3(0, 0, 0);
	private int shakeDelay;
	private bool dead;
	
	void Start()
	{
		shakeMultiplier = 0.5f;
		
		if (playerParticles != null)
		{
			playerParticles.gameObject.SetActive(false);
		}
		
		if (obstacleParticles != null)
		{
			obstacleParticles.gameObject.SetActive(false);
		}
		
		Vector3 position = Camera.main.transform.position;
		// This starting offset creates the entry swoop. The shared direction flag mirrors it.
		position.x = Helper.SharedInstance().reverseShakyCamDirection ? 20 : -20;
		position.y = Helper.SharedInstance().reverseShakyCamDirection ? 40 : -40;
		position.z = Z();
		Camera.main.transform.position = position;
		
		anglesTarget = Camera.main.transform.eulerAngles;
		anglesTarget.z = 30;
		Camera.main.transform.eulerAngles = anglesTarget;
	}
	
	void Update()
	{
	}
	
	void LateUpdate()
	{
		if (dead)
		{
			float x = Helper.SharedInstance().reverseShakyCamDirection ? -20 : 20;
			float y = Helper.SharedInstance().reverseShakyCamDirection ? -20 : 20;
			
			Vector3 position = Camera.main.transform.position;
			position.x += (x - position.x) * 0.05f;
			position.y += (y - position.y) * 0.05f;
			Camera.main.transform.position = position;
			
			anglesTarget.z += (30 - anglesTarget.z) * 0.05f;
			Camera.main.transform.eulerAngles = anglesTarget;
			
			return;
		}
		
		// Inside a helix, zOffset slowly eases, at 1% per frame, toward four times the base
		// distance, pulling the camera back. Otherwise it returns toward 0 at 5% per frame.
		float value = 0;
		float multiplier = 0.05f;
		
		if (game != null && game.inHelix)
		{
			value = Z() * 4;
			multiplier = 0.01f;
		}
		
		zOffset += (value - zOffset) * multiplier;
		
		Vector3 position1 = Camera.main.transform.position;
		
		if (game != null)
		{
			position1.z = game.playerContainer.transform.position.z + Z();
		}
		else
		{
			position1.z = Z();
		}
		
		position1.z += zOffset;
		
		multiplier = 0.2f;
		// x and y ease 20% of the way toward the current shake offset. That offset is near 0, so
		// this also completes the entry swoop.
		position1.x += (shake.x - position1.x) * multiplier;
		position1.y += (shake.y - position1.y) * multiplier;
		Camera.main.transform.position = position1;
		
		shakeDelay -= 1;
		
		// A new random offset is chosen every 5 frames. With a multiplier of 0.5, each axis falls
		// within ±0.025.
		if (shakeDelay <= 0)
		{
			shakeDelay = 5;
			float shakeMax = shakeMultiplier * 0.05f;
			shake.x = Random.Range(-shakeMax, shakeMax);
			shake.y = Random.Range(-shakeMax, shakeMax);
		}
		
		anglesTarget.z += (0 - anglesTarget.z) * 0.1f;
		Camera.main.transform.eulerAngles = anglesTarget;
	}
	
	/// <summary>
	/// Returns the negative distance at which the camera's field of view spans the size field. In
	/// landscape the two aspect factors cancel, so the height fits size.y. In portrait the width
	/// must fit size.x. For example, at 1080x1920 with size.x 10, the height is about 17.78. With a
	/// 60 degree field of view it is divided by about 1.155, giving -15.4.
	/// </summary>
	float Z()
	{
		float position = 0;
		
		if (Screen.width > Screen.height)
		{
			position = size.y / Screen.height * Screen.width;
			position *= Screen.height / (float) Screen.width;
		}
		else
		{
			position = size.x / Screen.width * Screen.height;
		}
		
		position /= 2 * Mathf.Tan(0.5f * Camera.main.fieldOfView * Mathf.Deg2Rad);
		position = -position;
		return position;
	}
	
	public void Kill(Collision collision)
	{
		if (dead)
		{
			return;
		}
		
		dead = true;
		
		// For menu shaky cam
		if (game == null)
		{
			return;
		}
		
		playerParticles.GetComponent<ParticleSystemRenderer>().material.color = game.player.trail.material.color;

		Vector3 position = game.player.transform.position;
		position.z -= 10;
		playerParticles.transform.position = position;

		playerParticles.gameObject.SetActive(true);
		playerParticles.Play();
		
		// The obstacle colour is used only when the hit object's parent has an Obstacle. Otherwise
		// the player's particle colour is reused.
		if (collision != null && collision.gameObject.transform.parent.GetComponent<Obstacle>() != null)
		{
			obstacleParticles.GetComponent<ParticleSystemRenderer>().material.color = collision.gameObject.transform.parent.GetComponent<MeshRenderer>().material.color;
		}
		else
		{
			obstacleParticles.GetComponent<ParticleSystemRenderer>().material.color = playerParticles.GetComponent<ParticleSystemRenderer>().material.color;
		}
		
		obstacleParticles.gameObject.SetActive(true);
		obstacleParticles.Play();
	}
}

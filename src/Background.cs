/*
 * Drifts a background plane toward the camera and tints it. Configure picks a random spin, height,
 * speed and hue near the given hue. Update then moves the object along -z each frame and eases the
 * plane's scale toward a target, which is larger and faster while game.inHelix is set. Once
 * game.dead is set, Update shrinks the plane's width and depth instead of moving it.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
	public GameObject plane;
	public Game game;
	public float speed;

	// Use this for initialization
	void Start()
	{	
	}
	
    public void Configure(float hue)
	{
		// rotation
		Vector3 rot = transform.localEulerAngles;
		rot.z = Random.Range(0.0f, 360.0f);
		transform.localEulerAngles = rot;

		// location
		float offset = Random.Range(0.0f,1.0f);	
		Vector3 pos = plane.transform.localPosition;
		// One random offset in [0,1] sets both height and speed, so higher planes drift slower:
		// offset 0.5 gives y 45 and speed 8. The scale is zeroed next so Update grows the plane
		// from nothing.
		pos.y = 30.0f + (offset*30);
		plane.transform.localPosition = pos;

		// scale
		plane.transform.localScale = new Vector3(0, 0, 0);

		// speed
		speed = 10.0f - offset*4.0f;

		// color
		MeshRenderer meshRenderer = plane.GetComponent<MeshRenderer>();
		float h, s, v;
		// Keeps the material's own saturation and value and replaces only the hue; a grey material
		// has s 0 and stays grey whatever hue is set.
		ColorHue.ColorToHSV(meshRenderer.material.color, out h, out s, out v);
		h = hue;
		
		// The hue jitter is ±40 degrees in helix mode and ±80 otherwise, then wrapped back into
		// [0,360).
		if (game.inHelix)
			h += Random.Range(-40, 40.0f);
		else
			h += Random.Range(-80, 80.0f);

		while (h < 0.0f) h += 360.0f;
		while (h >= 360.0f) h -= 360.0f;

		meshRenderer.material.color = ColorHue.ColorFromHSV(h, s, v);
	}

	void Update()
	{
		if (!gameObject.activeInHierarchy)
			return;

		if (game.dead)
		{
			Vector3 scale = plane.transform.localScale;
			// While dead, x and z lose 10% of what remains each frame, so the plane flattens to
			// nothing.
			scale.x += (0 - scale.x)*0.1f;
			scale.z += (0 - scale.z)*0.1f;
			plane.transform.localScale = scale;
		
			return;
		}
	
		// This is 1 at 60 fps and 2 at 30 fps, so the distance moved per second does not depend on
		// frame rate.
		float frameRateScale = Time.deltaTime / (1.0f / 60.0f);

		Vector3 scaleDest = new Vector3(0.2f, 1, 2.0f);
		float speedScale = speed * 2;
	
		if (game != null && game.inHelix)
		{
			scaleDest.z *= 10;
			scaleDest.x *= 2;
			speedScale *= 2;
		}
	
		Vector3 pos = transform.position;
		// With speed 8 the object moves 16 units per 60 fps frame, or 32 in helix mode.
		pos.z -= speedScale*frameRateScale;
		transform.position = pos;
	
		float scaleScale = 0.05f;
		Vector3 s = plane.transform.localScale;
		// Each axis closes 5% of its gap to scaleDest per frame, and this step is not frame-rate
		// scaled.
		s.x += (scaleDest.x - s.x)*scaleScale;
		s.y += (scaleDest.y - s.y)*scaleScale;
		s.z += (scaleDest.z - s.z)*scaleScale;
	
		plane.transform.localScale = s;
	}
}

/*
 * Runs the credits screen. Start tints the quit button and the labels from the shared menu colour,
 * then resumes the menu music at its stored time with pitch 0. Update ramps the pitch and watches
 * for a quit-button touch or Escape. Either one calls Kill, which runs once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Credits : MonoBehaviour 
{
	public ShakyCam shakyCam;
	public GameObject quitButton, createdBy, musicBy;
	public AudioSource musicAudioSource;

	private AsyncOperation async = null;

	private bool dead;

	// Use this for initialization
	void Start () 
	{
		Helper.SharedInstance();
		Color menuColor = Helper.SharedInstance().menuColor;

		shakyCam.size = new UnityEngine.Vector2(10.0f, 16.0f);

		float h, s, v;
		ColorHue.ColorToHSV(menuColor, out h, out s, out v);
		quitButton.GetComponent<SpriteRenderer>().material.color = ColorHue.ColorFromHSV(h, s, v);
	
		// Value labels use the hue after IncrementHue(h, 40), and title labels use the hue after a
		// further IncrementHue(h, 20).
		h = Helper.IncrementHue(h, 40);

		createdBy.transform.Find("Value").GetComponent<TextMesh>().color = ColorHue.ColorFromHSV(h, s, v);
		musicBy.transform.Find("Value").GetComponent<TextMesh>().color = ColorHue.ColorFromHSV(h, s, v);

		h = Helper.IncrementHue(h, 20);
	
		createdBy.transform.Find("Title").GetComponent<TextMesh>().color = ColorHue.ColorFromHSV(h, s, v);
		musicBy.transform.Find("Title").GetComponent<TextMesh>().color = ColorHue.ColorFromHSV(h, s, v);
	
		musicAudioSource.volume = 0.5f;
		// Playback starts at pitch 0, and UpdateAudio eases it up toward 1.
		musicAudioSource.pitch = 0.0f;
		musicAudioSource.time = Helper.SharedInstance().menuMusicTime;
		musicAudioSource.Play();
	}

	void Update()
	{
		UpdateAudio();

		if (dead)
			return;

	    if (Helper.TouchUpOnGameObject(quitButton))
		{
			Kill();
		}

		Helper.HighlightGameObjectIfTouching(quitButton);

		if (Input.GetKeyDown(KeyCode.Escape))
	    {
			Kill();
	    }
	}

	void UpdateAudio()
	{
		// The target pitch is 0 when dead or when Helper.Sound() is false. Each frame covers 10%
		// of the gap, so from 0 the pitch goes 0.1, 0.19 and so on.
		float idealPitch = dead || !Helper.Sound() ? 0 : 1;

		musicAudioSource.pitch += (idealPitch - musicAudioSource.pitch) * 0.1f;
	}

	void Kill()
	{
		// This guard stops repeated taps or Escape presses from starting a second load.
		if (dead)
			return;
	
		dead = true;

		Helper.SharedInstance().reverseShakyCamDirection = false;
		// StartCoroutine runs LoadSettings up to its first yield, so async is already assigned
		// when DelayLoadSettings fires 0.1 s later.
		StartCoroutine("LoadSettings");
		shakyCam.Kill(null);
		Helper.SharedInstance().menuMusicTime = musicAudioSource.time;
		Invoke("DelayLoadSettings", 0.1f);
	}

	IEnumerator LoadSettings() 
	{
		async = SceneManager.LoadSceneAsync(2);
		// The scene loads in the background but does not switch in until DelayLoadSettings allows
		// activation.
		async.allowSceneActivation = false;
		yield return async;
	}

	void DelayLoadSettings()
	{
		async.allowSceneActivation = true;
	}
}

/*
 * Runs the menu scene. Start tints the spinning gates, title, buttons and score labels from the
 * color left in Helper, shows the best and last scores, and resumes the music at the stored
 * position. Releasing over the play or settings button starts loading scene 1 or 2 with activation
 * held, starts the camera exit, and activates the scene 0.1 seconds later. Escape quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Menu : MonoBehaviour
{
	public ShakyCam shakyCam;
	public GameObject playButton;
	public GameObject settingsButton;
	public TextMesh titleText;
	public GameObject bestContainer;
	public GameObject lastContainer;
	public Obstacle[] gates;
	public AudioSource musicAudioSource;

	bool dead;

	AsyncOperation async;
	
	void Start()
	{
		Helper.SharedInstance();

		Color color = Helper.SharedInstance().menuColor;

		shakyCam.size = new Vector3(10f, 16f);

		float hue;
		float saturation;
		float value;
		ColorHue.ColorToHSV(color, out hue, out saturation, out value);

		for (int i = 0; i < gates.Length; i++)
		{
			float direction = i % 2 == 0 ? 1f : -1f;
			// Gates spin in alternating directions at growing speed, 1, -3, 5, -7 degrees per
			// frame, and each is tinted 10 degrees further round the hue wheel.
			direction *= 1f + i * 2f;

			gates[i].rotationSpeed = direction;
			gates[i].GetComponent<MeshRenderer>().material.color = ColorHue.ColorFromHSV(hue, saturation, value);

			hue = Helper.IncrementHue(hue, 10f);
		}

		// The title and buttons take the hue just past the last gate; the label titles add another
		// 20 degrees and the score figures 20 more.
		titleText.color = ColorHue.ColorFromHSV(hue, saturation, value);
		playButton.GetComponent<SpriteRenderer>().material.color = ColorHue.ColorFromHSV(hue, saturation, value);
		settingsButton.GetComponent<SpriteRenderer>().material.color = ColorHue.ColorFromHSV(hue, saturation, value);

		hue = Helper.IncrementHue(hue, 20f);
		bestContainer.transform.Find("Title").GetComponent<TextMesh>().color = ColorHue.ColorFromHSV(hue, saturation, value);
		lastContainer.transform.Find("Title").GetComponent<TextMesh>().color = ColorHue.ColorFromHSV(hue, saturation, value);

		hue = Helper.IncrementHue(hue, 20f);
		bestContainer.transform.Find("Score").GetComponent<TextMesh>().color = ColorHue.ColorFromHSV(hue, saturation, value);
		lastContainer.transform.Find("Score").GetComponent<TextMesh>().color = ColorHue.ColorFromHSV(hue, saturation, value);

		int best = Helper.Best();
		int last = Helper.Last();

		if (best > 0)
		{
			bestContainer.transform.Find("Score").GetComponent<TextMesh>().text = "" + best;
		}
		else
		{
			bestContainer.gameObject.SetActive(false);
		}

		// Last is shown only when it is positive and below the best, so a run that set or matched
		// the best shows only Best.
		if (last > 0 && last < best)
		{
			lastContainer.transform.Find("Score").GetComponent<TextMesh>().text = "" + last;
		}
		else
		{
			lastContainer.gameObject.SetActive(false);
		}

		// With no scores at all, the title moves down half a unit.
		if (best == 0 && last == 0)
		{
			Vector3 titlePosition = titleText.transform.position;
			titlePosition.y -= 0.5f;
			titleText.transform.position = titlePosition;
		}

		musicAudioSource.volume = 0.5f;
		// Pitch starts at 0 and UpdateAudio eases it toward 1, or holds it at 0 when sound is off,
		// so the music winds up from silence.
		musicAudioSource.pitch = 0f;
		musicAudioSource.time = Helper.SharedInstance().menuMusicTime;
		musicAudioSource.Play();
	}
	
	void Update()
	{
		UpdateAudio();

		if (dead)
		{
			return;
		}

		// Both buttons act on release over the button; once Kill sets dead, later presses are
		// ignored.
		if (Helper.TouchUpOnGameObject(playButton))
		{
			Kill(1);
		}

		if (Helper.TouchUpOnGameObject(settingsButton))
		{
			Kill(2);
		}

		Helper.HighlightGameObjectIfTouching(playButton);
		Helper.HighlightGameObjectIfTouching(settingsButton);
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	void UpdateAudio()
	{
		float pitch = dead || Helper.Sound() == false ? 0 : 1;
		musicAudioSource.pitch += (pitch - musicAudioSource.pitch) * 0.1f;
	}

	void Kill(int scene)
	{
		if (dead)
		{
			return;
		}
		dead = true;

		Helper helper = Helper.SharedInstance();
		// Going to settings sets the camera direction flag, and going to play clears it.
		helper.reverseShakyCamDirection = scene == 2;

		StartCoroutine("LoadScene", scene);

		shakyCam.Kill(null);

		// Going to play makes the menu music restart from the beginning next time; going to
		// settings saves the position so the menu can resume from it.
		if (scene == 1)
		{
			helper.menuMusicTime = 0f;
		}
		else
		{
			helper.menuMusicTime = musicAudioSource.time;
		}

		Invoke("DelayLoadScene", 0.1f);
	}

	IEnumerator LoadScene(int scene)
	{
		async = SceneManager.LoadSceneAsync(scene);
		async.allowSceneActivation = false;
		yield return async;
	}

	void DelayLoadScene()
	{
		async.allowSceneActivation = true;
	}
}

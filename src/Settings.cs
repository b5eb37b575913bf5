/*
 * Drives the settings menu. Start tints the buttons from the shared menu colour and resumes the
 * music where the last scene left it. Update handles taps on the sound, scores, credits and quit
 * buttons, as well as Escape. Kill starts an asynchronous scene load with activation held back,
 * stores the music position and lets the load complete 0.1 seconds later. Pitch starts at 0 and
 * eases toward 1, so the music winds up on entry and winds down after Kill.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Settings : MonoBehaviour
{
	public ShakyCam shakyCam;
	public GameObject soundButton;
	public GameObject creditsButton;
	public GameObject scoresButton;
	public GameObject quitButton;
	public AudioSource musicAudioSource;
	
	private AsyncOperation async = null;
	private bool dead;
	
	void Start()
	{
		Helper.SharedInstance();
		
		Color color = Helper.SharedInstance().menuColor;
		
		shakyCam.size = new Vector2(10, 16);
		
		float h, s, v;
		ColorHue.ColorToHSV(color, out h, out s, out v);
		
		// Each button gets its body shifted 40 hue units and its "Title" child a further 10. The
		// quit button keeps the base hue.
		GameObject[] gameObjects = new GameObject[] {creditsButton, scoresButton, soundButton};
		
		foreach (GameObject gameObject in gameObjects)
		{
			float h1 = Helper.IncrementHue(h, 40);
			gameObject.GetComponent<SpriteRenderer>().material.color = ColorHue.ColorFromHSV(h1, s, v, 1);
			
			float h2 = Helper.IncrementHue(h1, 10);
			gameObject.transform.Find("Title").GetComponent<TextMesh>().color = ColorHue.ColorFromHSV(h2, s, v, 1);
		}
		
		quitButton.GetComponent<SpriteRenderer>().material.color = ColorHue.ColorFromHSV(h, s, v, 1);
		
		musicAudioSource.volume = 0.5f;
		musicAudioSource.pitch = 0;
		musicAudioSource.time = Helper.SharedInstance().menuMusicTime;
		musicAudioSource.Play();
	}
	
	void Update()
	{
		// This runs before the dead check so the pitch keeps easing toward 0 after Kill.
		UpdateAudio();
		
		if (dead)
		{
			return;
		}

		if (Helper.TouchUpOnGameObject(soundButton))
		{
			Helper.ToggleSound();
		}

		if (Helper.TouchUpOnGameObject(scoresButton))
		{
			Leaderboards.SharedInstance().Show();

		}
		
		if (Helper.TouchUpOnGameObject(creditsButton))
		{
			Kill(3);
		}
		
		if (Helper.TouchUpOnGameObject(quitButton))
		{
			Kill(0);
		}

		
		Helper.HighlightGameObjectIfTouching(creditsButton);
		Helper.HighlightGameObjectIfTouching(scoresButton);
		Helper.HighlightGameObjectIfTouching(quitButton);
		
		Helper.UpdateGameObject(soundButton, !Helper.Sound() || Helper.TouchingGameObject(soundButton));
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Kill(0);
		}
	}
	
	void UpdateAudio()
	{
		float p = dead || !Helper.Sound() ? 0f : 1f;
		// The pitch moves 10% of the gap per frame. Starting from 0 with sound on, it goes 0, then
		// 0.1, then 0.19, and so on.
		musicAudioSource.pitch += (p - musicAudioSource.pitch) * 0.1f;
	}
	
	void Kill(int scene)
	{
		if (dead)
		{
			return;
		}
		
		dead = true;
		
		// The shared flag tells the next scene's ShakyCam to enter from the opposite side. It is
		// true only for scene 3, the target of the credits button.
		Helper.SharedInstance().reverseShakyCamDirection = scene == 3;
		
		// The coroutine runs synchronously up to its first yield, so async is assigned before
		// DelayLoadScene reads it.
		StartCoroutine("LoadScene", scene);
		shakyCam.Kill(null);
		
		Helper.SharedInstance().menuMusicTime = musicAudioSource.time;
		
		Invoke("DelayLoadScene", 0.1f);
	}
	
	IEnumerator LoadScene(int scene)
	{
		async = SceneManager.LoadSceneAsync(scene);
		// The load finishes in the background but waits to activate until DelayLoadScene allows
		// it.
		async.allowSceneActivation = false;
		yield return async;
	}
	
	void DelayLoadScene()
	{
		async.allowSceneActivation = true;
	}
}

using UnityEngine;

/// <summary>
/// Single persistent music player: the first instance survives scene loads, and copies found in
/// reloaded scenes destroy themselves in Start.
/// </summary>
public class Music : MonoBehaviour
{
	/* SINGLETON
	 * 
	 * Only one instance of this class may exist; it is shared and kept 
	 * alive across level loads as a global access point. */

	public AudioClip audioMain, audioGameOver;
	public bool audioOff;
	/// <summary>
	/// Tracks whether playback was started, so Update only calls Play or Stop when audioOff
	/// changes.
	/// </summary>
	private bool audioPlay;
	/// <summary>
	/// Counts game-over scenes down from 3 and stays at 0.
	/// </summary>
	public int iGameOver = 3;

	public static Music instance = null;

	// Use this for initialization
	void Start()
	{
		if(instance!=null)
		{	Destroy (gameObject);	return;	}
		instance = this;
		DontDestroyOnLoad(gameObject);

		GetComponent<AudioSource>().Play();
		audioOff = false;
		audioPlay = true;
		// Reset gameover contador
		iGameOver = 3;
	}

	// Update is called once per frame
	void Update ()
	{
		// Audio desativado e esta tocando
		if(audioOff==true && audioPlay==true)
		{
			// Stop audio
			audioPlay=false;
			GetComponent<AudioSource>().Stop();
		}
		
		// Audio ativado e esta inativo
		if(audioOff==false && audioPlay==false)
		{
			// Play audio
			audioPlay=true;
			GetComponent<AudioSource>().Play();
		}
	}

	// After level loads
	void OnLevelWasLoaded()
	{
		// Entrou em GameOver
		if(Application.loadedLevelName=="gameover")
		{
			// DEF: adiciona o count da tela GameOver
			if(iGameOver>0)
			{	iGameOver--;	}
			// Music music if audio is activated
			if(audioOff==false)
			{
				// Fisrt time the music will be on loop to get the effect, but after the game over loads again we still get on loop
				if(GetComponent<AudioSource>().clip.name!=audioGameOver.name)
				{
					// Stop the before temp music
					GetComponent<AudioSource>().Stop();
					// Change audio switch
					audioPlay=false;
					// Config to play only sound once
					GetComponent<AudioSource>().loop=false;
					// The new clip is set with audioPlay false, so the next Update sees audio on
					// but not playing and starts it.
					GetComponent<AudioSource>().clip = audioGameOver;
				}
			}
			else
			{
				// With audio off the clip is still swapped, so the right tune plays when audio is
				// switched back on.
				GetComponent<AudioSource>().loop=false;
				GetComponent<AudioSource>().clip = audioGameOver;
			}
		}
		// Entrou no Main Menu
		else
		{
			// Music music if audio is activated
			if(audioOff==false)
			{
				// Fisrt time the music will be on loop to get the effect, but after the game over loads again we still get on loop
				if(GetComponent<AudioSource>().clip.name!=audioMain.name)
				{
					// Stop the before temp music
					GetComponent<AudioSource>().Stop();
					// Change audio switch
					audioPlay=false;
					// Config to loop the sound
					GetComponent<AudioSource>().loop=true;
					GetComponent<AudioSource>().clip = audioMain;
				}
			}
			else
			{
				GetComponent<AudioSource>().loop=true;
				GetComponent<AudioSource>().clip = audioMain;
			}
		}
	}

	// Pause the audio
	public void Pause()
	{	GetComponent<AudioSource>().Pause();	}

	// Play the audio
	public void Play()
	{	GetComponent<AudioSource>().Play();	}
}

/*
 * Button handlers for the menu that load scenes, pause and mute; starting resets the saved current
 * score and resetting clears the saved best score.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {
	public string playmap;
	public string gameabout;
	int amthanh;
	GoogleMobileAdsDemoScript adscript;
	// Use this for initialization
	void Start () {
		// Audio starts muted here, so the first GameSound press turns it on.
		AudioListener.volume = 0;
		adscript = Object.FindObjectOfType<GoogleMobileAdsDemoScript>();
	}
	
	public void GameStart()
	{
	
		Application.LoadLevel(playmap);
		PlayerPrefs.SetInt("datadiem", 0);
		GetComponent<AudioSource> ().Play ();
	}

	public void GameMain()
	{
		
		Application.LoadLevel("menu");
		GetComponent<AudioSource> ().Play ();
	}

	public void GameReset()
	{
		
		
		PlayerPrefs.SetInt("diemcaox", 0);
		GetComponent<AudioSource> ().Play ();
	}

	public void QuitGame()
	{
		Application.Quit ();
	}
	public void PauseGame()
	{
		// Only an exact 1 counts as running, so any other time scale switches back to 1.
		if (Time.timeScale == 1f){
			Time.timeScale = 0f;
		}
		else
		{
			Time.timeScale = 1f;
		}
	}
	public void GameSound()
	{
		if (AudioListener.volume == 0f) {
			
			AudioListener.volume = 1;
		} else {
			
			AudioListener.volume = 0f;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}

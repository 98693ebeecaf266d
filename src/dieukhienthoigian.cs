/*
 * Counts down the level time shown in this object's Text and loads playmap at zero; after
 * Logscreen, it waits about a second, then freezes time and shows the game-over screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class dieukhienthoigian : MonoBehaviour {
	public float startingtime;
	private Text textes;
	public string playmap;
	GoogleMobileAdsDemoScript adscript;	
	public GameObject gameoverscreen;
	public float demtimechet;
	dieukhien pinkston;
	public bool pinkdie;




	void Start () {
		adscript = Object.FindObjectOfType<GoogleMobileAdsDemoScript>();
		Time.timeScale = 1f;
		pinkston = Object.FindObjectOfType<dieukhien>();
		textes = GetComponent <Text>();
		pinkdie = false;


	}
	public void Logscreen()
	{
		pinkdie = true;
		// Sets a delay of one second minus the current frame's time, e.g. 0.98 at a 0.02 s frame,
		// which Update counts down.
		demtimechet = 1-Time.deltaTime;
	}
	void choigame()
	{
		Time.timeScale = 1f;
		pinkston.gameObject.SetActive (true);

	}
	void Update () {
	
		startingtime = startingtime - Time.deltaTime;
		textes.text = "" + Mathf.Round(startingtime);
		demtimechet = demtimechet - Time.deltaTime;
		if ( startingtime <=0 )
		{
			Application.LoadLevel(playmap);
			adscript.xoaads();
		}
		if (pinkdie && demtimechet <=0)
		{
			Time.timeScale = 0f;
			gameoverscreen.SetActive (true);
			adscript.batads ();
		}
	
	}
}

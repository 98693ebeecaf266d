using UnityEngine;

public class gameover : MonoBehaviour {
	public string mapreset;
	GoogleMobileAdsDemoScript adscript;
	// Use this for initialization
	void Start () {
		adscript = Object.FindObjectOfType<GoogleMobileAdsDemoScript> ();
	}

	/// <summary>
	/// Needs a GoogleMobileAdsDemoScript in the scene; otherwise the call after loading throws.
	/// </summary>
	public void GameAgain()
	{

		Application.LoadLevel(mapreset);
		adscript.xoaads ();
	}

	// Update is called once per frame
	void Update () {
		
	}
}

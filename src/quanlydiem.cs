/*
 * Keeps the score and best score in statics loaded from PlayerPrefs, shows the score each frame
 * and saves both as points arrive.
 */
using UnityEngine;
using UnityEngine.UI;

public class quanlydiem : MonoBehaviour {
	public static int sodiem;
	Text text;
	public static int diemcaomoi;

	// Use this for initialization
	void Start () {
		text = GetComponent<Text> ();
		sodiem = PlayerPrefs.GetInt ("datadiem");
		diemcaomoi = PlayerPrefs.GetInt ("diemcaox");
		best.setdiemcao (diemcaomoi);
		Debug.Log (sodiem);
		Debug.Log (diemcaomoi);
	}
	
	// Update is called once per frame
	void Update () {
		if (sodiem < 0) {
			sodiem = 0;
			
			
		}
		text.text = "" + sodiem;
	}

	public static void CongDiem(int diemduocthem)
	{
	
		sodiem += diemduocthem;
		PlayerPrefs.SetInt ("datadiem", sodiem);
		// Only PlayerPrefs gets the new best; the static diemcaomoi keeps its start value.
		if (PlayerPrefs.GetInt ("diemcaox") <= sodiem) {
			PlayerPrefs.SetInt ("diemcaox", sodiem);
		}

	}
}

using UnityEngine;

public class spawner : MonoBehaviour {
	public float xuathien;
	public float delay;
	public GameObject aicreep;
	// Use this for initialization
	void Start () {
		// The first spawn comes after 3 to 100 seconds, then repeats at one interval from that
		// range.
		xuathien = Random.Range (3f, 100f);
		delay = Random.Range (3f, 100f);
		InvokeRepeating ("SpawnAIcreep", xuathien, delay);
	}

	void SpawnAIcreep()
	{
		Instantiate (aicreep, transform.position,transform.rotation);
	}
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class naunuong : MonoBehaviour {
	public float xuathien;
	public float delay;
	public GameObject thucan;
	dieukhien pink;

	// Use this for initialization
	void Start () {
		pink = Object.FindObjectOfType<dieukhien>();
	}
	/// <summary>
	/// Spawns food here only while the player's item is "ech", then calls thaech.
	/// </summary>
	public void nuongthitech()
	{
		if (pink.items == "ech"){

			Instantiate (thucan,transform.position,transform.rotation);
			pink.thaech();
			
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}

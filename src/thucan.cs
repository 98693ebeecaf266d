/*
 * Becomes edible ten seconds after it appears; touching pinkston after that adds addpoint to the
 * score and removes this object.
 */
using UnityEngine;

public class thucan : MonoBehaviour
{
	public float speed;
	public int addpoint;
	public bool thucanchin;
	public float thoigiannau;
	
	// Use this for initialization
	void Start ()
	{
		thoigiannau = 10f;
		thucanchin = false;
	}
	
	void OnTriggerEnter2D (Collider2D other)  {
		if(other.name == "pinkston" && thucanchin == true){
			
			quanlydiem.CongDiem (addpoint);
			
			Destroy(this.gameObject);
			
			
		}	
	}
	// Update is called once per frame
	void Update ()
	{
		thoigiannau = thoigiannau - Time.deltaTime;
		if (thoigiannau <= 0) {
			
			// Clamping stops the timer going further negative; the flag then stays true.
			thoigiannau = 0f;
			thucanchin = true;
		}
	}
}

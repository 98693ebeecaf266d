/*
 * Ends the game when the object named pinkston touches this one, and destroys itself after five
 * seconds.
 */
using UnityEngine;

public class spidermanager : MonoBehaviour {
	public float thoigianchet;

	dieukhien nhanvat;
	dieukhienthoigian time;

	// Use this for initialization
	void Start () {
		nhanvat = Object.FindObjectOfType<dieukhien> ();
		time = Object.FindObjectOfType<dieukhienthoigian> ();
		thoigianchet = 5f;

	}
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.name == "pinkston") {

			nhanvat.Gameover();
			// Logscreen starts the short delay before the game-over screen appears.
			time.Logscreen();
		}
	}
	// Update is called once per frame
	void Update () {
		thoigianchet = thoigianchet - Time.deltaTime;
		if (thoigianchet <=0) {

			thoigianchet = 0;
			Destroy(this.gameObject);
			
		}
	}
}

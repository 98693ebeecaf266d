using UnityEngine;

public class lua : MonoBehaviour {
	naunuong nuongthit;
	public float thoigiannau;
	dieukhien pink;
	public GameObject thucan;
	
	// Use this for initialization
	void Start () {
		pink = Object.FindObjectOfType<dieukhien>();
		thoigiannau= 1f;
		nuongthit = Object.FindObjectOfType<naunuong> ();
	}

	void OnTriggerEnter2D(Collider2D other)  {
		
		// The check uses the object name, so renaming pinkston in the scene stops cooking.
		if(other.name == "pinkston" && pink.items == "ech" )
		{
			nuongthit.nuongthitech();
			pink.thaech();
		}
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}

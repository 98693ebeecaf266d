/*
 * Forwards on-screen button presses to the dieukhien found at start: movement direction, jump and
 * fire.
 */
using UnityEngine;

public class touchcontroll : MonoBehaviour {
	public dieukhien controller;
	// Use this for initialization
	void Start () {
		// Overwrites any controller assigned in the Inspector.
		controller = Object.FindObjectOfType<dieukhien> ();
	}
	
	/// <summary>
	/// Right and left pass 1 and -1 to movex and log the controller's speed values.
	/// </summary>
	public void benphai () {
		
		controller.movex (1);
		Debug.Log ("Khong co loi");
		Debug.Log (controller.speed + "toc do");
		Debug.Log ("Speedy" + controller.speedy);
		
		
	}

	public void bentrai () 
	{
		controller.movex (-1);
		Debug.Log ("Khong co loi");
		Debug.Log (controller.speed + "toc do");
		Debug.Log ("Speedy" + controller.speedy);
		
	}

	public void nhanut ()
	{
		controller.movex (0);
	

	}

	public void nhay ()
	{
		controller.Jump ();
		
	}

	public void fire()
	{
		
		controller.fire ();
		
	}

	void Update () {
	
	}
}

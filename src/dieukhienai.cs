/*
 * Hazard that slides left in its local space at speed units per second. It ends the run when it
 * touches the Player-tagged object, and it passes addpoint to quanlydiem.CongDiem when it leaves
 * the vertical range.
 */
using UnityEngine;

public class dieukhienai : MonoBehaviour
{
    // Start is called before the first frame update
    public float speed;
    public int addpoint;
    private dieukhien pinkston;
    private dieukhienthoigian timemgr;

    void Start()
    {
        pinkston = FindObjectOfType<dieukhien>();
        timemgr = FindObjectOfType<dieukhienthoigian>();
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            
            pinkston.Gameover();
            timemgr.Logscreen ();
            
        }

        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.left * speed * Time.deltaTime);
        // Leaving above 20 or below -30 both score and remove the object.
        if(transform.position.y > 20){
            quanlydiem.CongDiem(addpoint);
            Destroy( gameObject );}
        if(transform.position.y < -30){
            quanlydiem.CongDiem(addpoint);
            Destroy( gameObject );

        }
        
    }

    
}

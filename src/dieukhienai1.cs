/*
 * Hazard that moves diagonally. It ends the run on contact with the Player-tagged object and
 * passes addpoint to quanlydiem.CongDiem when it leaves the vertical range.
 */
using UnityEngine;

public class dieukhienai1 : MonoBehaviour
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
        
        
        // Two translations per frame at the same speed. For example, speed 3 moves the object 3
        // left and 3 down per second in local axes, about 4.24 units along the diagonal.
        transform.Translate(Vector3.left * speed * Time.deltaTime);
        transform.Translate(Vector3.down  * speed * Time.deltaTime);
        if(transform.position.y > 20){
            quanlydiem.CongDiem(addpoint);
            Destroy( gameObject );}
        if(transform.position.y < -30){
            quanlydiem.CongDiem(addpoint);
            Destroy( gameObject );

        }
        
    }

    
}

/*
 * Enemy that moves left at a fixed 10 units per second and grabs the player on contact. It is
 * removed together with any object tagged dan or thucan that hits it. After a grab, Update keeps
 * the player at this object's position; leaving y ±60 scores addpoint.
 */
using UnityEngine;

public class dieukhienai4 : MonoBehaviour
{
    public Transform groundcheck;
    public LayerMask daulaground;
    public float groundcheckradius;
    public bool grounded;
    private dieukhien pinkston;
    private dieukhienthoigian timemgr;
    public Animator anime;
    private bool bibat;
    public int addpoint;
    public float thoigianbay;
    
    void Catching(){
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(200,0);
        }
    void OnCollisionEnter2D(Collision2D coll)
    {
        // Unlike dieukhienai3, a grab here has no airborne condition.
        if(coll.gameObject.tag == "Player")
        {
            

            timemgr.Logscreen ();
            Catching();
            bibat = true;
        }
        if(coll.gameObject.tag == "dan")
        {
            Destroy(this.gameObject);
            Destroy(coll.gameObject);
        }
        if(coll.gameObject.tag == "thucan")
        {
            
            Destroy(this.gameObject);
            Destroy(coll.gameObject);
        }

        
    }
    void FixedUpdate()
    {
        grounded =Physics2D.OverlapCircle(groundcheck.position,groundcheckradius,daulaground);
    }
    void Start()
    {
        // Overrides any inspector value, so each instance scores 2.
        addpoint =2;
        bibat = false;
        timemgr = FindObjectOfType<dieukhienthoigian>();
        pinkston = FindObjectOfType<dieukhien>();
        anime= GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
        
        // Set every frame, so it replaces the (200,0) velocity from Catching on the next Update.
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(-10,0);
        
        

        

        // The pinkston check turns false once the player object is destroyed, which ends the
        // pinning.
        if(bibat == true && pinkston){
            pinkston.transform.position = transform.position;
        }

        if(transform.position.y > 60){
            quanlydiem.CongDiem(addpoint);
            Destroy( gameObject );}
        if(transform.position.y < -60){
            quanlydiem.CongDiem(addpoint);
            Destroy( gameObject );

        }
        
    }

    
    
}

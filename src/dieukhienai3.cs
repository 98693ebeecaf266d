/*
 * Walking enemy that takes off after enough time on the ground and can carry the player away. The
 * ground state from FixedUpdate drives both the animator and a countdown. Touching the player
 * while airborne launches the object and sets bibat, after which Update keeps the player at this
 * object's position. Leaving y ±300 scores addpoint and removes it.
 */
using UnityEngine;

public class dieukhienai3 : MonoBehaviour
{
    public Transform groundcheck;
    public LayerMask daulaground;
    public float groundcheckradius;
    public bool grounded;
    private dieukhien pinkston;
    private dieukhienthoigian timemgr;
    public Animator anime;
    private bool bibat;
    private bool dabay;
    public int addpoint;
    public float thoigianbay;
    
    void Flying(){
        this.GetComponent<Rigidbody2D>().velocity= new Vector2(-30,30);
        if(dabay == false){
            this.GetComponent<AudioSource>().Play();
            dabay = true;
        }
        }
        
    void Catching(){
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(-200,200);
        this.GetComponent<AudioSource>().Play();
        }
    void OnCollisionEnter2D(Collision2D coll)
    {
        // Contact counts only while airborne; touching the player while walking does nothing.
        if(coll.gameObject.tag == "Player"  && grounded ==false)
        {
            

            timemgr.Logscreen ();
            Catching();
            bibat = true;
        }

        
    }
    void FixedUpdate()
    {
        grounded =Physics2D.OverlapCircle(groundcheck.position,groundcheckradius,daulaground);
    }
    void Start()
    {
        // Start overrides inspector values, so every instance scores 1 and waits 5 seconds.
        addpoint =1;
        bibat = false;
        grounded = false;
        thoigianbay =5;
        timemgr = FindObjectOfType<dieukhienthoigian>();
        pinkston = FindObjectOfType<dieukhien>();
        anime= GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        anime.SetBool("walk",grounded);
        anime.SetBool("bay",grounded == false);
        if(grounded == true){
            // The timer runs only while grounded and is never reset, so it counts total ground
            // time. For example, 3 s on the ground, a jump, then 2 s more reaches zero.
            thoigianbay -=Time.deltaTime;
        }
        // Once at zero, Flying runs every frame, resetting velocity; the sound plays only the first time.
        if(thoigianbay <=0){
            Flying();
        }
        

        if(bibat == true && pinkston){
            // After a catch, the player is moved onto this object every frame until the player is removed.
            pinkston.transform.position = transform.position;
        }

        if(transform.position.y > 300){
            quanlydiem.CongDiem(addpoint);
            Destroy( gameObject );}
        if(transform.position.y < -300){
            quanlydiem.CongDiem(addpoint);
            Destroy( gameObject );

        }
        
    }

    
    
}

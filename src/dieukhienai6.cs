/*
 * Pickup that drifts left at 5 units per second. Touching the player removes it and calls batech
 * on the player. Colliding with a creepy-tagged object destroys that object and sends this one
 * flying up and to the right.
 */
using UnityEngine;

public class dieukhienai6 : MonoBehaviour
{
    public Transform groundcheck;
    public LayerMask daulaground;
    public float groundcheckradius;
    public bool grounded;
    private dieukhien pinkston;
    public Animator anime;
    private bool bibat;
    public int addpoint;
    public float thoigianbay;
    private bool hurt;
    
    void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            

            bibat = true;
        }
        // Any collision without the creepy tag, the player included, clears hurt, so a creepy hit
        // stays in effect only until the next other contact.
        if(coll.gameObject.tag == "creepy"){
            
                hurt =true;
                
                Destroy(coll.gameObject);
                }else{
                    hurt = false;
                    
                }
        

        
    }
    void FixedUpdate()
    {
        grounded =Physics2D.OverlapCircle(groundcheck.position,groundcheckradius,daulaground);
    }
    void Start()
    {
        addpoint =2;
        bibat = false;
        pinkston = FindObjectOfType<dieukhien>();
        anime= GetComponent<Animator>();
        hurt = false;
    }

    // Update is called once per frame
    void Update()
    {
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(-5,0);
        
        
        // While hurt, the catch and bounds checks are skipped, so a hurt object neither scores nor
        // is removed here.
        if(hurt){
            this.GetComponent<Rigidbody2D>().velocity = new Vector2(50,50);
            }else if( hurt == false ){
                if(bibat){
            Destroy(gameObject);
            pinkston.batech();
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

   
    
}

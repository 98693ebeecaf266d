/*
 * Drives the player body. movex and Jump store or apply velocity, FixedUpdate refreshes the ground
 * flag, and Update applies horizontal speed, feeds the animator and ends the run when the body
 * leaves the vertical range. Enemies and pickups call Gameover, batech and thaech from their own
 * collision code, so state they set is acted on in the next Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class dieukhien : MonoBehaviour
{
    public float speed;
    public float jumpheigh;
    
    public bool dbjumped;

    public Transform groundcheck;
    public LayerMask daulaground;
    public float groundcheckradius;
    public bool grounded;


    public GameObject dan;
    private bool bigiet;

    public string items;

    public Animator anim;
    private dieukhienthoigian timing;
    private touchcontroll touchy;

    

    private Rigidbody2D myrigidbody;
    public float speedy;
    /// <summary>
    /// Ground state is sampled in the physics step; Jump and Update read the last sampled value.
    /// </summary>
    void FixedUpdate()
    {
        grounded =Physics2D.OverlapCircle(groundcheck.position,groundcheckradius,daulaground);
    }
    /// <summary>
    /// Allows one extra jump in the air: Update clears dbjumped while grounded, so after a jump
    /// from the ground one air jump remains.
    /// </summary>
    public void Jump()
    {
            if(grounded == true)
            {
                myrigidbody.velocity = new Vector2(myrigidbody.velocity.x,jumpheigh);
            }
            if(grounded == false && dbjumped == false)
            {
                myrigidbody.velocity = new Vector2(myrigidbody.velocity.x,jumpheigh);
                dbjumped = true;
            }
    }
    /// <summary>
    /// Only stores the target. For example, speed 6 and input -1 give speedy -6, which Update
    /// writes as the x velocity every frame while keeping y from physics.
    /// </summary>
    public void movex( float moveinput){
        speedy = speed * moveinput;
    }
    public void Gameover(){
        bigiet = true;
    }
    public void catched(){
        
    }
    public void batech(){
        items = "ech";
        // Walks a fixed chain of first children under child index 1, so the prefab hierarchy must
        // keep that shape.
        transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(true);
    }
    public void thaech(){
        items = "none";
        transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
    }
    
    void Start()
    {
        myrigidbody = GetComponent<Rigidbody2D>();
        timing = FindObjectOfType<dieukhienthoigian>();
        anim = GetComponent<Animator>();
        touchy = FindObjectOfType<touchcontroll>();

        
    }
    public void fire(){
        Instantiate(dan, transform.position,Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        if(grounded == true)
        {
            dbjumped = false;
        }
        myrigidbody.velocity = new Vector2(speedy,myrigidbody.velocity.y);
        anim.SetBool("dachamdat",grounded);
        anim.SetFloat("codichchuyen",Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x));
        // Leaving above 40 or below -30 removes the player and calls timing.Logscreen.
        if(transform.position.y > 40){
            Destroy( gameObject );
            timing.Logscreen ();
        }
        if(transform.position.y < -30){
            Destroy( gameObject );
            timing.Logscreen ();
        }
        // Once bigiet is set it is never cleared, so the death animation flag and the hidden touch
        // controls are reapplied every frame.
        if(bigiet){
            anim.SetBool("chetroi",bigiet);// kich hoat boleen trong animator
            touchy.gameObject.SetActive(false); // type thi bit no di
        }
        
    }
}

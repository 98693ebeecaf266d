using UnityEngine;

public class dieukhienp : MonoBehaviour
{
    public float tocdop;
    public float tocdop2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // Moves up at tocdop and right at tocdop2 per second. It is removed above 40 or below -30
        // without scoring.
        transform.Translate(Vector3.up * tocdop * Time.deltaTime);
        transform.Translate(Vector3.right * tocdop2 * Time.deltaTime);

        
        if(transform.position.y > 40){
            Destroy( gameObject );}
        if(transform.position.y < -30){
            Destroy( gameObject );

        }
        
    }

    
}

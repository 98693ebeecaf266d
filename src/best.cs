using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class best : MonoBehaviour
{
    /// <summary>
    /// Overwritten every frame from the "diemcaox" key (0 when absent), so setdiemcao holds only
    /// until the next Update.
    /// </summary>
    public static int diemcao; 
    private Text text;
    // Start is called before the first frame update
    void Start()
    {
    text=GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // lay diem cao luu len text
       diemcao=PlayerPrefs.GetInt("diemcaox");
       text.text = "" + diemcao;
    }
    public static void setdiemcao(int diemcaomoi)
    {
        diemcao = diemcaomoi;
    }
}

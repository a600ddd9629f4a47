using UnityEngine;
using UnityEngine.UI;

public class Salida : MonoBehaviour
{
    private GameObject GUIVictoria, GameManager, Récord;
    /// <summary>
    /// The victory screen is looked up in Awake while it is still active, because Find cannot see
    /// inactive objects; Start hides it afterwards.
    /// </summary>
    void Awake()
    {
        GUIVictoria = GameObject.Find("GUIVictoria");
        GameManager = GameObject.Find("GameManager");
        // The record text must be the second child of the first child of the victory screen.
        Récord = GUIVictoria.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject;    
    }
    // Start is called before the first frame update
    void Start()
    {   
        //Ocultar la GUI de victoria y el parrafo informativo al iniciar el nivel
        GUIVictoria.SetActive(false);
        Récord.SetActive(false);
    }
    //Cuando el jugador se puso sobre la meta
    private void OnTriggerEnter2D(Collider2D objeto){
        if(objeto.gameObject.name == "Jugador"){
            //Mostrar GUI de victoria
            GUIVictoria.SetActive(true);
            //Detener música ambiente
            GameManager.GetComponent<AudioSource>().Stop();
            //Comprobar balance de portales
            int NúmeroPortales = GameManager.GetComponent<GameManager>().NúmeroPortales;
            //Detener el tiempo
            Time.timeScale=0.0f;
            //Si ya hay un récord guardado
            if (PlayerPrefs.HasKey("MínimoPortales")){
                //Y el actual es mejor que el anterior, guardar el actual
                if(PlayerPrefs.GetInt("MínimoPortales") > NúmeroPortales){
                    PlayerPrefs.SetInt("MínimoPortales", NúmeroPortales);
                    Récord.GetComponent<Text>().text = "Nuevo récord: "+ NúmeroPortales + " portales";
                    Récord.SetActive(true);
                }
            }else {//Si es el primer récord del que se tiene registro, se guarda automáticamente
                PlayerPrefs.SetInt("MínimoPortales",NúmeroPortales);
                Récord.GetComponent<Text>().text = "Nuevo récord: "+ NúmeroPortales + " portales";
                Récord.SetActive(true);
            }
        }
    }
}

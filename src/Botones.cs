/*
 * Runs the main menu: each button carries this component, and CargarEscena picks its action from
 * the name of the object it sits on. It can load the game scene, swap the main and credits panels,
 * or quit. Awake also shows the stored best portal count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

    public class Botones : MonoBehaviour
    {
        private GameObject MenúPrincipal;
        private GameObject Créditos;
        //Captar el puntero correcto y añadir al texto informativo
        public void Awake()
        {
            MenúPrincipal = GameObject.Find("MenúPrincipal");
            Créditos = GameObject.Find("Créditos");
            
            string RécordTexto;
            // The record is the lowest portal count saved when a level is won, so before any win
            // the key is absent.
            if (PlayerPrefs.HasKey("MínimoPortales")){
                RécordTexto = PlayerPrefs.GetInt("MínimoPortales").ToString();
            } else {
                RécordTexto = "No definido";
            }
            MenúPrincipal.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Récord: "+RécordTexto;
        }
        public void Start()
        {
            // Hidden in Start rather than Awake so every button's Awake can still find the panel,
            // since GameObject.Find skips inactive objects.
            Créditos.SetActive(false);
        }
        public void CargarEscena(){
            if(gameObject.name == "BotónJugar"){
                //Cargar la escena del juego
                SceneManager.LoadScene("Pantalla1");
            }
            else if(gameObject.name == "BotónCréditos"){
                Créditos.SetActive(true);
                MenúPrincipal.SetActive(false);
            }
            else if(gameObject.name == "BotónSalir"){
                Application.Quit();
            }
            else if(gameObject.name == "BotónVolver"){
                Créditos.SetActive(false);
                MenúPrincipal.SetActive(true);
            }
        } 
    }

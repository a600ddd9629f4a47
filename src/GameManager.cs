using System;
using UnityEngine.SceneManagement;

using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{   
    /// <summary>
    /// Static so that portals and walls can reach the current portals and the player without a
    /// reference to this component.
    /// </summary>
    public static GameObject PortalAzul, PortalAmarillo, Jugador;
    public static float VelocidadGravedad;
    private float PosiciónPrevia, FrecuenciaCálculo = 0.2f;
    private Text TextoPortales;
    public int NúmeroPortales;
    private float TiempoMáximo = 200.0f;
    private Text TextoTemporizador;
    private GameObject GUIDerrota;
    private AudioSource Reproductor;
    private void Awake(){
        //Ajustar la referencia al jugador y al texto y la música de fondo
        Time.timeScale = 1.0f;
        Jugador = GameObject.Find("Jugador");
        TextoPortales = GameObject.Find("TextoPortales").GetComponent<Text>();
        Reproductor = GetComponent<AudioSource>();
        Reproductor.clip = (AudioClip)Resources.Load("MúsicaAmbiente");
        Reproductor.loop = true;
        Reproductor.Play();
        // Samples the player's height every 0.2 s, starting after 1 s; VelocidadGravedad is the
        // vertical speed over that interval, e.g. a 1 unit drop in 0.2 s gives -5.
        InvokeRepeating("CalcularVelocidad",1,FrecuenciaCálculo);
        //Ocultar la GUI de derrota al iniciar el nivel
        GUIDerrota = GameObject.Find("GUIDerrota");
        GUIDerrota.SetActive(false);
        //Temporizador
        TextoTemporizador = GameObject.Find("Temporizador").GetComponent<Text>();
        TextoTemporizador.text = "Tiempo: " + TiempoMáximo;
        InvokeRepeating("Temporizador",0,1.0f);
    }
    public void Temporizador(){
        // Counts down from 200 using time since the level loaded, so it restarts with each reload.
        float segundos = Mathf.Round(TiempoMáximo-Time.timeSinceLevelLoad);
        TextoTemporizador.text = "Tiempo: " + segundos;
        //Si el tiempo límite marcado llega a 0, se muestra la GUI de derrota y se detiene el tiempo
        if(segundos<=0){
            GUIDerrota.SetActive(true);
            Time.timeScale = 0.0f;
            Reproductor.Stop();
        }
    }
    /// <summary>
    /// Only one portal of each colour exists at a time; the old one is destroyed before the new one
    /// takes its place.
    /// </summary>
    public void SetPortales(GameObject Portal){
        //Por cada portal nuevo, se elimina el anterior y se sustituye con este
        if (Portal.name == "PortalAmarillo(Clone)"){
            Destroy(PortalAmarillo);
            PortalAmarillo = Portal;
        }else if (Portal.name == "PortalAzul(Clone)"){
            Destroy(PortalAzul);
            PortalAzul = Portal;
        }
        //Se actualizan las referencias de los portales a los que les afectó la nueva creación
        try{
            PortalAmarillo.GetComponent<Portales>().ActualizarReferencias();
        }catch (Exception ex){
            if (ex is NullReferenceException || ex is MissingReferenceException){
                Debug.Log("Se intentó acceder al portal amarillo, que no existe aún");
            }
        }
        try{
            PortalAzul.GetComponent<Portales>().ActualizarReferencias();
        }catch (Exception ex){
            if (ex is NullReferenceException || ex is MissingReferenceException){
                Debug.Log("Se intentó acceder al portal azul, que no existe aún");
            }
        }

    }
    public void CalcularVelocidad(){
        VelocidadGravedad = (Jugador.transform.position.y - PosiciónPrevia)/FrecuenciaCálculo;
        PosiciónPrevia = Jugador.transform.position.y;
    }
    public void CargarEscena(){
        SceneManager.LoadScene("Menú");
    }
    //Aumentar el contador de portales cuando se sale del portal
    public void ActualizarContador(){
        TextoPortales.text = "Portales creados " + NúmeroPortales;
    }
}

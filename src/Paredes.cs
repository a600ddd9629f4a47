using UnityEngine;

public class Paredes : MonoBehaviour
{
    private GameObject PortalAzul;
    public GameObject PortalAmarillo;
    private AudioClip[] SonidosSuperficieInválida, SonidosApertura;
    private AudioSource Reproductor;
    // Start is called before the first frame update
    void Start()
    {
        //Ajuste de prefabs y sonidos
        PortalAzul =(GameObject)Resources.Load("PortalAzul");
        PortalAmarillo =(GameObject)Resources.Load("PortalAmarillo");
        Reproductor = GetComponent<AudioSource>();
        AudioClip SonidoAbrir1 = (AudioClip)Resources.Load("AperturaPortal");
        AudioClip SonidoAbrir2 = (AudioClip)Resources.Load("AperturaPortal2");
        SonidosApertura = new AudioClip[]{SonidoAbrir1,SonidoAbrir2};
        AudioClip SonidoNOPortal = (AudioClip)Resources.Load("SuperficieInválida");
        AudioClip SonidoNOPortal2 = (AudioClip)Resources.Load("SuperficieInválida2");
        SonidosSuperficieInválida = new AudioClip[]{SonidoNOPortal,SonidoNOPortal2};
    }
    /// <summary>
    /// Every object that enters the wall is destroyed, including shots that do not open a portal.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col){
        //Destruir el GameObject con el que chocó
        Destroy(col.gameObject);
        if (col.gameObject.tag == "DisparoAzul" && tag == "Portalizable")
        {
        CrearPortal(PortalAzul);
        }
        else if (col.gameObject.tag == "DisparoAmarillo" && tag == "Portalizable")
        {   
        CrearPortal(PortalAmarillo);
        }else {
            //No crear un portal y reproducir un sonido de superficie inválida
            Reproductor.clip = SonidosSuperficieInválida[Random.Range(0,2)];
            Reproductor.Play();
        }
    }
    private void CrearPortal(GameObject PortalACrear){
            //Reproducir sonido de creación de portal
            Reproductor.clip = SonidosApertura[Random.Range(0,2)];
            Reproductor.Play();
            Quaternion rotaciónVertical = Quaternion.Euler(0f, 0f, 90f);
            Quaternion rotaciónNula = Quaternion.Euler(0f, 0f, 0f);
            //Si la rotación en Z de la pared es la misma del Quaternion vertical (90 o 270 grados, no 180), se inicializa además una variable de rotación automáticamente vertical, una de capa y una de tag
            //Se ajusta la rotación para que mire hacia que lado de la pared debería ir y se instancia
            if(Mathf.Round(rotaciónVertical.z) == Mathf.Round(Mathf.Abs(transform.rotation.z)) && Mathf.Round(rotaciónVertical.w) == Mathf.Round(Mathf.Abs(transform.rotation.w))){
                PortalACrear.tag = "PortalVertical";
                //Lado derecho
                if(gameObject.transform.position.x > GameManager.Jugador.transform.position.x){
                    PortalACrear.layer = 10;
                    Instantiate(PortalACrear, transform.position,rotaciónNula);
                }/*Lado izquierdo*/else{
                    PortalACrear.layer = 11;
                    Instantiate(PortalACrear, transform.position,Quaternion.Euler(0f , 0f, 180f));
                }
            }else{
                //Inicializar todas las variables y se instancia
                PortalACrear.tag = "PortalHorizontal";
                //Lado superior
                if(gameObject.transform.position.y > GameManager.Jugador.transform.position.y){
                    PortalACrear.layer = 8;
                    Instantiate(PortalACrear, transform.position,Quaternion.Euler(0f , 0f, 90));
                }//Lado inferior
                else {
                    PortalACrear.layer = 9;
                    Instantiate(PortalACrear,transform.position,Quaternion.Euler(0f , 0f, 270));
                }
            }
    }
}

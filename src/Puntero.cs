/*
 * Moves the aiming pointer toward the mouse every frame and fires portal shots from the player's
 * position. A shot stores the click's world position in the static posiciónÚltimaPulsación, which
 * Bola reads in Start to aim. The previous shot is destroyed first, so at most one shot from this
 * pointer exists at a time.
 */
using UnityEngine;

public class Puntero : MonoBehaviour
{
    Vector3 posiciónPuntero;
    private Rigidbody2D rb;
    Vector2 dirección;
    private float velocidad = 100.0f;
    private GameObject Jugador, Disparo;
    public static Vector3 posiciónÚltimaPulsación;
    private AudioSource Reproductor;
    private AudioClip[] SonidosDisparo;
    private float tiempoRecarga = 0.2f;
    private float tiempoHastaSiguiente;
    // Start is called before the first frame update
    void Start()
    {
        //Ajustar variables iniciales
        rb = GetComponent<Rigidbody2D>();
        Jugador = GameObject.Find("Jugador");
        Reproductor = GetComponent<AudioSource>();
        AudioClip disparo = (AudioClip)Resources.Load("Disparo1");
        AudioClip disparo2 = (AudioClip)Resources.Load("Disparo2");
        SonidosDisparo = new AudioClip[] {disparo,disparo2};
    }

    // Update is called once per frame
    void Update()
    {
        //Actualiza la posición del puntero
        posiciónPuntero = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        dirección = (posiciónPuntero - transform.position).normalized;
        // Because the direction is normalized, the pointer chases the mouse at a constant speed of
        // 100 units per second.
        rb.velocity = new Vector2(dirección.x * velocidad, dirección.y * velocidad);
        //Cada vez que se dispara
        if (Time.time > tiempoHastaSiguiente){
            // Fire1 is checked first, so if both buttons are held the blue shot wins.
            if (Input.GetAxis("Fire1") != 0)
            {
                // Set before spawning so the new shot's Start aims at this click.
                posiciónÚltimaPulsación = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Destroy(Disparo);
                Disparo = Instantiate((GameObject)Resources.Load("DisparoAzul"), Jugador.GetComponent<Rigidbody2D>().position, Quaternion.identity);
                //Reproducir sonido de disparo
                Reproductor.clip = SonidosDisparo[0];
                Reproductor.Play();
                //Ajustar siguiente momento para disparar
                tiempoHastaSiguiente = Time.time + tiempoRecarga;
            }
            else if (Input.GetAxis("Fire2")!= 0){
                posiciónÚltimaPulsación = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Destroy(Disparo);
                Disparo = Instantiate((GameObject)Resources.Load("DisparoAmarillo"), Jugador.GetComponent<Rigidbody2D>().position, Quaternion.identity);
                //Reproducir sonido de disparo
                Reproductor.clip = SonidosDisparo[1];
                Reproductor.Play();
                //Ajustar siguiente momento para disparar
                tiempoHastaSiguiente = Time.time + tiempoRecarga;
            }
        }
        
        
    }
}

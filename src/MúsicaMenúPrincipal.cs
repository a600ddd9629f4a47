using UnityEngine;

public class MúsicaMenúPrincipal : MonoBehaviour
{
    public AudioSource Reproductor;
    // Start is called before the first frame update
    void Start()
    {
        //Ajustar la música de fondo
        Reproductor = GetComponent<AudioSource>();
        // The clip is loaded by name from a Resources folder and looped for as long as the menu
        // scene stays open.
        Reproductor.clip = (AudioClip)Resources.Load("CanciónMenú");
        Reproductor.loop = true;
        Reproductor.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

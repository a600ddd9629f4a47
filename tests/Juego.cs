using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

//El estado del motor es estático: las pruebas no corren en paralelo
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Juega las escenas del programa anfitrión como lo haría un jugador: entrada y fotogramas
static class Juego
{
    static Juego() => Escenas.Registrar();

    public static void Cargar(string escena)
    {
        foreach (string eje in new[] { "Horizontal", "Jump", "Fire1", "Fire2" }) Host.SetAxis(eje, 0);
        SceneManager.LoadScene(escena);
        Host.Frame();
    }

    public static void Esperar(int fotogramas)
    {
        for (int i = 0; i < fotogramas; i++) Host.Frame();
    }

    //Como mucho 30 segundos de juego
    public static void Hasta(Func<bool> condición)
    {
        for (int i = 0; i < 1500 && !condición(); i++) Host.Frame();
    }

    //Apuntar, disparar y esperar a que el disparo desaparezca y pase la recarga
    public static void Disparar(string eje, float x, float y)
    {
        Host.SetMousePosition(new Vector3(x, y));
        Host.SetAxis(eje, 1);
        Host.Frame();
        Host.SetAxis(eje, 0);
        string disparo = eje == "Fire1" ? "DisparoAzul(Clone)" : "DisparoAmarillo(Clone)";
        Hasta(() => Objeto(disparo) == null);
        Esperar(10);
    }

    //Hasta que el jugador salte más de una unidad en un fotograma, al atravesar un portal
    public static void Atravesar()
    {
        for (int i = 0; i < 1500; i++)
        {
            Vector3 antes = Jugador.position;
            Host.Frame();
            if (Math.Abs(Jugador.position.x - antes.x) + Math.Abs(Jugador.position.y - antes.y) > 1) return;
        }
    }

    //La ruta de la muestra del README: portal azul a la derecha, amarillo en el techo, atravesar y caer a la meta
    public static void LlegarALaMeta()
    {
        Disparar("Fire1", 10, 0);
        Disparar("Fire2", 0, 5);
        Host.SetAxis("Horizontal", 1);
        Atravesar();
        Host.SetAxis("Horizontal", 0);
        Hasta(() => Objeto("GUIVictoria") != null);
    }

    public static void Colocar(float x, float y) => Objeto("Jugador").transform.position = new Vector3(x, y);
    public static void Clic(string botón) => Objeto(botón).GetComponent<Botón>().alPulsar();
    public static GameObject Objeto(string nombre) => GameObject.Find(nombre);
    public static string Texto(string nombre) => Objeto(nombre).GetComponent<Text>().text;
    public static AudioSource Sonido(string nombre) => Objeto(nombre).GetComponent<AudioSource>();
    public static Rigidbody2D Jugador => Objeto("Jugador").GetComponent<Rigidbody2D>();
}

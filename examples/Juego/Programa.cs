// Programa anfitrión: hace la parte de Unity. Construye en código las dos escenas y los prefabs,
// ejecuta los fotogramas, lee las órdenes de la entrada estándar e imprime lo que muestra la pantalla.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//Botón de la interfaz: un clic llama a lo que tenga asignado, como su onClick en Unity
public class Botón : MonoBehaviour
{
    public Action alPulsar;
}

public static class Escenas
{
    //Registrar las escenas, los prefabs y los sonidos (en blanco) que cargan los scripts
    public static void Registrar()
    {
        Host.RegisterScene("Menú", Menú);
        Host.RegisterScene("Pantalla1", Pantalla1);
        foreach (string nombre in new[] { "CanciónMenú", "MúsicaAmbiente", "AperturaPortal", "AperturaPortal2", "SuperficieInválida", "SuperficieInválida2", "Entrada", "Salida", "Disparo1", "Disparo2" })
        {
            Host.RegisterAsset(nombre, new AudioClip { name = nombre });
        }
        foreach (string nombre in new[] { "PortalAzul", "PortalAmarillo" })
        {
            GameObject portal = Objeto(nombre, 0, 0);
            portal.AddComponent<Portales>();
            portal.AddComponent<AudioSource>();
            Caja(portal, 1, 1, true);
            Host.RegisterAsset(nombre, portal);
        }
        //Paredes.cs reconoce cada disparo por su tag
        foreach (string nombre in new[] { "DisparoAzul", "DisparoAmarillo" })
        {
            GameObject disparo = Objeto(nombre, 0, 0);
            disparo.tag = nombre;
            disparo.AddComponent<Bola>();
            disparo.AddComponent<Rigidbody2D>();
            Caja(disparo, 0.5f, 0.5f, true);
            Host.RegisterAsset(nombre, disparo);
        }
    }

    static void Menú()
    {
        //BotónVolver se crea antes que los demás botones: su Start debe ejecutarse con su panel aún activo
        GameObject créditos = Texto("Créditos", "Créditos");
        BotónDelMenú("BotónVolver", créditos);
        GameObject menú = Objeto("MenúPrincipal", 0, 0);
        Texto("TextoRécord", "", menú);
        BotónDelMenú("BotónJugar", menú);
        BotónDelMenú("BotónCréditos", menú);
        BotónDelMenú("BotónSalir", menú);
        GameObject música = Objeto("Música", 0, 0);
        música.AddComponent<MúsicaMenúPrincipal>();
        música.AddComponent<AudioSource>();
    }

    static void Pantalla1()
    {
        Objeto("Main Camera", 0, 0).AddComponent<Camera>();
        GameObject gestor = Objeto("GameManager", 0, 0);
        GameManager gameManager = gestor.AddComponent<GameManager>();
        gestor.AddComponent<AudioSource>();
        GameObject jugador = Objeto("Jugador", 0, 0);
        jugador.AddComponent<ControlA>();
        jugador.AddComponent<Rigidbody2D>();
        jugador.AddComponent<Animator>();
        jugador.AddComponent<SpriteRenderer>();
        Caja(jugador, 1, 1, false);
        GameObject puntero = Objeto("Puntero", 0, 0);
        puntero.AddComponent<Puntero>();
        puntero.AddComponent<Rigidbody2D>();
        puntero.AddComponent<AudioSource>();
        Texto("TextoPortales", "Portales creados 0");
        Texto("Temporizador", "");
        GameObject derrota = Texto("GUIDerrota", "Se acabó el tiempo");
        Objeto("BotónMenú", 0, 0, derrota).AddComponent<Botón>().alPulsar = gameManager.CargarEscena;
        //Salida.cs busca el récord en el segundo hijo del primer hijo de GUIVictoria
        GameObject victoria = Objeto("GUIVictoria", 0, 0);
        GameObject mensajes = Objeto("Mensajes", 0, 0, victoria);
        Texto("TextoVictoria", "¡Meta alcanzada!", mensajes);
        Texto("NuevoRécord", "", mensajes);
        Objeto("BotónMenú", 0, 0, victoria).AddComponent<Botón>().alPulsar = gameManager.CargarEscena;
        Pared("ParedDerecha", 10, 0, 1, 6, 90, "Portalizable");
        Pared("ParedIzquierda", -10, 0, 1, 6, 90, "Portalizable");
        Pared("Suelo", 0, -5, 6, 1, 0, "Portalizable");
        Pared("Techo", 0, 5, 6, 1, 0, "Portalizable");
        Pared("ParedLisa", 8, 8, 2, 2, 0, "Untagged");
        GameObject meta = Objeto("Meta", 0, -8);
        meta.AddComponent<Salida>();
        Caja(meta, 1, 1, true);
    }

    static GameObject Objeto(string nombre, float x, float y, GameObject padre = null)
    {
        GameObject objeto = new GameObject(nombre);
        objeto.transform.position = new Vector3(x, y);
        if (padre != null) objeto.transform.parent = padre.transform;
        return objeto;
    }

    static GameObject Texto(string nombre, string texto, GameObject padre = null)
    {
        GameObject objeto = Objeto(nombre, 0, 0, padre);
        objeto.AddComponent<Text>().text = texto;
        return objeto;
    }

    static void Caja(GameObject objeto, float ancho, float alto, bool disparador)
    {
        BoxCollider2D caja = objeto.AddComponent<BoxCollider2D>();
        caja.size = new Vector2(ancho, alto);
        caja.isTrigger = disparador;
    }

    static void BotónDelMenú(string nombre, GameObject panel)
    {
        GameObject botón = Objeto(nombre, 0, 0, panel);
        botón.AddComponent<Botón>().alPulsar = botón.AddComponent<Botones>().CargarEscena;
    }

    //Las paredes verticales giran 90 grados en Z; la caja ya se da con su forma girada
    static void Pared(string nombre, float x, float y, float ancho, float alto, float giro, string etiqueta)
    {
        GameObject pared = Objeto(nombre, x, y);
        pared.tag = etiqueta;
        pared.transform.rotation = Quaternion.Euler(0, 0, giro);
        pared.AddComponent<Paredes>();
        pared.AddComponent<AudioSource>();
        Caja(pared, ancho, alto, false);
    }
}

static class Programa
{
    static void Main()
    {
        Escenas.Registrar();
        SceneManager.LoadScene("Menú");
        Host.Frame();
        string línea;
        while (!Host.QuitRequested && (línea = Console.ReadLine()) != null)
        {
            string[] partes = línea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length < 2) continue;
            switch (partes[0])
            {
                case "ratón":
                    Host.SetMousePosition(new Vector3(Número(partes[1]), Número(partes[2])));
                    break;
                case "clic":
                    //Un clic solo llega a un botón activo
                    GameObject.Find(partes[1])?.GetComponent<Botón>()?.alPulsar();
                    break;
                case "esperar":
                    for (int i = 0; i < int.Parse(partes[1]); i++) Host.Frame();
                    Pantalla();
                    break;
                default:
                    Host.SetAxis(partes[0], Número(partes[1]));
                    break;
            }
        }
    }

    static float Número(string texto) => float.Parse(texto, CultureInfo.InvariantCulture);

    //Una línea por objeto activo: nombre, posición, texto y el sonido que suena
    static void Pantalla()
    {
        Console.WriteLine("-- " + Time.timeSinceLevelLoad.ToString("0.00", CultureInfo.InvariantCulture) + " s");
        foreach (GameObject objeto in Host.ActiveObjects)
        {
            string línea = objeto.name + " " + objeto.transform.position;
            Text texto = objeto.GetComponent<Text>();
            if (texto != null) línea += " \"" + texto.text + "\"";
            AudioSource sonido = objeto.GetComponent<AudioSource>();
            if (sonido != null && sonido.isPlaying) línea += " ♪ " + sonido.clip.name;
            Console.WriteLine(línea);
        }
    }
}

/*
 * Plays Pantalla1 frame by frame through the Juego helpers and checks running and jumping, the
 * shot's aim and reload, which walls open portals and how the side hit sets a portal's tag, layer
 * and turn, the countdown to defeat, and reaching the goal with its saved record. Every test
 * rebuilds the scene with Cargar, but PlayerPrefs lives in a file shared by all tests, so the
 * tests that read the record clear it first.
 */
using UnityEngine;
using Xunit;
using static Juego;

//ControlA.cs, Puntero.cs, Bola.cs, Paredes.cs, GameManager.cs y Salida.cs
public class NivelTests
{
    [Fact]
    public void ElJugadorSeMueveSeGiraYSalta()
    {
        Cargar("Pantalla1");
        Host.SetAxis("Horizontal", -1);
        Esperar(2);
        Assert.True(Objeto("Jugador").GetComponent<SpriteRenderer>().flipX);
        Host.SetAxis("Horizontal", 1);
        Esperar(1);
        Assert.Equal(new Vector2(10, 0), Jugador.velocity);
        Assert.True(Objeto("Jugador").GetComponent<Animator>().GetBool("EnMovimiento"));
        Assert.False(Objeto("Jugador").GetComponent<SpriteRenderer>().flipX);
        Host.SetAxis("Jump", 1);
        Esperar(1);
        Assert.Equal(new Vector2(10, 10), Jugador.velocity);
    }

    //El sustituto no tiene gravedad: la prueba la aplica tras cada fotograma
    [Fact]
    public void EnLoAltoDelSaltoNoSeVuelveASaltar()
    {
        Cargar("Pantalla1");
        Host.SetAxis("Horizontal", 1);
        Host.SetAxis("Jump", 1);
        // At 0.02 s a frame, the test's gravity takes 0.1962 from the y velocity each frame, so a
        // single jump of 10 ends near 10 − 70 × 0.1962 = −3.73; with Jump held throughout, a
        // negative value shows no second jump happened.
        for (int i = 0; i < 70; i++)
        {
            Host.Frame();
            Jugador.velocity = new Vector2(Jugador.velocity.x, Jugador.velocity.y - 9.81f * Time.fixedDeltaTime);
        }
        Assert.True(Jugador.velocity.y < 0);
    }

    [Fact]
    public void ElDisparoSaleDelJugadorHaciaElClicYRespetaLaRecarga()
    {
        Cargar("Pantalla1");
        Colocar(1, 0);
        // From (1, 0) towards (1, 3) the direction is straight up, so the shot should leave from
        // the player's spot with velocity (0, 10).
        Host.SetMousePosition(new Vector3(1, 3));
        Host.SetAxis("Fire1", 1);
        Esperar(1);
        GameObject azul = Objeto("DisparoAzul(Clone)");
        Assert.Equal(new Vector3(1, 0), azul.transform.position);
        Esperar(5);
        // Fire1 stays held for five more frames, yet the name still finds the first shot, because
        // the reload blocks a new one.
        Assert.Same(azul, Objeto("DisparoAzul(Clone)"));
        Assert.Equal(0, azul.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(10, azul.GetComponent<Rigidbody2D>().velocity.y, 3);
        Host.SetAxis("Fire1", 0);
        Host.SetAxis("Fire2", 1);
        Esperar(6);
        Assert.Null(Objeto("DisparoAzul(Clone)"));
        Assert.NotNull(Objeto("DisparoAmarillo(Clone)"));
    }

    [Fact]
    public void LasParedesPortalizablesAbrenPortalesYLaLisaNo()
    {
        Cargar("Pantalla1");
        Disparar("Fire1", 10, 0);
        GameObject azul = Objeto("PortalAzul(Clone)");
        Assert.Equal(("PortalVertical", 10), (azul.tag, azul.layer));
        Assert.Equal(Quaternion.identity, azul.transform.rotation);
        Assert.Equal("Portales creados 1", Texto("TextoPortales"));
        Disparar("Fire2", 0, -5);
        GameObject amarillo = Objeto("PortalAmarillo(Clone)");
        Assert.Equal(("PortalHorizontal", 9), (amarillo.tag, amarillo.layer));
        Assert.Equal(Quaternion.Euler(0, 0, 270), amarillo.transform.rotation);
        Disparar("Fire1", 8, 8);
        Assert.Null(Objeto("DisparoAzul(Clone)"));
        Assert.Same(azul, Objeto("PortalAzul(Clone)"));
        Assert.Equal("Portales creados 2", Texto("TextoPortales"));
        // StartsWith accepts either registered clip, SuperficieInválida or SuperficieInválida2.
        Assert.StartsWith("SuperficieInválida", Sonido("ParedLisa").clip.name);
        Assert.True(Sonido("ParedLisa").isPlaying);
    }

    [Fact]
    public void ElLadoDeLaParedDecideCapaYGiroDelPortal()
    {
        // The side that is hit picks the layer and turn: ceiling 8 at 90 degrees, floor 9 at 270,
        // right wall 10 at 0, left wall 11 at 180.
        Cargar("Pantalla1");
        Disparar("Fire1", 0, 5);
        GameObject arriba = Objeto("PortalAzul(Clone)");
        Assert.Equal(8, arriba.layer);
        Assert.Equal(Quaternion.Euler(0, 0, 90), arriba.transform.rotation);
        Disparar("Fire2", -10, 0);
        GameObject izquierda = Objeto("PortalAmarillo(Clone)");
        Assert.Equal(11, izquierda.layer);
        Assert.Equal(Quaternion.Euler(0, 0, 180), izquierda.transform.rotation);
    }

    [Fact]
    public void ElTemporizadorCuentaAtrásYAlLlegarACeroSePierde()
    {
        Cargar("Pantalla1");
        Esperar(1);
        Assert.Equal("Tiempo: 200", Texto("Temporizador"));
        Esperar(500);
        Assert.Equal("Tiempo: 190", Texto("Temporizador"));
        Assert.Null(Objeto("GUIDerrota"));
        // After 1 + 500 + 9500 = 10001 frames of 0.02 s, about 200 s have passed, so the
        // 200-second countdown has run out.
        Esperar(9500);
        Assert.NotNull(Objeto("GUIDerrota"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Sonido("GameManager").isPlaying);
    }

    [Fact]
    public void LaMetaGuardaElRécordSoloSiMejora()
    {
        PlayerPrefs.DeleteAll();
        Cargar("Pantalla1");
        LlegarALaMeta();
        Assert.NotNull(Objeto("GUIVictoria"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Sonido("GameManager").isPlaying);
        Assert.Equal(2, PlayerPrefs.GetInt("MínimoPortales"));
        Assert.Equal("Nuevo récord: 2 portales", Texto("NuevoRécord"));
        Cargar("Pantalla1");
        // This extra portal on the left wall brings the run to three portals, which does not beat
        // the stored 2.
        Disparar("Fire1", -10, 0);
        LlegarALaMeta();
        Assert.NotNull(Objeto("GUIVictoria"));
        Assert.Equal(2, PlayerPrefs.GetInt("MínimoPortales"));
        // Find sees only active objects, so null means the new-record line is hidden or gone.
        Assert.Null(Objeto("NuevoRécord"));
    }

    [Fact]
    public void ElBotónMenúVuelveAlMenúConElRécordRecienGuardado()
    {
        PlayerPrefs.DeleteAll();
        Cargar("Pantalla1");
        Esperar(1);
        // Meta sits at (0, -8) with a trigger box, so placing the player there finishes the level
        // with no portals made, which gives a record of 0.
        Colocar(0, -8);
        Esperar(1);
        // Both result panels hold an object named BotónMenú, and Find returns the first active
        // one.
        Clic("BotónMenú");
        Esperar(1);
        Assert.Equal("Récord: 0", Texto("TextoRécord"));
    }
}

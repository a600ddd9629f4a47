/*
 * Exercises portal placement, replacement, counting and traversal through helpers statically
 * imported from Juego. Each test loads "Pantalla1", fires portals with "Fire1" and "Fire2" in
 * given directions, moves the player by axis input or a set velocity, then asserts where the
 * player comes out and how fast.
 */
using UnityEngine;
using Xunit;
using static Juego;

//Portales.cs y GameManager.SetPortales
public class PortalesTests
{
    [Fact]
    public void UnPortalNuevoSustituyeAlDeSuColorYCadaUnoCuenta()
    {
        Cargar("Pantalla1");
        Disparar("Fire1", 10, 0);
        Disparar("Fire1", -10, 0);
        // The second Fire1 shot replaced the first, so the blue clone found is the one at x -10.
        Assert.Equal(-10, Objeto("PortalAzul(Clone)").transform.position.x);
        Host.SetAxis("Horizontal", -1);
        Esperar(50);
        // With the earlier blue portal gone, walking left for 50 steps ends at x -10, checked to
        // two decimals.
        Assert.Equal(-10, Jugador.position.x, 2);
        Host.SetAxis("Horizontal", 0);
        Disparar("Fire2", 0, -5);
        // Three shots were fired, and the replaced portal still counts.
        Assert.Equal("Portales creados 3", Texto("TextoPortales"));
    }

    //Al portal del suelo se entra caminando por la pared derecha o saltando por el techo
    [Theory]
    [InlineData(10, 0, "Horizontal")]
    [InlineData(0, 5, "Jump")]
    public void DeLaParedDerechaOElTechoAlSueloSaleEncimaHaciaArriba(float xDeEntrada, float yDeEntrada, string eje)
    {
        Cargar("Pantalla1");
        Disparar("Fire1", xDeEntrada, yDeEntrada);
        Disparar("Fire2", 0, -5);
        Host.SetAxis(eje, 1);
        Atravesar();
        // Both entry routes expect the same exit: y -3.5, moving straight up at 10.
        Assert.Equal(new Vector2(0, -3.5f), Jugador.position);
        Assert.Equal(new Vector2(0, 10), Jugador.velocity);
    }

    //Mismo lado: se invierte la velocidad horizontal; lados opuestos: se conserva
    [Theory]
    [InlineData(0, -8.5f, 10)]
    [InlineData(-12, 8.5f, -10)]
    public void DeParedAPared(float xDelJugadorAlDisparar, float xDeSalida, float velocidadDeSalida)
    {
        Cargar("Pantalla1");
        Disparar("Fire1", 10, 0);
        // Standing at x 0 gives an exit at -8.5 keeping velocity 10, while standing at -12 gives
        // 8.5 with -10.
        Colocar(xDelJugadorAlDisparar, 0);
        Disparar("Fire2", -10, 0);
        Host.SetAxis("Horizontal", 1);
        Atravesar();
        Assert.Equal(new Vector2(xDeSalida, 0), Jugador.position);
        Assert.Equal(new Vector2(velocidadDeSalida, 0), Jugador.velocity);
    }

    [Fact]
    public void DelSueloAUnaParedSaleAlLadoEmpujadoPorLaCaída()
    {
        Cargar("Pantalla1");
        Disparar("Fire1", 0, -5);
        Disparar("Fire2", 10, 0);
        Caer();
        Assert.Equal(new Vector2(8.5f, 0), Jugador.position);
        // A fall at 10 comes out of the wall at about -150 horizontally and keeps -10 vertically.
        Assert.Equal(-150, Jugador.velocity.x, 1);
        Assert.Equal(-10, Jugador.velocity.y, 3);
    }

    [Fact]
    public void DelSueloAOtroPortalDeSueloSaleEncimaEmpujadoHaciaArriba()
    {
        Cargar("Pantalla1");
        Disparar("Fire1", 0, -5);
        Colocar(0, 7);
        Disparar("Fire2", 0, 5);
        Assert.Equal(9, Objeto("PortalAmarillo(Clone)").layer);
        Colocar(0, 0);
        Caer();
        Assert.Equal(new Vector2(0, 6.5f), Jugador.position);
        // The fall at 10 comes out at y 6.5, pushed up at about 440.
        Assert.Equal(440, Jugador.velocity.y, 1);
    }

    //Sin gravedad el jugador solo cae si algo le da velocidad hacia abajo
    static void Caer()
    {
        // Every floor-entry test starts from this same downward speed of 10.
        Jugador.velocity = new Vector2(0, -10);
        Atravesar();
    }
}

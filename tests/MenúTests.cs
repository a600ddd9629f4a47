/*
 * Loads the menu scene through the Juego helpers and checks the record line read from PlayerPrefs,
 * the switch between the main menu and credits panels, quitting, starting the level, and the
 * looping music of the menu and the level.
 */
using UnityEngine;
using Xunit;
using static Juego;

//Botones.cs y MúsicaMenúPrincipal.cs
public class MenúTests
{
    [Fact]
    public void LaLíneaDelRécordMuestraElMínimoGuardado()
    {
        PlayerPrefs.DeleteAll();
        Cargar("Menú");
        Assert.Equal("Récord: No definido", Texto("TextoRécord"));
        PlayerPrefs.SetInt("MínimoPortales", 3);
        Cargar("Menú");
        Assert.Equal("Récord: 3", Texto("TextoRécord"));
    }

    [Fact]
    public void LosBotonesMuestranLosCréditosVuelvenJueganYSalen()
    {
        Cargar("Menú");
        // Cargar's frame ends with the load, so Start first runs here; only then is the credits
        // panel expected to be hidden.
        Esperar(1);
        Assert.Null(Objeto("Créditos"));
        Clic("BotónCréditos");
        Assert.NotNull(Objeto("Créditos"));
        Assert.Null(Objeto("MenúPrincipal"));
        Clic("BotónVolver");
        Assert.Null(Objeto("Créditos"));
        Assert.NotNull(Objeto("MenúPrincipal"));
        Clic("BotónSalir");
        Assert.True(Host.QuitRequested);
        Clic("BotónJugar");
        // LoadScene only takes effect at the end of a frame.
        Esperar(1);
        Assert.NotNull(Objeto("Jugador"));
    }

    [Fact]
    public void SuenaLaCanciónDelMenúYLaMúsicaAmbienteDelNivel()
    {
        Cargar("Menú");
        Esperar(1);
        Assert.Equal("CanciónMenú", Sonido("Música").clip.name);
        Assert.True(Sonido("Música").loop && Sonido("Música").isPlaying);
        Cargar("Pantalla1");
        Assert.Equal("MúsicaAmbiente", Sonido("GameManager").clip.name);
        Assert.True(Sonido("GameManager").loop && Sonido("GameManager").isPlaying);
    }
}

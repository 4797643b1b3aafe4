/*
 * Checks the battle scene by sending Reproductor the commands a player would type and reading back
 * its screen text. Elegir opens the scene and fills both slots, Relleno reads a bar's fill from
 * the screen, and PruebasJuego.Activos lists the active objects. Frame counts are multiples of 90,
 * the frame rate this class runs at. Saved keys persist in the shared PlayerPrefs file between
 * tests, so the test that depends on them calls DeleteAll first.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle scene, played through the host as a player plays it, at 90 frames a second.
/// </summary>
public class PruebasBatalla
{
    /// <summary>
    /// Button method names pressed to pick a card, used as they stand; partida % 7 cycles through
    /// all of them.
    /// </summary>
    static readonly string[] BotonesDeCarta = { "Resplandeciente", "Dragonn", "Golem", "Esplendida", "BoloBolero", "Minion", "Persona" };

    /// <summary>
    /// Takes the first screen line for this image and parses what follows the colon in the
    /// invariant culture that Pantalla writes it in; First throws, failing the test, if the image
    /// is absent.
    /// </summary>
    static float Relleno(string pantalla, string imagen)
    {
        string linea = pantalla.Split('\n').First(l => l.StartsWith("Imagen " + imagen + ": "));
        return float.Parse(linea.Substring(linea.IndexOf(": ") + 2), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Opens the battle and puts a card in each slot.
    /// </summary>
    static Reproductor Elegir(string carta1, string carta2)
    {
        Reproductor reproductor = new Reproductor();
        // The constructor already ran one frame at SampleScene; this press asks for the battle
        // scene, which loads at the end of its frame, so each of the five presses below runs one
        // frame of the battle scene.
        reproductor.Orden("Jugar");
        foreach (string boton in new[] { "Boton1", carta1, "Boton2", carta2, "CerrarCanvas" })
        {
            reproductor.Orden(boton);
        }
        return reproductor;
    }

    [Fact]
    public void ElJugadorEligeUnaCartaParaCadaHueco()
    {
        // Clears saved keys so only these three exist; GolemDeTierra holds 1, not the 2 its card
        // saves, and the expected set below holds no object for it.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Dragon", 1);
        PlayerPrefs.SetInt("GolemDeTierra", 1);
        PlayerPrefs.SetInt("Persona", 6);
        Reproductor reproductor = new Reproductor();
        reproductor.Orden("Jugar");

        // A card pressed before a slot is chosen must show only the J objects whose card key holds
        // its number, and place nothing; Jugar is excluded because it also starts with J.
        string[] activos = PruebasJuego.Activos(reproductor.Orden("Dragonn"));
        Assert.Equal(new HashSet<string> { "JDragon", "JMosquetero" }, activos.Where(a => a.StartsWith("J") && a != "Jugar").ToHashSet());
        Assert.DoesNotContain("IDragon", activos);
        Assert.DoesNotContain("Dragon", activos);

        // After Boton1, Canvas shows and the same card press shows IDragon.
        reproductor.Orden("Boton1");
        activos = PruebasJuego.Activos(reproductor.Orden("Dragonn"));
        Assert.Contains("Canvas", activos);
        Assert.Contains("IDragon", activos);
        Assert.DoesNotContain("Dragon", activos);

        reproductor.Orden("Boton2");
        activos = PruebasJuego.Activos(reproductor.Orden("Resplandeciente"));
        Assert.Contains("DResplandeciente", activos);
        Assert.DoesNotContain("IResplandeciente", activos);

        Assert.DoesNotContain("Canvas", PruebasJuego.Activos(reproductor.Orden("CerrarCanvas")));
    }

    [Fact]
    public void LaPeleaBajaLasVidasYMuestraElResultado()
    {
        Reproductor reproductor = Elegir("BoloBolero", "Dragonn");
        string[] cartasDelBot = null;
        string anterior = reproductor.Pantalla();
        float vidaDragon = 0, vidaBot = 0;
        // Starts at 5 because Elegir's presses already ran five battle frames; each pass runs one
        // more, up to 45 seconds.
        for (int fotograma = 5; fotograma < 45 * 90; fotograma++)
        {
            string pantalla = reproductor.Orden("1");
            string[] activos = PruebasJuego.Activos(pantalla);
            string[] bot = activos.Where(a => a.StartsWith("EI") || a.StartsWith("ED")).ToArray();
            // From frame 362 on, the bot's cards must stay fixed: one EI card and
            // EDResplandeciente. Before frame 358 none may show, and the frames between are not
            // checked.
            if (fotograma > 4 * 90 + 1)
            {
                cartasDelBot = cartasDelBot ?? bot;
                Assert.Equal(cartasDelBot, bot);
                Assert.Single(bot, a => a.StartsWith("EI"));
                Assert.Equal("EDResplandeciente", bot.Single(a => a.StartsWith("ED")));
            }
            else if (fotograma < 4 * 90 - 2)
            {
                Assert.Empty(bot);
            }

            // Results are checked against the previous screen: while contar was hidden, Perder or
            // Ganar must show exactly when both bars of that side read 0 one frame earlier.
            bool enPelea = !PruebasJuego.Activos(anterior).Contains("contar");
            Assert.Equal(enPelea && Relleno(anterior, "VidaCarta1") == 0 && Relleno(anterior, "VidaCarta2") == 0, activos.Contains("Perder"));
            Assert.Equal(enPelea && Relleno(anterior, "EVidaCarta1") == 0 && Relleno(anterior, "EVidaCarta2") == 0, activos.Contains("Ganar"));
            anterior = pantalla;

            // One second into the fight, the Dragon and the bot's right card have lost their
            // opponent's damage times multiplier.
            if (fotograma == 21 * 90)
            {
                vidaDragon = Relleno(pantalla, "VidaCarta2");
                vidaBot = Relleno(pantalla, "EVidaCarta2");
            }
            // Ninety frames after the reading, the fills must have fallen by 200/500 = 0.4 and
            // 40/800 = 0.05, to three decimals.
            if (fotograma == 22 * 90)
            {
                Assert.Equal(200f / 500, vidaDragon - Relleno(pantalla, "VidaCarta2"), 3);
                Assert.Equal(40f / 800, vidaBot - Relleno(pantalla, "EVidaCarta2"), 3);
            }
        }
        // On the last screen both results show together.
        Assert.Contains("Perder", PruebasJuego.Activos(anterior));
        Assert.Contains("Ganar", PruebasJuego.Activos(anterior));

        reproductor.Orden("Salir");
        Assert.Equal("SampleScene", reproductor.Escena);
    }

    /// <summary>
    /// Every card, the player's in either slot and each that the bot rolls on the left, starts the
    /// fight with a full bar that then falls.
    /// </summary>
    [Fact]
    public void CadaCartaEmpiezaConLaBarraLlenaYLaVeBajar()
    {
        string[] barras = { "VidaCarta1", "VidaCarta2", "EVidaCarta1", "EVidaCarta2" };
        HashSet<string> cartasDelBot = new HashSet<string>();
        // At least seven games, one per card in both slots, then more, up to 200, until all seven
        // left bot cards have been seen.
        for (int partida = 0; partida < 7 || (cartasDelBot.Count < 7 && partida < 200); partida++)
        {
            string carta = BotonesDeCarta[partida % 7];
            Reproductor reproductor = Elegir(carta, carta);
            // With Elegir's five frames this reaches frame 1800, twenty seconds; single frames
            // then follow while contar shows, so inicio is the first screen without it.
            string inicio = reproductor.Orden((20 * 90 - 5).ToString());
            while (PruebasJuego.Activos(inicio).Contains("contar"))
            {
                inicio = reproductor.Orden("1");
            }
            // Nine frames later every bar must sit below its starting fill, which must exceed 0.9.
            string despues = reproductor.Orden("9");
            foreach (string barra in barras)
            {
                Assert.True(Relleno(inicio, barra) > 0.9f, carta + " " + barra + ":\n" + inicio);
                Assert.True(Relleno(despues, barra) < Relleno(inicio, barra), carta + " " + barra + ":\n" + despues);
            }
            cartasDelBot.Add(PruebasJuego.Activos(despues).Single(a => a.StartsWith("EI")));
        }
        Assert.Equal(7, cartasDelBot.Count);
    }
}

/*
 * Drives the menu, pack and collection scenes through Reproductor and checks saved PlayerPrefs
 * keys against the screen text. Cartas maps each card object to the key and number that opening it
 * saves. Activos parses the active-object line, and AbrirMuchas repeats pack openings with keys
 * either absent or all preset. The assembly attribute turns off parallel runs, since every test
 * reads and writes the same PlayerPrefs file and the static scene state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The menu, pack and collection jobs, played through the host as a player plays them.
/// </summary>
public class PruebasJuego
{
    /// <summary>
    /// Each card object of the packs scene, with the key and the number that opening it saves.
    /// </summary>
    static readonly Dictionary<string, (string clave, int numero)> Cartas = new Dictionary<string, (string, int)>
    {
        // Object names and keys differ, as C_Mosquetero saving Persona or the key Bolo Bolero
        // holding a space, so tests look keys up here.
        ["C_Resplandeciente"] = ("Resplandeciente", 0),
        ["C_Dragon"] = ("Dragon", 1),
        ["C_GolemDeTierra"] = ("GolemDeTierra", 2),
        ["C_Eplendida"] = ("Esplendida", 3),
        ["C_BoloBolero"] = ("Bolo Bolero", 4),
        ["C_Minion"] = ("Minion", 5),
        ["C_Mosquetero"] = ("Persona", 6),
    };

    /// <summary>
    /// Drops the nine characters of the prefix and splits on the separator Pantalla joins with;
    /// with no active objects the result is one empty string.
    /// </summary>
    public static string[] Activos(string pantalla)
    {
        return pantalla.Split('\n').First(linea => linea.StartsWith("Activos: ")).Substring(9).Split(", ");
    }

    [Fact]
    public void ElPrimerArranqueGuarda1000MonedasYLosSiguientesConservanElSaldo()
    {
        // With no keys saved, the first launch must store 1000; a saved 250 must survive the next
        // launch.
        PlayerPrefs.DeleteAll();
        new Reproductor();
        Assert.Equal(1000, PlayerPrefs.GetInt("Monedas"));

        PlayerPrefs.SetInt("Monedas", 250);
        new Reproductor();
        Assert.Equal(250, PlayerPrefs.GetInt("Monedas"));
    }

    [Fact]
    public void SobresMuestraElSaldoGuardadoEnElTextoDeMonedas()
    {
        PlayerPrefs.SetInt("Monedas", 250);
        Reproductor reproductor = new Reproductor();

        string pantalla = reproductor.Orden("Sobres");

        Assert.Equal("Sobres", reproductor.Escena);
        // Sobres holds no Monedas script, so this line can appear only if the Monedas object and
        // its Text were kept through KeptObjects when the scene changed.
        Assert.Contains("Texto TextMonedas: 250", pantalla);
    }

    [Fact]
    public void LosBotonesDeEscenaAbrenSuEscena()
    {
        Reproductor reproductor = new Reproductor();
        // Each pair is a button and the scene it must load; each scene reached holds the next
        // button.
        foreach ((string boton, string escena) in new[] { ("VerCartas", "MisCartas"), ("IrMenu", "Sobres"), ("IniciarVerCartas", "MisCartas"), ("SalirVerCartas", "Sobres"), ("SalirMenu", "SampleScene"), ("Jugar", "Jugar") })
        {
            reproductor.Orden(boton);
            Assert.Equal(escena, reproductor.Escena);
        }
        // The Jugar scene holds only the Jugar script, so no script has Sobres; the message comes
        // back and the scene stays.
        Assert.StartsWith("No hay ningún botón", reproductor.Orden("Sobres"));
        Assert.Equal("Jugar", reproductor.Escena);
    }

    /// <summary>
    /// Opens a pack many times, half of them with every card key already present, and checks what
    /// must hold for every roll; returns the cards that were shown.
    /// </summary>
    static HashSet<string> AbrirMuchas(string abrir, string salir, string sobre, int veces)
    {
        Reproductor reproductor = new Reproductor();
        reproductor.Orden("Sobres");
        HashSet<string> vistas = new HashSet<string>();
        for (int i = 0; i < veces; i++)
        {
            // Odd rounds preset every key to 99 and even rounds start with none; one Reproductor
            // serves all rounds.
            bool presentes = i % 2 == 1;
            PlayerPrefs.DeleteAll();
            if (presentes)
            {
                foreach (string clave in Cartas.Values.Select(carta => carta.clave))
                {
                    PlayerPrefs.SetInt(clave, 99);
                }
            }

            string[] activos = Activos(reproductor.Orden(abrir));
            string[] cartas = activos.Where(Cartas.ContainsKey).ToArray();
            // Exactly one card object must show, with the pack object and without Canvas.
            Assert.Single(cartas);
            Assert.DoesNotContain("Canvas", activos);
            Assert.Contains(sobre, activos);
            foreach (KeyValuePair<string, (string clave, int numero)> carta in Cartas)
            {
                bool mostrada = cartas.Contains(carta.Key);
                if (presentes)
                {
                    // With keys preset, every key must keep 99, except that Persona becomes 6 when
                    // C_Mosquetero was shown.
                    Assert.Equal(mostrada && carta.Key == "C_Mosquetero" ? 6 : 99, PlayerPrefs.GetInt(carta.Value.clave));
                }
                else
                {
                    // With no keys, only the shown card's key may exist, holding its number; the
                    // rest read the default 0.
                    Assert.Equal(mostrada, PlayerPrefs.HasKey(carta.Value.clave));
                    Assert.Equal(mostrada ? carta.Value.numero : 0, PlayerPrefs.GetInt(carta.Value.clave));
                }
            }
            vistas.UnionWith(cartas);

            // Leaving must bring Canvas back and hide the pack and every card.
            activos = Activos(reproductor.Orden(salir));
            Assert.Contains("Canvas", activos);
            Assert.DoesNotContain(sobre, activos);
            Assert.Empty(activos.Where(Cartas.ContainsKey));
        }
        return vistas;
    }

    [Fact]
    public void ElSobreEpicoMuestraUnaCartaYGuardaSuClave()
    {
        // Over 3000 openings the epic pack must show every card except C_Eplendida.
        HashSet<string> vistas = AbrirMuchas("AbrirSobreEpico", "SalirAbrirSobreEpico", "SobreEpico", 3000);
        Assert.Equal(Cartas.Keys.Where(carta => carta != "C_Eplendida").ToHashSet(), vistas);
    }

    [Fact]
    public void ElSobreLegendarioMuestraUnaCartaYGuardaSuClave()
    {
        HashSet<string> vistas = AbrirMuchas("AbrirSobreLegendario", "SalirAbrirSobreLegendario", "SobreLegendario", 3000);
        // The legendary pack must show exactly these three cards.
        Assert.Equal(new HashSet<string> { "C_BoloBolero", "C_Eplendida", "C_Resplandeciente" }, vistas);
    }

    [Fact]
    public void MisCartasMuestraLasCartasCuyaClaveGuardaSuNumero()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Dragon", 1);
        // GolemDeTierra holds 7, not its number 2, so no object is expected for it;
        // Resplandeciente has no key yet and stays hidden too, though GetInt would read 0.
        PlayerPrefs.SetInt("GolemDeTierra", 7);
        PlayerPrefs.SetInt("Minion", 5);
        PlayerPrefs.SetInt("Persona", 6);
        Reproductor reproductor = new Reproductor();
        reproductor.Orden("VerCartas");
        // VerCartas loads MisCartas at the end of its frame, so this extra frame runs the new
        // scripts' Start and Update; Monedas is excluded because it also starts with M.
        string[] activos = Activos(reproductor.Orden("1"));
        Assert.Equal(new HashSet<string> { "MDragon", "MMinion", "Mosquetero" }, activos.Where(a => a.StartsWith("M") && a != "Monedas").ToHashSet());

        // Saving 0, Resplandeciente's number, must make its card show once IrMenu and VerCartas
        // build the scene again.
        PlayerPrefs.SetInt("Resplandeciente", 0);
        reproductor.Orden("IrMenu");
        reproductor.Orden("VerCartas");
        Assert.Contains("MResplandeciente", Activos(reproductor.Orden("1")));
    }

    [Fact]
    public void EliminarPrefasBorraTodasLasClavesYElSiguienteArranqueGuarda1000()
    {
        PlayerPrefs.SetInt("Monedas", 250);
        PlayerPrefs.SetInt("Dragon", 1);
        Reproductor reproductor = new Reproductor();
        // EliminarPrefas must remove every key, and the next launch must save 1000 again.
        reproductor.Orden("EliminarPrefas");
        Assert.False(PlayerPrefs.HasKey("Monedas"));
        Assert.False(PlayerPrefs.HasKey("Dragon"));

        new Reproductor();
        Assert.Equal(1000, PlayerPrefs.GetInt("Monedas"));
    }
}

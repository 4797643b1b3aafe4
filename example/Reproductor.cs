// Plays the Unity player's part for this game and no more: it builds each scene from its scripts,
// runs frames and presses the buttons asked for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Reproductor
{
    /// <summary>
    /// The scripts that each scene holds, each on a GameObject named after it.
    /// </summary>
    static readonly Dictionary<string, Type[]> Escenas = new Dictionary<string, Type[]>
    {
        ["SampleScene"] = new[] { typeof(Monedas), typeof(Botones) },
        ["Sobres"] = new[] { typeof(Botones) },
        ["MisCartas"] = new[] { typeof(Botones), typeof(Scripter) },
        ["Jugar"] = new[] { typeof(Jugar) },
    };

    public string Escena { get; private set; }
    readonly List<GameObject> objetos = new List<GameObject>();
    readonly List<Component> componentes = new List<Component>();
    readonly HashSet<MonoBehaviour> iniciados = new HashSet<MonoBehaviour>();

    /// <summary>
    /// A launch: it starts at SampleScene and runs its first frame, as Unity does before a player
    /// can click.
    /// </summary>
    public Reproductor()
    {
        UnityEngine.Object.KeptObjects.Clear();
        SceneManager.RequestedScene = null;
        Cargar("SampleScene");
        Fotograma();
    }

    IEnumerable<MonoBehaviour> Scripts
    {
        get { return componentes.OfType<MonoBehaviour>().ToList(); }
    }

    /// <summary>
    /// Replaces the current scene; objects given to DontDestroyOnLoad stay, with what they carry.
    /// </summary>
    void Cargar(string escena)
    {
        Escena = escena;
        objetos.RemoveAll(objeto => !UnityEngine.Object.KeptObjects.Contains(objeto));
        componentes.RemoveAll(componente => !objetos.Contains(componente.gameObject));
        List<MonoBehaviour> nuevos = new List<MonoBehaviour>();
        foreach (Type tipo in Escenas[escena])
        {
            GameObject objeto = Crear(tipo.Name, true);
            MonoBehaviour script = (MonoBehaviour)Activator.CreateInstance(tipo);
            Poner(script, objeto);
            nuevos.Add(script);
            if (script is Monedas)
            {
                // The Monedas object carries the coin count, the Text that Botones writes.
                Poner(new Text { name = "TextMonedas" }, objeto);
            }
        }
        foreach (MonoBehaviour script in nuevos)
        {
            foreach (FieldInfo campo in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (campo.FieldType == typeof(GameObject))
                {
                    bool visible = (script is Botones && campo.Name == "Canvas") || (script is Jugar && campo.Name == "contar");
                    campo.SetValue(script, Crear(campo.Name, visible));
                }
                else if (campo.FieldType == typeof(Text) && script is Botones && campo.Name == "TextMonedas")
                {
                    campo.SetValue(script, componentes.OfType<Text>().Last(texto => texto.gameObject?.name == "Monedas"));
                }
                else if (campo.FieldType == typeof(Text) || campo.FieldType == typeof(Image))
                {
                    Component marcador = (Component)Activator.CreateInstance(campo.FieldType);
                    marcador.name = campo.Name;
                    componentes.Add(marcador);
                    campo.SetValue(script, marcador);
                }
            }
        }
    }

    GameObject Crear(string nombre, bool visible)
    {
        GameObject objeto = new GameObject(nombre);
        objeto.SetActive(visible);
        objetos.Add(objeto);
        return objeto;
    }

    void Poner(Component componente, GameObject objeto)
    {
        componente.name = componente.name ?? objeto.name;
        componente.gameObject = objeto;
        componentes.Add(componente);
    }

    static void Llamar(MonoBehaviour script, string metodo)
    {
        script.GetType().GetMethod(metodo, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(script, null);
    }

    /// <summary>
    /// One frame: Start once on each new script, then Update on every script; a scene asked for
    /// with LoadScene replaces the current one at the end of the frame.
    /// </summary>
    void Fotograma()
    {
        foreach (MonoBehaviour script in Scripts.Where(script => iniciados.Add(script)))
        {
            Llamar(script, "Start");
        }
        Time.deltaTime = 1f / Application.targetFrameRate;
        foreach (MonoBehaviour script in Scripts)
        {
            Llamar(script, "Update");
        }
        string pedida = SceneManager.RequestedScene;
        if (pedida != null)
        {
            SceneManager.RequestedScene = null;
            Cargar(pedida);
        }
    }

    /// <summary>
    /// Presses a button: calls the public method of that name on a script of the current scene,
    /// then runs one frame. Returns false when no script of the scene has it.
    /// </summary>
    bool Pulsar(string boton)
    {
        foreach (MonoBehaviour script in Scripts)
        {
            MethodInfo metodo = script.GetType().GetMethod(boton, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (metodo != null)
            {
                metodo.Invoke(script, null);
                Fotograma();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// One command: a number runs that many frames, any other word presses that button. Returns
    /// the screen after it.
    /// </summary>
    public string Orden(string orden)
    {
        if (int.TryParse(orden, out int fotogramas))
        {
            for (int i = 0; i < fotogramas; i++)
            {
                Fotograma();
            }
        }
        else if (!Pulsar(orden))
        {
            return "No hay ningún botón " + orden + " en la escena " + Escena;
        }
        return Pantalla();
    }

    /// <summary>
    /// The screen: the scene's name, the active objects, each Text's text and each Image's fill.
    /// </summary>
    public string Pantalla()
    {
        StringBuilder pantalla = new StringBuilder();
        pantalla.AppendLine("Escena: " + Escena);
        pantalla.AppendLine("Activos: " + string.Join(", ", objetos.Where(objeto => objeto.activeSelf).Select(objeto => objeto.name)));
        foreach (Text texto in componentes.OfType<Text>())
        {
            pantalla.AppendLine("Texto " + texto.name + ": " + texto.text);
        }
        foreach (Image imagen in componentes.OfType<Image>())
        {
            pantalla.AppendLine("Imagen " + imagen.name + ": " + imagen.fillAmount.ToString(CultureInfo.InvariantCulture));
        }
        return pantalla.ToString().TrimEnd();
    }
}

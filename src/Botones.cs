/*
 * Handles the menu and pack scenes of a card game: scene-switching buttons, the coin balance and
 * opening card packs. Opening a pack hides the main Canvas, shows the pack panel, rolls a random
 * float and activates one card object. It marks that card as owned by writing the card's fixed
 * integer code to a PlayerPrefs key, which the battle and collection scripts later compare
 * against. The matching Salir method restores the Canvas and hides all seven card objects, so each
 * open is meant to be followed by its close before the next roll.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Botones : MonoBehaviour
{
    /// <summary>
    /// Static, so one balance is shared by every instance and survives scene loads; Sobres replaces
    /// it with the stored PlayerPrefs value.
    /// </summary>
    public static int Monedas = 1000;
    public Text TextMonedas;
    public GameObject Camara, BotonSalirVerMisCartas;
    bool Sobre;
    public GameObject SobreEpico,SobreLegendario;
    public GameObject Canvas;
    public GameObject C_Resplandeciente, C_GolemDeTierra, C_Dragon, C_Eplendida, C_BoloBolero, C_Minion, C_Mosquetero;
    public GameObject Pedrolo;
    float contador = 1;
    int limiteFrames = 90;
    // Start is called before the first frame update
    void Start()
    {
        // limiteFrames asks Unity to aim for 90 frames per second.
        Application.targetFrameRate = limiteFrames;
        // Seeds 1000 coins only on the first run, so an existing balance is never reset here.
        if (!PlayerPrefs.HasKey("Monedas"))
        {
            PlayerPrefs.SetInt("Monedas", 1000);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void VerCartas()
    {
        SceneManager.LoadScene("MisCartas");
    }
    public void SalirVerCartas()
    {
        SceneManager.LoadScene("Sobres");
    }
    public void SalirMenu()
    {
        SceneManager.LoadScene("SampleScene");
    }

    
    public void AbrirSobreEpico()
    {
        Canvas.SetActive(false);
        SobreEpico.SetActive(true);

        // Float roll from 1 up to 76; each branch below owns a slice of that range, so every roll
        // reveals one card.
        float numero = Random.Range(1f, 76f);
        //Resplandeciente
        if (numero <= 5)
        {


            C_Resplandeciente.SetActive(true);
            // The key's value is the card's code. It is written only once, and other scenes show
            // the card when the stored value equals that code.
            if (!PlayerPrefs.HasKey("Resplandeciente"))
            {
                PlayerPrefs.SetInt("Resplandeciente", 0);
            }
            Debug.Log("Resplandeciente");
        }
        //GolemDeTierra
        else if (numero > 5 && numero < 30)
        {


            C_GolemDeTierra.SetActive(true);
            if (!PlayerPrefs.HasKey("GolemDeTierra"))
            {
                PlayerPrefs.SetInt("GolemDeTierra", 2);
            }
            Debug.Log("Golem");
        }
        //Dragon
        else if (numero > 29 && numero <= 56)
        {


            // Example: a roll of 40.2 fails the two earlier tests and lands here, showing the
            // Dragon.
            C_Dragon.SetActive(true);
            if (!PlayerPrefs.HasKey("Dragon"))
            {
                PlayerPrefs.SetInt("Dragon", 1);
            }
            Debug.Log("Dragon");
        }
        //BoloBolero
        else if (numero > 56 && numero < 57)
        {
            C_BoloBolero.SetActive(true);
            if (!PlayerPrefs.HasKey("Bolo Bolero"))
            {
                PlayerPrefs.SetInt("Bolo Bolero", 4);
            }
            Debug.Log("Bolo Bolero");
        }
        //Minion
        else if (numero < 66 && numero > 56)
        {


            C_Minion.SetActive(true);
            if (!PlayerPrefs.HasKey("Minion"))
            {
                PlayerPrefs.SetInt("Minion", 5);
            }

        }
        //Mosquetero
        else if (numero >= 66)
        {


            C_Mosquetero.SetActive(true);
            if (PlayerPrefs.HasKey("Persona") == false)
            {
            }
            // Unlike the other branches, the code 6 is written on every Mosquetero roll, under the
            // key Persona that the other scripts read for this card.
            PlayerPrefs.SetInt("Persona", 6);
        }
        Debug.Log("El numero es:" + numero);
    }
    public void AbrirSobreLegendario()
    {
        Canvas.SetActive(false);
        SobreLegendario.SetActive(true);

        // Roll from 1 to 1000 in three disjoint ranges that together cover it: up to 900 gives
        // Resplandeciente, up to 991 gives Esplendida, and above that gives Bolo Bolero. A roll of
        // 950.0, for instance, shows Esplendida.
        float numero = Random.Range(1f, 1000f);
        //Resplandeciente
        if (numero <= 900)
        {


            C_Resplandeciente.SetActive(true);
            if (!PlayerPrefs.HasKey("Resplandeciente"))
            {
                PlayerPrefs.SetInt("Resplandeciente", 0);
            }
            Debug.Log("Resplandeciente");
        }
        //Espledida
        if (numero > 900 && numero <= 991)
        {

             C_Eplendida.SetActive(true);
            if (!PlayerPrefs.HasKey("Esplendida"))
            {
                PlayerPrefs.SetInt("Esplendida", 3);
            }

        }
        //Bolo Bolero
        if (numero > 991)
        {

                C_BoloBolero.SetActive(true);
            if (!PlayerPrefs.HasKey("Bolo Bolero"))
            {
                PlayerPrefs.SetInt("Bolo Bolero", 4);
            }

            Debug.Log("Bolo Bolero");
            }



    }
    /// <summary>
    /// Hides every card object, not just the one rolled, so it works whichever card the last open
    /// showed.
    /// </summary>
    public void SalirAbrirSobreEpico()
    {
        Canvas.SetActive(true);
        SobreEpico.SetActive(false);

        C_Dragon.SetActive(false);
        C_Resplandeciente.SetActive(false);
        C_Eplendida.SetActive(false);
        C_GolemDeTierra.SetActive(false);
        C_Minion.SetActive(false);
        C_Mosquetero.SetActive(false);
        C_BoloBolero.SetActive(false);
    }
    public void SalirAbrirSobreLegendario()
    {
        Canvas.SetActive(true);
        SobreLegendario.SetActive(false);

        C_Dragon.SetActive(false);
        C_Resplandeciente.SetActive(false);
        C_Eplendida.SetActive(false);
        C_GolemDeTierra.SetActive(false);
        C_Minion.SetActive(false);
        C_Mosquetero.SetActive(false);
        C_BoloBolero.SetActive(false);
    }
    /// <summary>
    /// LoadScene finishes on the next frame, so the two following lines still update this scene's
    /// TextMonedas. GetInt gives 0 if Start never seeded the key.
    /// </summary>
    public void Sobres()
    {
        SceneManager.LoadScene("Sobres");
        Monedas = PlayerPrefs.GetInt("Monedas");
        TextMonedas.text = System.Convert.ToString(Monedas);
        
    }

    public void IniciarVerCartas()
    {
        SceneManager.LoadScene("MisCartas");
    }

    /// <summary>
    /// Deletes every stored key, including the coins and all owned card codes; Start of a later
    /// Botones seeds 1000 coins again.
    /// </summary>
    public void EliminarPrefas()
    {
        PlayerPrefs.DeleteAll();
        Debug.Log("Prefas eliminados");
    }

    public void Jugar()
    {
        SceneManager.LoadScene("Jugar");
    }
    
}

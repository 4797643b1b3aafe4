using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Collection scene: every frame it shows the cards whose saved key holds that card's unlock value.
/// </summary>
public class Scripter : MonoBehaviour
{
    public GameObject MDragon, MGolemDeTierra, MResplandeciente, MEsplendida, MBoloBolero, MMinion, Mosquetero;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // A missing key reads as -1 here, as 0 is this card's own value.
        if (PlayerPrefs.GetInt("Resplandeciente", -1) == 0)
        {
            MResplandeciente.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Dragon") == 1)
        {
            MDragon.SetActive(true);
        }
        if (PlayerPrefs.GetInt("GolemDeTierra") == 2)
        {
            MGolemDeTierra.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Esplendida") == 3)
        {
            MEsplendida.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Bolo Bolero") == 4)
        {
            MBoloBolero.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Minion") == 5)
        {
            MMinion.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Persona") == 6)
        {
            Mosquetero.SetActive(true);
        }
    }

    public void IrMenu()
    {
        SceneManager.LoadScene("Sobres");
    }
}

/*
 * Runs a two-against-two card battle against a bot. Boton1 or Boton2 opens the pick Canvas and
 * chooses the left or right slot; a card method then stores that card's code and writes life,
 * damage and multiplier into the slot's array at index code*3. Four seconds after the scene
 * starts, BotEnemigo fills the two enemy arrays the same way. Once the 20-second countdown passes
 * zero, IniciarPartida runs each frame, draining each side's life by its opposite card's damage
 * times multiplier per second. Update also redraws the four health bars and, from 10 seconds on,
 * shows the win or loss panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Jugar : MonoBehaviour
{

    //Jugador
    //Resplandeciente 0,1,2
    public GameObject JResplandeciente;
    //Dragon 3,4,5
    public GameObject JDragon;
    //Golem 6,7,8
    public GameObject JGolemDeTierra;
    //Esplendida 9,10,11
    public GameObject JEsplendida;
    //Bolo Bolero 12.13.14
    public GameObject JBoloBolero;
    //Minion 15,16,17
    public GameObject JMinion;
    //Mosquetero 18,19,20
    public GameObject JMosquetero;

    //Botones
    public GameObject IResplandeciente, IDragon, IGolemDeTierra, IEsplendida, IBoloBolero, IMinion, IMosquetero;
    public GameObject DResplandeciente, Dragon, DGolemDeTierra, DEsplendida, DBoloBolero, DMinion, DMosquetero;

    public GameObject EIResplandeciente, EIDragon, EIGolemDeTierra, EIEsplendida, EIBoloBolero, EIMinion, EIMosquetero;
    public GameObject EDResplandeciente, EDragon, EDGolemDeTierra, EDEsplendida, EDBoloBolero, EDMinion, EDMosquetero;

    /// <summary>
    /// Holds "1" or "2" to route the next card pick to the left or right slot; until Boton1 or
    /// Boton2 sets it, the card methods change nothing.
    /// </summary>
    string QueBoton;
    //Izquierda 1
    public GameObject Buton1;
    /// <summary>
    /// Static, so the chosen code outlives a scene reload while the stat arrays are rebuilt empty;
    /// it defaults to 0, the Resplandeciente code.
    /// </summary>
    static int CartaButon1;
    public Image VidaCarta1;

    //Derecha 2
    public GameObject Buton2;
    static int CartaButon2;
    public Image VidaCarta2;

    //Dragon
    public float DVida = 500;
    /// <summary>
    /// The *VidaMax fields are the health-bar denominators. Every card method starts life at
    /// exactly its max, so a fresh card shows a full bar.
    /// </summary>
    public float DVidaMax = 500;
    float DDaño = 20;

    //Golem
    float GVida = 600;
    float GVidaMax = 600;
    float GDaño = 40;

    //Resplandeciente
    float RVida = 800;
    float RVidaMax = 800;
    float RDaño = 100;
    //Esplendida
    float EVida = 300;
    float EVidaMax = 300;
    float EDaño = 200;
    //Bolo Bolero
    float BVida = 900;
    float BVidaMax = 900;
    float BDaño = 200;
    //Minion
    float MVida = 300;
    float MVidaMax = 300;
    float MDaño = 50;
    //Mosquetero
    float PVida = 250;
    float PVidaMax = 250;
    float PDaño = 60;

    //Enemigo Izquierda
    float[] EnemigoI = new float[21];
    //Enemigo Derecha
    float[] EnemigoD = new float[21];

    static int ECartaButon1;
    public Image EVidaCarta1;

    static int ECartaButon2;
    public Image EVidaCarta2;

    /// <summary>
    /// Player stats use the same layout as the enemy arrays above: 7 cards × 3 floats, with index
    /// code*3 holding life, +1 damage and +2 a damage multiplier. Only the block of the current
    /// code is read.
    /// </summary>
    float[] CartaI = new float[21];
    float[] CartaD = new float[21];
    /// <summary>
    /// Countdown in seconds shown on screen; the battle starts when it drops below zero, and it
    /// keeps falling afterwards.
    /// </summary>
    public float Contador = 20;

    public GameObject Canvas;

    /// <summary>
    /// Seconds since this component began updating; drives the bot pick at 4 s and the result
    /// checks from 10 s.
    /// </summary>
    float tiempo;

    bool InicioPartida;
    /// <summary>
    /// Guards BotEnemigo so the bot picks only once per scene.
    /// </summary>
    bool iniciarEnemigo;
    /// <summary>
    /// Read by BotEnemigo in place of the random roll, so this inspector value decides the right
    /// enemy's card; 0 to 6 map to a card.
    /// </summary>
    public int EnemigoDerecha;
    public int EnemigoIzquierda;

    public GameObject Ganar, Perder;
    public Text contador;
    public GameObject contar;

    /// <summary>
    /// Bot rolls from 0 to 7; truncating to int gives the enemy code, whose block starts at code*3.
    /// </summary>
    float random;
    float random2;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // From 10 s on, every frame checks for a win and a loss.
        if (tiempo >= 10)
        {
            // Loss needs both player slots at or below zero life; a slot never filled reads 0 and
            // counts as down.
            if (CartaI[CartaButon1 * 3] <= 0 && CartaD[CartaButon2 * 3] <= 0)
            {
                Perder.SetActive(true);
            }
            // The casts truncate exactly as BotEnemigo's branches do, so these read the lives the
            // bot wrote; an unfilled enemy block likewise counts as down.
            if (EnemigoI[(int)random * 3] <= 0 && EnemigoD[(int)random2 * 3] <= 0)
            {
                Ganar.SetActive(true);
            }
        }

        // Scaling by deltaTime makes both clocks run in seconds whatever the frame rate.
        tiempo += 1 * Time.deltaTime;
        Contador -= 1 * Time.deltaTime;

        contador.text = System.Convert.ToString(Contador);

        // Contador is never reset, so from here IniciarPartida runs on every frame and damage is
        // continuous.
        if (Contador < 0)
        {
            contar.SetActive(false);
            InicioPartida = true;
            IniciarPartida();
        }
        // After four seconds the bot picks its two cards, once.
        if (tiempo > 4 && !iniciarEnemigo)
        {
            // Set first so later frames skip this block. At 4 s the enemies have stats well before
            // the countdown ends at 20 s.
            iniciarEnemigo = true;
            BotEnemigo();

        }
        

        if (InicioPartida == true)
        {
            // Player bars use fillAmount = current life / that card's max; a left Dragon at 350
            // life shows 350 / 500 = 0.7. Player codes follow the card methods: 0 Resplandeciente,
            // 1 Dragon, 2 Golem, 3 Esplendida, 4 Bolo Bolero, 5 Minion, 6 Mosquetero.
            switch (CartaButon1)
            {
                case 0:                    
                    VidaCarta1.fillAmount = CartaI[0] / RVidaMax;
                    break;

                case 1:
                    VidaCarta1.fillAmount = CartaI[3] / DVidaMax;
                    break;

                case 2:
                    VidaCarta1.fillAmount = CartaI[6] / GVidaMax;
                    break;

                case 3:
                    VidaCarta1.fillAmount = CartaI[9] / EVidaMax;
                    break;

                case 4:
                    VidaCarta1.fillAmount = CartaI[12] / BVidaMax;
                    break;

                case 5:
                    VidaCarta1.fillAmount = CartaI[15] / MVidaMax;
                    break;

                case 6:
                    VidaCarta1.fillAmount = CartaI[18] / PVidaMax;
                    break;
                default:

                    break;
            }
            switch (CartaButon2)
            {
                case 0:
                    VidaCarta2.fillAmount = CartaD[0] / RVidaMax;
                    break;

                case 1:
                    VidaCarta2.fillAmount = CartaD[3] / DVidaMax;
                    break;

                case 2:
                    VidaCarta2.fillAmount = CartaD[6] / GVidaMax;
                    break;

                case 3:
                    VidaCarta2.fillAmount = CartaD[9] / EVidaMax;
                    break;

                case 4:
                    VidaCarta2.fillAmount = CartaD[12] / BVidaMax;
                    break;

                case 5:
                    VidaCarta2.fillAmount = CartaD[15] / MVidaMax;
                    break;

                case 6:
                    VidaCarta2.fillAmount = CartaD[18] / PVidaMax;
                    break;
                default:

                    break;
            }
        
            
            // Enemy codes follow BotEnemigo's order instead, with Esplendida at 2 and Golem at 6,
            // so the max used for each case differs from the player switch. random2 already holds
            // a whole number from EnemigoDerecha, so the float matches the integer cases exactly.
            switch (random2)
            {
                case 0:
                    EVidaCarta2.fillAmount = EnemigoD[0] / RVidaMax;
                    break;
                case 1:
                    EVidaCarta2.fillAmount = EnemigoD[3] / DVidaMax;
                    break;
                case 2:
                    EVidaCarta2.fillAmount = EnemigoD[6] / EVidaMax;
                    break;
                case 3:
                    EVidaCarta2.fillAmount = EnemigoD[9] / BVidaMax;
                    break;
                case 4:
                    EVidaCarta2.fillAmount = EnemigoD[12] / MVidaMax;
                    break;
                case 5:
                    EVidaCarta2.fillAmount = EnemigoD[15] / PVidaMax;
                    break;
                case 6:
                    EVidaCarta2.fillAmount = EnemigoD[18] / GVidaMax;
                    break;
                case 7:
                    EVidaCarta1.fillAmount = EnemigoI[6] / PVidaMax;
                    break;
                default:

                    break;
            }
            // random keeps its fraction, so it is truncated here to reach the integer cases.
            switch ((int)random)
            {
                case 0:
                    EVidaCarta1.fillAmount = EnemigoI[0] / RVidaMax;
                    break;

                case 1:
                    EVidaCarta1.fillAmount = EnemigoI[3] / DVidaMax;
                    break;

                case 2:
                    EVidaCarta1.fillAmount = EnemigoI[6] / EVidaMax;
                    break;

                case 3:
                    EVidaCarta1.fillAmount = EnemigoI[9] / BVidaMax;
                    break;

                case 4:
                    EVidaCarta1.fillAmount = EnemigoI[12] / MVidaMax;
                    break;

                case 5:
                    EVidaCarta1.fillAmount = EnemigoI[15] / PVidaMax;
                    break;

                case 6:
                    EVidaCarta1.fillAmount = EnemigoI[18] / GVidaMax;
                    break;
                case 7:
                    EVidaCarta1.fillAmount = EnemigoI[6] / PVidaMax;
                    break;
                default:

                    break;
            }
        }

        // Each card button is shown only while its PlayerPrefs key holds the code Botones stored
        // for it; nothing here hides one again.
        if (PlayerPrefs.GetInt("Resplandeciente", -1) == 0)
        {
            JResplandeciente.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Dragon") == 1)
        {
            JDragon.SetActive(true);
        }
        if (PlayerPrefs.GetInt("GolemDeTierra") == 2)
        {
            JGolemDeTierra.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Esplendida") == 3)
        {
            JEsplendida.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Bolo Bolero") == 4)
        {
            JBoloBolero.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Minion") == 5)
        {
            JMinion.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Persona") == 6)
        {
            JMosquetero.SetActive(true);
        }

    }
    /// <summary>
    /// Fills the chosen slot with Resplandeciente: life 800, damage 60, multiplier 2, so it drains
    /// its opponent by 120 life per second. The card methods below differ only in code and numbers.
    /// </summary>
    public void Resplandeciente()
    {
        if (QueBoton == "1")
        {
            IResplandeciente.SetActive(true);

            CartaButon1 = 0;
            CartaI[0] = 800;
            CartaI[1] = 60;
            CartaI[2] = 2;


        }
        if (QueBoton == "2")
        {
            DResplandeciente.SetActive(true);

            CartaButon2 = 0;
            CartaD[0] = 800;
            CartaD[1] = 60;
            CartaD[2] = 2;
        }
    }

    public void Dragonn()
    {
        if (QueBoton == "1")
        {
            IDragon.SetActive(true);

            CartaButon1 = 1;
            CartaI[3] = 500;
            CartaI[4] = 20;
            CartaI[5] = 2;
        }
        if (QueBoton == "2")
        {

            Dragon.SetActive(true);

            CartaButon2 = 1;
            CartaD[3] = 500;
            CartaD[4] = 20;
            CartaD[5] = 2;

        }
    }

    public void Golem()
    {
        if (QueBoton == "1")
        {
            IGolemDeTierra.SetActive(true);

            CartaButon1 = 2;
            CartaI[6] = 600;
            CartaI[7] = 60;
            // Golem's multiplier of 3 gives 60 × 3 = 180 damage per second.
            CartaI[8] = 3;
        }
        if (QueBoton == "2")
        {
            DGolemDeTierra.SetActive(true);

            CartaButon2 = 2;
            CartaD[6] = 600;
            CartaD[7] = 60;
            CartaD[8] = 3;
        }
    }

    public void Esplendida()
    {
        if (QueBoton == "1")
        {
            IEsplendida.SetActive(true);
            CartaButon1 = 3;
            CartaI[9] = 300;
            CartaI[10] = 50;
            CartaI[11] = 2;
        }
        if (QueBoton == "2")
        {
            DEsplendida.SetActive(true);

            CartaButon2 = 3;
            CartaD[9] = 300;
            CartaD[10] = 50;
            CartaD[11] = 2;
        }
    }
    public void BoloBolero()
    {
        if (QueBoton == "1")
        {
            IBoloBolero.SetActive(true);
            CartaButon1 = 4;
            CartaI[12] = 900;
            CartaI[13] = 200;
            // With multiplier 1, Bolo Bolero deals its 200 damage once per second.
            CartaI[14] = 1;
        }
        if (QueBoton == "2")
        {
            DBoloBolero.SetActive(true);

            CartaButon2 = 4;
            CartaD[12] = 900;
            CartaD[13] = 200;
            CartaD[14] = 1;
        }
    }

    public void Minion()
    {
        if (QueBoton == "1")
        {
            IMinion.SetActive(true);
            CartaButon1 = 5;
            CartaI[15] = 300;
            CartaI[16] = 50;
            CartaI[17] = 2;
        }
        if (QueBoton == "2")
        {
            DMinion.SetActive(true);

            CartaButon2 = 5;
            CartaD[15] = 300;
            CartaD[16] = 50;
            CartaD[17] = 2;

        }
    }

    /// <summary>
    /// Persona picks the Mosquetero, matching the Persona key Botones writes for that card.
    /// </summary>
    public void Persona()
    {
        if (QueBoton == "1")
        {

            IMosquetero.SetActive(true);

            CartaButon1 = 6;
            CartaI[18] = 250;
            CartaI[19] = 60;
            CartaI[20] = 2;
        }
        if (QueBoton == "2")
        {
            DMosquetero.SetActive(true);

            CartaButon2 = 6;
            CartaD[18] = 250;
            CartaD[19] = 60;
            CartaD[20] = 2;
        }
    }

    /// <summary>
    /// Targets the left slot and opens the pick Canvas; picking a card does not close it, only
    /// CerrarCanvas does.
    /// </summary>
    public void Boton1()
    {

        QueBoton = "1";
        Canvas.SetActive(true);
        Debug.Log("Boton 1");
    }

  
    public void Boton2()
    {

        QueBoton = "2";
        Canvas.SetActive(true);
        Debug.Log("Boton 2");
    }
    public void CerrarCanvas()
    {
        Canvas.SetActive(false);
    }

    public void BotEnemigo()
    {

        // Example: random = 2.7 falls in the Esplendida range and fills EnemigoI[6..8]; Update and
        // IniciarPartida later read index (int)2.7 * 3 = 6.
        random = Random.Range(0f, 7f);
        //Resplandeciente
        if (random >= 0 && random < 1)
        {
            EIResplandeciente.SetActive(true);
            EnemigoI[0] = 800;
            EnemigoI[1] = 100;
            EnemigoI[2] = 2;
        }

        //Dragon
        else if (random >= 1 && random < 2)
        {
            EIDragon.SetActive(true);
            EnemigoI[3] = 500;
            EnemigoI[4] = 20;
            EnemigoI[5] = 2;
            
        }

        //Esplendida
        else if (random >= 2 && random < 3)
        {
            EIEsplendida.SetActive(true);
            EnemigoI[6] = 300;
            EnemigoI[7] = 200;
            EnemigoI[8] = 3;
        }

        //Bolo Bolero
        else if (random >= 3 && random < 4)
        {
            EIBoloBolero.SetActive(true);
            EnemigoI[9] = 900;
            EnemigoI[10] = 200;
            EnemigoI[11] = 1;
        }

        //Minion
        else if (random >= 4 && random < 5)
        {
            EIMinion.SetActive(true);
            EnemigoI[12] = 300;
            EnemigoI[13] = 50;
            EnemigoI[14] = 2;
        }

        //Mosquetero
        else if (random >= 5 && random < 6)
        {
            EIMosquetero.SetActive(true);
            EnemigoI[15] = 250;
            EnemigoI[16] = 60;
            EnemigoI[17] = 2;
        }
        //Golem
        else if (random >= 6 && random < 7)
        {
            EIGolemDeTierra.SetActive(true);
            EnemigoI[18] = 600;
            EnemigoI[19] = 60;
            // The enemy Golem gets multiplier 4, or 240 damage per second, one more than the
            // player's Golem.
            EnemigoI[20] = 4;
    


        }
        random2 = Random.Range(0f, 7f);
        // The roll above is replaced by EnemigoDerecha, so the right enemy is fixed by that value;
        // a value outside 0 to 6 fills no block, and the right side keeps zero life.
        random2 = EnemigoDerecha;
        //Resplandeciente
        if (random2 >= 0 && random2 < 1)
        {
            EDResplandeciente.SetActive(true);
            EnemigoD[0] = 800;
            EnemigoD[1] = 100;
            EnemigoD[2] = 2;
        }

        //Dragon
        else if (random2 >= 1 && random2 < 2)
        {
            EDragon.SetActive(true);
            EnemigoD[3] = 500;
            EnemigoD[4] = 20;
            EnemigoD[5] = 2;

        }

        //Esplendida
        else if (random2 >= 2 && random2 < 3)
        {
            EDEsplendida.SetActive(true);
            EnemigoD[6] = 300;
            EnemigoD[7] = 200;
            EnemigoD[8] = 3;
        }

        //Bolo Bolero
        else if (random2 >= 3 && random2 < 4)
        {
            EDBoloBolero.SetActive(true);
            EnemigoD[9] = 900;
            EnemigoD[10] = 200;
            EnemigoD[11] = 1;
        }

        //Minion
        else if (random2 >= 4 && random2 < 5)
        {
            EDMinion.SetActive(true);
            EnemigoD[12] = 300;
            EnemigoD[13] = 50;
            EnemigoD[14] = 2;
        }

        //Mosquetero
        else if (random2 >= 5 && random2 < 6)
        {
            EDMosquetero.SetActive(true);
            EnemigoD[15] = 250;
            EnemigoD[16] = 60;
            EnemigoD[17] = 2;
        }
        //Golem
        else if (random2 >= 6 && random2 < 7)
        {
            EDGolemDeTierra.SetActive(true);
            EnemigoD[18] = 600;
            EnemigoD[19] = 60;
            EnemigoD[20] = 4;



        }
    }
    /// <summary>
    /// Each slot fights only the slot on the same side. Life drops by the opponent's damage ×
    /// multiplier × deltaTime and is not clamped, so it can go negative. Each update reads only the
    /// other side's damage and multiplier, so the order of the four updates does not matter.
    /// Example: a left Resplandeciente (60 × 2) against a bot Dragon (20 × 2) loses 40 life per
    /// second and deals 120, so a 500-life Dragon falls after about 4.2 s.
    /// </summary>
    public void IniciarPartida()
    {

        Debug.Log("Vidas");
        
        CartaI[CartaButon1 * 3] -= EnemigoI[(int)random * 3 + 1] * EnemigoI[(int)random * 3 + 2] * Time.deltaTime;
        CartaD[CartaButon2 * 3] -= EnemigoD[(int)random2 * 3 + 1] * EnemigoD[(int)random2 * 3 + 2] * Time.deltaTime;
        EnemigoI[(int)random * 3] -= CartaI[CartaButon1 * 3 + 1] * CartaI[CartaButon1 * 3 + 2] * Time.deltaTime;
        EnemigoD[(int)random2 * 3] -= CartaD[CartaButon2 * 3 + 1] * CartaD[CartaButon2 * 3 + 2] * Time.deltaTime;
    }

    /// <summary>
    /// Hides both result panels and returns to the menu scene; the static slot codes keep their
    /// values for the next battle.
    /// </summary>
    public void Salir()
    {
        Ganar.SetActive(false);
        Perder.SetActive(false);
        SceneManager.LoadScene("SampleScene");
    }

}

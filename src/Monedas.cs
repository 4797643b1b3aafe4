using UnityEngine;

public class Monedas : MonoBehaviour
{


    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object alive when another scene loads.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }

   
}

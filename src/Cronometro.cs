/*
 * Counts timeLeft down by each frame's duration and writes the rounded number of seconds into the
 * contador text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cronometro : MonoBehaviour
{

    public Text contador;
    public float timeLeft = 30.0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        {
            timeLeft -= Time.deltaTime;
            contador.text = Mathf.Round(timeLeft).ToString();
            // Because of rounding, this already logs with 0.4 seconds left, since 0.4 rounds to 0.
            // The timer keeps going negative and logs on every later frame.
            if (Mathf.Round(timeLeft) < 0.1f)
            {
                Debug.Log("Cronometro: Acabou o tempo!");
            }
            
        }
    }
}

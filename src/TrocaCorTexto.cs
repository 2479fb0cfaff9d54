/*
 * Makes a Text flash by swapping its color between red and its starting color every frame for
 * three seconds, then leaves it at the starting color.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrocaCorTexto : MonoBehaviour
{
    public float timeLeft;

    public Text marcador;

    public Color cor_original;
    public Color cor_blink;
    public Color cor_atual;

    // Start is called before the first frame update
    void Start()
    {
        cor_original = marcador.color;
        cor_blink = Color.red;
        timeLeft = 3;
    }

    // Update is called once per frame
    void Update()
    {
        cor_atual = marcador.color;
        timeLeft -= Time.deltaTime;
        blinkTexto();
    }


    public void blinkTexto()
    {
        // Alternates color on each call while time remains. After timeLeft runs out, a blink color
        // reverts once, and the original color then stays.
        if (timeLeft > 0 && cor_atual == cor_original)
        {
            cor_atual = cor_blink;
            
        }
        else if (cor_atual != cor_original)
        {
            cor_atual = cor_original;
        }
        marcador.color = cor_atual;
    }

}

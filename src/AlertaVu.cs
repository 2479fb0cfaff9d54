/*
 * Drives a warning backdrop for the parent Slider. About once a second it reads the slider value.
 * While the value sits at or beyond plus or minus 60, it alternates the Image between two sprites
 * loaded from Resources and plays the AudioSource. Back inside the range, it shows the first
 * sprite and stops the sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AlertaVu : MonoBehaviour
{
    public Sprite cor1, cor2;
    public string string1, string2;
    public GameObject fundo;
    public float timeLeft;
    public float valor;
    public Slider slider;
    private float max_time = 1;

    private float limite_max = 60;
    private float limite_min = -60;


    void Start()
    {
        timeLeft = max_time;
        fundo = this.gameObject;
        string1 = "cor1";   //transparente
        string2 = "cor20";      //vermelho
        cor1 = Resources.Load<Sprite>(string1);
        cor2 = Resources.Load<Sprite>(string2);
        fundo.GetComponent<Image>().overrideSprite = cor1;

        slider = this.gameObject.GetComponentInParent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;
        // Only TrocaCor restarts the countdown, so while the value stays inside the range the
        // timer remains negative and the check runs every frame.
        if (timeLeft < 0){

            VerificaLimites();
        
        }

    }

    public void TrocaCor ()
    {
        // A sprite that is neither cor1 nor cor2 is left as it is, and the timer is not reset.
        if (fundo.GetComponent<Image>().overrideSprite == cor2)
        {
            fundo.GetComponent<Image>().overrideSprite = cor1;
            timeLeft = max_time;
        }
        else if(fundo.GetComponent<Image>().overrideSprite == cor1)
        {
            fundo.GetComponent<Image>().overrideSprite = cor2;
            timeLeft = max_time;
        }
       
    }

    public void VerificaLimites ()
    {
        valor = slider.value;
        if (valor <= limite_min || valor >= limite_max){
             TrocaCor();
            fundo.GetComponent<AudioSource>().Play();

        }
        else
        {
            fundo.GetComponent<Image>().overrideSprite = cor1;
            fundo.GetComponent<AudioSource>().Stop();
        }
       
    }
}

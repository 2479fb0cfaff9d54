using UnityEngine;
using UnityEngine.UI;

public class MusicaSom : MonoBehaviour
{
    public Button botao_som;
    public AudioSource musica;
    public Sprite ligado;
    public Sprite desligado;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void mute_musica()
    {
        if (musica.mute == false)
        {
            musica.mute = true;
            botao_som.image.sprite = desligado;
        }
        else
        {
            musica.mute = false;
            botao_som.image.sprite = ligado;
        }
    }
}

/*
 * Keeps a UI slider and a counter text in step with the GerenciadorMG2 found at Start. The slider
 * range is set to 0 to 10, and each frame the text shows how many questions infoPergunta holds.
 */
using UnityEngine;
using UnityEngine.UI;

//Script de pegar a qtd de perguntas que eu tenho na fase que serão jogadas,
// assim avisa o slider o valor máximo que a barrinha+o canvas tem que mostrar.

public class ControleSlider : MonoBehaviour {

	public Slider sliderContador;
        public GerenciadorMG2 gerenciador;
	
	public float valor;

    public Text TextoQtd;

	// Use this for initialization
	void Start () {

		gerenciador = FindObjectOfType<GerenciadorMG2> ();
		// Valor mínimo da barrinha é 0
		valor = 0;
		sliderContador.minValue = 0; 
		// Valor máximo da barrinha
        sliderContador.maxValue = 10;
  }
	
	// Update is called once per frame
	void Update () {
        //pego o valor que acabei de atribuir no inicio
        	sliderContador.value = valor;

            // Throws every frame if no GerenciadorMG2 was found in Start or if infoPergunta is
            // null.
            TextoQtd.text = gerenciador.infoPergunta.Count.ToString();
    }

	// Método para atualizar o valor máximo manualmente, meio no braço
	void SetMaxValue(float max_valor)
	{
		sliderContador.maxValue = max_valor;
	} 
}

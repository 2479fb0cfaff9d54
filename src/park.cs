/*
 * Returns to the menu scene as soon as the space key is held. Update polls the key every frame,
 * and CarregaCena destroys this object before loading the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class park: MonoBehaviour
{
	public GameObject tela;
	public bool isSpaceKey;


	// Use this for initialization
	void Start () 
	{
		isSpaceKey = false;
	}

	public void Update()
	{
		PegaEspaco ();
	}

	public GameObject CarregaTela (GameObject nome)
	{
		Destroy (this.gameObject);
		tela = Instantiate(nome);
		return tela;
	}

	public void CarregaCena(string cena)
	{
		Destroy (this.gameObject);
		SceneManager.LoadScene (cena);
	}

	public void PegaEspaco()
	{
		if(Input.GetKey(KeyCode.Space))
		{
			isSpaceKey = true;
			Debug.Log ("Park.PegaEspaco: apertou espaco");
			CarregaCena ( "menu" );
		}
	}

}

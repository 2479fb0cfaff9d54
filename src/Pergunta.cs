/*
 * Keeps a Text showing the fixed processing-level question, rewriting it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pergunta: MonoBehaviour
{

	public Text text;
	// Use this for initialization
	void Start() {

	}
	
	// Update is called once per frame
	void Update() {

		text.text = "Em que nível de processamento se encontra este alimento?";
	}
}

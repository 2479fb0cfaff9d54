/*
 * Declares a component whose Start and Update have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class AtualizaSlider: MonoBehaviour {

	// Use this for initialization
	void Start() {
	}
	
	// Update is called once per frame
	void Update() {
	}
}

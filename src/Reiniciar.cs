/*
 * Wires the reiniciar button in Start, so each click loads the minigame2 scene afresh.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Reiniciar: MonoBehaviour
{

	public Button reiniciar;

	// Use this for initialization
	void Start() 
	{
		Button btn = reiniciar.GetComponent<Button>();
		btn.onClick.AddListener(TaskonClick);
	}
	
	// Update is called once per frame
	void Update() 
	{

	}

	void TaskonClick()
	{
		SceneManager.LoadScene ("minigame2");
	}
}

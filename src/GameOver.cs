/*
 * Draws the game-over texture across the whole screen on each GUI pass, with a Reiniciar button
 * that loads the controle scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour 
{
	public Texture2D level1_gameover;
	
	void OnGUI() 
	{
		GUI.Box(new Rect(0,0, Screen.width, Screen.height), level1_gameover);
		if(GUI.Button(new Rect(Screen.width/2-44+20, Screen.height/2+80, 80, 20), "Reiniciar"))
		{
            SceneManager.LoadScene("controle");
		}
	}
}

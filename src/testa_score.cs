/*
 * Exercises Score at Start: it adds 3, removes 10 (clamped at zero), then writes the result back
 * through SetPonto.
 */
using UnityEngine;

public class testa_score: MonoBehaviour
{ 

	public int valor;
	public Score score;
	
	
	// Use this for initialization
	void Start() 
	{
		valor = score.GetPonto ();
		score.SomaPonto (3);
		valor = score.GetPonto ();
		score.TiraPonto (10);
		valor = score.GetPonto ();
		score.SetPonto (valor);
	}
	
	// Update is called once per frame
	void Update() 
	{
		
	}
}

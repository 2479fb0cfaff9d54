/*
 * Logs every 2D collision this object receives, and destroys this object, not the other one, when
 * what it hit is tagged Player.
 */
using UnityEngine;

public class EliminaObjeto : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D colisor)
    {
        
        Debug.Log("EliminaObjeto.OnCollisionEnter2D: Colidiu!");

        if (colisor.gameObject.tag == "Player")
        {
           Destroy(gameObject);
        }
    }
}

/*
 * Exposes a public isCollision flag that OnCollisionEnter2D sets to true; nothing in this class
 * ever clears it.
 */
using UnityEngine;

public class Colisao1 : MonoBehaviour
{
    public bool isCollision;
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
        isCollision = true;
    }
}

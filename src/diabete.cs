/*
 * Keeps this sprite facing the p1 player: each frame it compares its own x with the player's and
 * sets flipX when the player is further right.
 */
using UnityEngine;

public class diabete : MonoBehaviour
{

    public Player1 p1;
    public SpriteRenderer mySR;

    // Start is called before the first frame update
    void Start()
    {
        mySR = gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        float xPlayer = p1.transform.position.x;
        float xDiabete = gameObject.transform.position.x;
        float r = xDiabete - xPlayer;
        if(r < 0)
        {
            mySR.flipX = true;
        }
        else
        {
            mySR.flipX = false;
        }
    }
}

/*
 * A MonoBehaviour whose Start and Update hooks are both empty, so it adds no behaviour.
 */
using UnityEngine;

public class GameOverAudio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

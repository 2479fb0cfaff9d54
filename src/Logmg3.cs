using UnityEngine;

public class Logmg3 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    void Update()
    {
    }
}

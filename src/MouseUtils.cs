using UnityEngine;

public class MouseUtils : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
   private void OnMouseOver()
    {
        Debug.Log(" Mouse está sobre item um");
    }
}

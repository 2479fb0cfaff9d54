using UnityEngine;

public class CameraFollow_tutorial : MonoBehaviour
{
    public Transform player;
    private Vector2 velocidade;
    public float elevacao;
    public float smooth = .5f;
   
    // Start is called before the first frame update
    void Start()
    {
        velocidade = new Vector2(.5f, .5f);
      
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 aux = Vector2.zero;
        aux.x = Mathf.SmoothDamp(transform.position.x, player.position.x, ref velocidade.x, smooth);
        Vector3 newPosition = new Vector3(aux.x, aux.y - 1.3f, transform.position.z);
        transform.position = Vector3.Slerp(transform.position, newPosition, Time .time);


       
    }
}

/*
 * Follows the player horizontally with SmoothDamp while keeping the camera's y and z at zero, and
 * toggles mute on the camera's AudioSource when F2 is pressed.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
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
        Vector2 posicao = Vector2.zero;
        posicao.x = Mathf.SmoothDamp(transform.position.x, player.position.x, ref velocidade.x, smooth);
        Vector3 positionNow = new Vector3(posicao.x, posicao.y , 0);
        // Slerp clamps its factor to one, so once Time.time passes one second the camera lands
        // directly on the smoothed position every frame.
        transform.position = Vector3.Slerp(transform.position, positionNow, Time.time);

       if (Input.GetKeyDown(KeyCode.F2))
       {
            
           if(this.gameObject.GetComponent<AudioSource>().mute == true)
            {
                this.gameObject.GetComponent<AudioSource>().mute = false;
                
            }
            else
            {
                this.gameObject.GetComponent<AudioSource>().mute = true;
                
            }
           

       }

    }
}

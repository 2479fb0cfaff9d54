/*
 * Shows a level-objective panel that hides the player and the objects tagged Bruxa and Mago until
 * the player dismisses it. Dismissing it with the button or Space destroys the panel and
 * reactivates those objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ObjetivoDaFase : MonoBehaviour
{
    
    public Button b;
    public GameObject player, bruxa, mago;

    public Text text;

    private string aux_string;
    private Scene cena_atual;
    // Start is called before the first frame update
    void Start()
    {
        // The button and the Space key both route to clickDestroy.
        b.onClick.AddListener(clickDestroy);
    }
    void Awake()
    {
        // Runs in Awake so the tagged objects are found while still active, because
        // FindGameObjectWithTag does not return inactive objects.
        cena_atual = SceneManager.GetActiveScene();
        player = GameObject.FindGameObjectWithTag("Player");
        bruxa = GameObject.FindGameObjectWithTag("Bruxa");
        mago = GameObject.FindGameObjectWithTag("Mago");
        player.SetActive(false);
        mago.SetActive(false);
        bruxa.SetActive(false);

    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            clickDestroy();
        }
    }

    void clickDestroy()
    {
        Debug.Log("CLICKO");
        // Destroy takes effect at the end of the frame, so the reactivation lines after it still
        // run.
        Destroy(this.gameObject);
        player.SetActive(true);
        mago.SetActive(true);
        bruxa.SetActive(true);
    }

    void SetText(string nome_plat)
    {
        if (nome_plat.Equals("plat1"))
        {

            string texto_vitoria = "           Condição de vitória:\n\n" +
                "1)Colete 15 IN\n" +
                "2)Colete 5 PRO\n" +
                "3)Mantenha Status no verde" +
                "Apos concluir 1, 2 e 3 corra até a porta e pegue o item!\n" +
                "Lembre - se de evitar os alimentos ultra e tome cuidado com o tempo!";



        }
        if (nome_plat.Equals("plat2"))
        {
           

        }
        if (nome_plat.Equals("plat3"))
        {
           
        }
        if (nome_plat.Equals("plat4"))
        {
          
        
        }

    }
}

/*
 * Represents a collectible food. Start finds its name through AlimentoInfo using the one-based
 * item number minus one, and loads the sprite whose Resources name is that number. Each frame the
 * name label shows only while the player is within raio and a Control key is held. In the main
 * game, where a Player1 is found, the object destroys itself after 15 seconds; in the tutorial it
 * stays. GetValorAlimento maps a food's np category onto pontoAlimento.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Alimento : MonoBehaviour
{
    public Text descricao;
    public int item, index, ponto_coleta;
    public Sprite sprite_alimento;
    public GameObject alimento;
    public string string_alimento;
    public int[] pontoAlimento = { 10, 3, -30 };

    public float timeLeft;
    public bool isRaio;
    public float raio;
    public Vector2 pontoPosicao;

    private Gerenciador gerenciador;
    private Player1 player1;
    private PlayerPlatTutorial playerTutorial;
    private Score score;

    public AudioSource audioIn;
    public AudioSource audioPro;
    public AudioSource audioUltra;

    public SpriteRenderer moldura;
    public Color[] corContorno = { Color.green, Color.yellow, Color.red };

    public bool teste;
    void Start()
    {
        timeLeft = 15f;
        isRaio = false;
        raio = 2f;
        // Falls back to the tutorial player only when no Player1 exists; PlayerPerto needs one of
        // the two to be set.
        player1 = FindObjectOfType<Player1>();
        if (player1 == null)
        {
            playerTutorial = FindObjectOfType<PlayerPlatTutorial>();
        }
        int aux_item = item - 1;
        descricao.text = AlimentoInfo.valueOf(aux_item).nome;
        string_alimento = item.ToString();

        sprite_alimento = Resources.Load<Sprite>(string_alimento);
        alimento.GetComponent<SpriteRenderer>().sprite = sprite_alimento;

    }

    // Update is called once per frame
    void Update()
    {

        int aux_item = item - 1;
        if (PlayerPerto(raio) && (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)))
        {
            descricao.text = AlimentoInfo.valueOf(aux_item).nome;

        }
        else
        {
            descricao.text = string.Empty;
        }

        timeLeft -= Time.deltaTime;
        if (timeLeft < 0 && player1 != null)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Measures the 2D distance to whichever player Start found. The boundary counts as near, so
    /// with raio 2 a distance of exactly 2 returns true.
    /// </summary>
    public bool PlayerPerto(float raio)
    {
        float distance;
        bool retorno = false;
        if (player1 == null)
        {
            distance = Vector2.Distance(playerTutorial.transform.position, this.gameObject.transform.position);
         
        }
        else
        {
            distance = Vector2.Distance(player1.transform.position, this.gameObject.transform.position);

        }
        if (distance <= raio)
        {
            retorno = true;
        }
        return retorno;
    }
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        pontoPosicao = Vector2.zero;

        pontoPosicao.x += this.gameObject.transform.position.x;
        pontoPosicao.y += this.gameObject.transform.position.y;
        Gizmos.DrawWireSphere(pontoPosicao, raio);
    }
    /// <summary>
    /// Uses the argument directly as the AlimentoInfo index, without the minus one that Start
    /// applies to the item field. The np value selects the score: np 1 gives 3 and np 2 gives -30.
    /// </summary>
    public int GetValorAlimento(int item)
    {
        ponto_coleta = pontoAlimento[AlimentoInfo.valueOf(item).np];
        return ponto_coleta;
    }

    public void SetAlimentoItem(int item_alimento)
    {
        item = item_alimento;
    }
    public int GetItem()
    {
        return item;
    }
}

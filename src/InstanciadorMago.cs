/*
 * Moves a spawner back and forth and, on a repeating timer, drops water, salt or sugar, or
 * otherwise a food drawn from the in natura and processed id lists. Start loads those lists and
 * the phase from the GameData object and schedules Instancia with InvokeRepeating; Update only
 * moves. Each food dropped increments gameData's total for its processing class, and spawned
 * objects are parented under ObjetosPlataforma.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InstanciadorMago : MonoBehaviour
{
    public LogPlat1 log;
    public bool isEsquerda = true;
    public float velocidade = 5f;
    private float timeMovimento;
    public int valorMinimoRandom;
    public float mxDelay = 10f;
    public float instanciadorTempo = 5f;
    public float instanciadorDelay = 1f;
    private Gerenciador gerenciador;
    public Alimento alimento;
    public float cronometro;
    public int[] matriz_itens_escolhidos;
    public int fase;

    public int qtdAgua = 15;
    public Agua refAgua;
    public bool isAgua;

    public int qtdSal = 15;
    public Sal refSal;
    public bool isSal;

    public int qtdAcucar = 15;
    public Acucar refAcucar;
    public bool isAcucar;

    /// <summary>
    /// Ids of foods this spawner can drop: any entries set in the inspector, plus the in natura and
    /// then the processed lists, added once at Start.
    /// </summary>
    public List<int> lista_boa;
    public int indiceRandomicoBom;
    public bool isCaminhaoBom;
    public gameData dados;
    public float delay;

    void Awake()
    {
    }


    // Start is called before the first frame update
    void Start()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        cronometro = 0;
        fase = dados.geral.fase;
        lista_boa.AddRange(dados.alimentos.listaAlimentosIn);
        lista_boa.AddRange(dados.alimentos.listaAlimentosPro);
        Debug.Log("lista do mago "+ lista_boa.ToString());
        InvokeRepeating("Instancia", instanciadorTempo, instanciadorDelay);
    }

    // Update is called once per frame
    void Update()
    {
        Movimentar();
    }

    void Instancia()
    {
        // Each branch rolls its own chance: water 1/17, then salt 1/15 from phase 2, then sugar
        // 1/15 from phase 3. From phase 3 that gives water about 5.9%, salt 6.3%, sugar 5.9% and
        // food about 82%. In phase 1, food gets 16/17, about 94%.
        if (UnityEngine.Random.Range(0, 17) == 1)
        {
            isAgua = true;
            Agua go = Instantiate(refAgua, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,
          this.gameObject.transform.position.z), refAgua.transform.rotation);
            go.transform.parent = GameObject.Find("ObjetosPlataforma").transform;
        }

        else if (UnityEngine.Random.Range(0, 15) == 1 && dados.geral.fase >= 2)
        {
            isSal = true;
            Sal go = Instantiate(refSal, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,
          this.gameObject.transform.position.z), refSal.transform.rotation);
            go.transform.parent = GameObject.Find("ObjetosPlataforma").transform;
        }

        else if (UnityEngine.Random.Range(0, 15) == 1 && dados.geral.fase >= 3)
        {
            isAcucar = true;
            Acucar go = Instantiate(refAcucar, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,
          this.gameObject.transform.position.z), refAcucar.transform.rotation);
            go.transform.parent = GameObject.Find("ObjetosPlataforma").transform;

        }

        else
        {
            // The index lies in [valorMinimoRandom, Count - 1] because integer Range excludes its
            // maximum, so lista_boa needs more entries than valorMinimoRandom.
            indiceRandomicoBom = UnityEngine.Random.Range(valorMinimoRandom, lista_boa.Count);

            Debug.Log("indiceRamdomBom vale:" + indiceRandomicoBom);
            Debug.Log("o tipo de indiceRandomBom vale:" + indiceRandomicoBom.GetType());

            Alimento go = Instantiate(alimento, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, 0),
               alimento.transform.rotation);
            go.transform.parent = GameObject.Find("ObjetosPlataforma").transform;

            int np = 0;
            go.SetAlimentoItem(lista_boa[indiceRandomicoBom]);
            // AlimentoInfo's np value picks which gameData total to increment: 0 in natura, 1
            // processed, 2 ultra-processed.
            np = AlimentoInfo.valueOf(go.GetItem() - 1).np;
            if (np == 0)
            {
                dados.incrementaTotalIn();

            }
            if (np == 1)
            {
                dados.incrementaTotalPro();

            }
            if (np == 2)
            {
                dados.incrementaTotalUltra();

            }

        }

    }

    /// <summary>
    /// Moves along local right for mxDelay seconds, then spends one frame flipping isEsquerda and
    /// resetting the timer. The y rotation of 0 or 180 turns that local right into world right or
    /// left. isEsquerda starts true here, so the first leg heads world right.
    /// </summary>
    void Movimentar()
    {
        timeMovimento = timeMovimento + Time.deltaTime;
        if (timeMovimento <= mxDelay)
        {
            if (isEsquerda)
            {
                transform.Translate(Vector2.right * velocidade * Time.deltaTime);
                transform.eulerAngles = new Vector2(0, 0);

            }
            else
            {
                transform.Translate(Vector2.right * velocidade * Time.deltaTime);
                transform.eulerAngles = new Vector2(0, 180);
            }
        }
        else
        {
            isEsquerda = !isEsquerda;
            timeMovimento = 0;
        }
    }



}

/*
 * Moves a spawner back and forth and, on a repeating timer, drops at its own position either a
 * special item (water, salt, sugar, sedentary) or a food whose id comes from the ultra-processed
 * list. Start reads the phase and the food ids from the scene's GameData object and schedules
 * Instancia with InvokeRepeating; Update drives the movement. Every food dropped is added to
 * gameData's totals by processing class, and every spawned object is parented under
 * ObjetosPlataforma.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InstanciadorBruxa : MonoBehaviour
{
    public LogPlat1 log;
    public bool isEsquerda;
    public float velocidade = 5f;
    private float timeMovimento;
    /// <summary>
    /// Lowest index into lista_ruim that Instancia may pick, so entries below it are never dropped.
    /// </summary>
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

    public int qtdSedentario = 15;
    public Sedentario refSedentario;
    public bool isSedentario;

    public List<int> lista_ruim;
    public int indiceRandomicoRuim;
    public bool isCaminhaoBom;
    public gameData dados;
    public float delay;


    void Awake()
    {
    }


    // Start is called before the first frame update
    void Start()
    {
        // Requires an active object named GameData that carries a gameData component; otherwise
        // this line throws and Instancia is never scheduled.
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        cronometro = 0;
        fase = dados.geral.fase;
        lista_ruim.AddRange(dados.alimentos.listaAlimentosUltra);
        InvokeRepeating("Instancia", instanciadorTempo, instanciadorDelay);
    }

    // Update is called once per frame
    void Update()
    {
        Movimentar();
        // Appends another full copy of the ultra list every frame, so lista_ruim keeps growing for
        // as long as the scene runs.
        lista_ruim.AddRange(dados.alimentos.listaAlimentosUltra);
    }

    /// <summary>
    /// Each branch rolls its own fresh 1-in-3 chance, in order, and the first that succeeds with
    /// its phase gate open decides the drop. From phase 4: water 1/3, salt 2/9, sugar 4/27,
    /// sedentary 8/81, leaving 16/81 (about 20%) for a food. In phase 1 it is water 1/3 and food
    /// 2/3.
    /// </summary>
    void Instancia()
    {
        // Instancia já no mesmo ponto da bruxa

        if (UnityEngine.Random.Range(0, 3) == 1)
        {
            isAgua = true;
            Agua go = Instantiate(refAgua, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,
          this.gameObject.transform.position.z), refAgua.transform.rotation);
            go.transform.parent = GameObject.Find("ObjetosPlataforma").transform;
        }

        else if (UnityEngine.Random.Range(0, 3) == 1 && dados.geral.fase >= 2)
        {
            isSal = true;
            Sal go = Instantiate(refSal, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,
          this.gameObject.transform.position.z), refSal.transform.rotation);
            go.transform.parent = GameObject.Find("ObjetosPlataforma").transform;
        }

        else if (UnityEngine.Random.Range(0, 3) == 1 && dados.geral.fase >= 3)
        {
            isAcucar = true;
            Acucar go = Instantiate(refAcucar, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,
          this.gameObject.transform.position.z), refAcucar.transform.rotation);
            go.transform.parent = GameObject.Find("ObjetosPlataforma").transform;
        }

        else if (UnityEngine.Random.Range(0, 3) == 1 && dados.geral.fase >= 4)
        {
            isSedentario = true;
            Sedentario go = Instantiate(refSedentario, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,
          this.gameObject.transform.position.z), refSedentario.transform.rotation);
            go.transform.parent = GameObject.Find("ObjetosPlataforma").transform;
        }

        else
        {
            int fim, inicio;
            inicio = valorMinimoRandom;
            fim = lista_ruim.Count();
            // Integer Range excludes its maximum, so the index lies in [valorMinimoRandom, Count -
            // 1]; lista_ruim must hold more entries than valorMinimoRandom.
            indiceRandomicoRuim = UnityEngine.Random.Range(inicio, fim);


            Debug.Log("indiceRamdomRuim vale:" + indiceRandomicoRuim);
            Debug.Log("o tipo de indiceRandomRuim vale:" + indiceRandomicoRuim.GetType());

            Alimento go = Instantiate(alimento, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, 0),
               alimento.transform.rotation);
            go.transform.parent = GameObject.Find("ObjetosPlataforma").transform;

            int np = 0;
            go.SetAlimentoItem(lista_ruim[indiceRandomicoRuim]);
            // np is the food's processing class: 0 in natura, 1 processed, 2 ultra-processed. Each
            // adds to the matching gameData total, and other values count nothing.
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
    /// While timeMovimento is within mxDelay, the spawner moves along local right. Translate works
    /// in local space, so a y rotation of 0 sends it world right and 180 sends it world left. On
    /// the frame the timer passes mxDelay, it flips isEsquerda and resets instead of moving. With
    /// velocidade 5 and mxDelay 10, each leg covers about 50 units.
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

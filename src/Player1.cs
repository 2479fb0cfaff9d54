/*
 * Runs the player of a platform stage: keyboard walking, jumping and jumping jacks, four slider
 * meters that drain with effort, and reactions to tagged collisions with pickups, hazards and the
 * door. Start pulls score, speed and jump force from the scene's gameData and applies per-scene
 * limits. Update then calls movement, ground check, HUD, timer and rule checks in a fixed order
 * every frame. Each pickup writes a row to the LogPlat1 log. The phase ends by filling the log's
 * result fields and showing the feedback screen, either at the door, on timeout or after too many
 * level 2 foods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player1 : MonoBehaviour
{
    /// <summary>
    /// Running score, starting from the score stored in gameData. It is written back to gameData
    /// only when the phase ends at the door or through verificaUltra.
    /// </summary>
    public int pontuacao;
    public float percentualColetaAlimentos;
    public float numeradorPercentualColeta;

    private int nivelProcessamento;
    private Animator animator;
    private Gerenciador gerenciador;
    private Score score;
    private Alimento alimento;
    private GameObject GOmago;
    private GameObject GObruxa;

    public float velocidade;
    public float force;

    public bool jogandoPlataforma = true;

    public bool isJumped;

    public bool isGrounded;

    public Transform player;

    public Slider kcal;
    public Slider hidra;
    public Slider pa;
    public Slider glic;

    public float agua;
    public float sal;
    public float acucar;
    public float sedentario;
    public float sono;

    public float distanciaPercorrida;
    public float pulando;
    public float parado;

    // Tipos de alimentos
    public int In;
    /// <summary>
    /// In, Pro and Ultra count collected foods of processing level 0, 1 and 2. They feed both the
    /// door condition and the collection ratio.
    /// </summary>
    public int Pro;
    public int Ultra;
    public int item_alimento;

    // Texto para os medidores de qnt
    public Text texto_agua;
    public Text texto_sal;
    public Text texto_acucar;
    public Text texto_sedentario;
    public Text texto_sono;
    public Text texto_min;
    public Text texto_pro;
    public Text texto_ultra;

    //coletou item
    public Text texto_alimentos;
    public Text texto_tempo;
    public Text texto_score;

    //sortear alimento
    public List<int> matriz_itens_escolhidos;
    /// <summary>
    /// Points per processing level, indexed by the np value of the collected food: level 0 gives
    /// 10, level 1 gives 3 and level 2 gives 0.
    /// </summary>
    public int[] pontoAlimento = { 10, 3, 0 };

    //coletou item + sortear alimento
    public int pontuacaoToWin = -1;
    public float intervaloToWin = 200f;

    public float percentualColetaAlimentosToWin = 0.1f;



    public float denominadorPercentualColeta = 1f;

    //coletores tempo

    private float cron = 360f;

    public LayerMask plataforma;

    public float raio;

    public Vector2 pontoColisaoPiso = Vector2.zero;
    public Color debugCorColisao = Color.red;

    public float tempoExercicio = 5f;

    // virando
    public bool sentidoContrario;

    // blink
    public Color cor_original;
    public Color cor_blink;
    public Color cor_atual;

    //polichinelo
    public bool isPolichinelo;

    // Dificuldade do jogo
    private float velocidade_padrao = 3.0f;
    /// <summary>
    /// Baselines that rebalanceamento may replace for the current scene before Start derives
    /// velocidade and force from them.
    /// </summary>
    private float force_padrao = 160.0f;

    //delay do pulo
    private float jumpTime = 0.4f;
    /// <summary>
    /// On a jump, jumpTime is reset to jumpDelay and then counts down each frame; landing is
    /// accepted only after it reaches zero.
    /// </summary>
    private float jumpDelay = 0.4f;

    //Fase
    public int fase;

    //Portao
    public GameObject porta;
    public bool portaAberta;
    public float kcalMax = 100000;

    public GameObject GOLog;
    public LogPlat1 log;
    public GameObject GOTelaFeed;

    // GameData
    public gameData dados;

    //Diabetes
    public InstanciadorDiabetes instanciadorDiabete;
    public int minIn;
    public int minPro;
    public int maxUltra;
    public bool condicaoPorta;
    public int maxDiabetes = 3;
    public int diabetes;
    public float tempoColisaoDiabete;
    public AudioClip audioClipShock;
    public AudioClip audioClipCoin;
    public AudioSource audioSource;

    /// <summary>
    /// Runs before Start, so dados and log are ready there. It needs a GameObject named GameData
    /// carrying a gameData component, and GOLog assigned.
    /// </summary>
    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        dados = GameObject.Find("GameData").GetComponent<gameData>() ;
        log = GOLog.GetComponent<LogPlat1>();

    }

    // Use this for initialization
    void Start()
    {

        /**
         * -----------------------------
         * Regras de coleta de alimentos
         * -----------------------------
         */

        minIn = 15;
        maxUltra = 5;
        minPro = 5;
        // Has to run here, before velocidade and force are derived below, because it replaces
        // velocidade_padrao and force_padrao as well as the collection limits set just above.
        this.rebalanceamento(SceneManager.GetActiveScene().name);
        sentidoContrario = false;

        pontuacao = dados.geral.pontuacao;

     

        kcalMax = 80;
      

        pontuacaoToWin = 150;
        // The target is 150 points above the carried-in score; for example, a carried-in 40 gives
        // 190.
        pontuacaoToWin = pontuacaoToWin + pontuacao;

        intervaloToWin = 60;
       

        portaAberta = false;

        animator = player.GetComponent<Animator>();

        GOmago = GameObject.FindGameObjectWithTag("Mago");
        GObruxa = GameObject.FindGameObjectWithTag("Bruxa");

        // Exibe inicializa pontuacao do contador
        texto_score.text = dados.geral.pontuacao.ToString();
        fase = dados.geral.fase;
        //Vai buscar em gamedata a velocidade
        velocidade = dados.geral.velocidade;
        // Caso o gamedata nao esteja registrado, é atribuido o valor padrao de velocidade
        if (float.TryParse(dados.velocidade, out velocidade) && velocidade == 0)
        {
            velocidade = velocidade_padrao;
        }
        // Values below the scene baseline are raised to it, so the formula below always starts
        // from at least velocidade_padrao.
        if (velocidade < velocidade_padrao)
        {
            velocidade = velocidade_padrao;
        }
        // Works out to padrao * (1 - 0.8 / v). With plat1's 3.2, a stored 3.2 gives 2.4 and a
        // stored 4 gives 2.56, so higher stored speeds approach the baseline without reaching it.
        velocidade = ((velocidade - 0.8f)/velocidade) * velocidade_padrao;

        //Vai buscar em gamedata a força do pulo
        force = dados.geral.forca;
        // Caso o gamedata nao esteja registrado, é atribuido o valor padrao de força
        if (float.TryParse(dados.pulo, out force) && force == 0)
        {
            force = force_padrao;

        }
        if (force < force_padrao)
        {
            force = force_padrao;
        }
        // Same shape for jump force. With plat1's 168, a stored 168 gives 160 and a stored 200
        // gives 161.28.
        force = ((force - 8f) / force) * force_padrao;

        // Bonus runs skip the scaling and use the baselines unchanged.
        if (dados.isBonus)
        {
            velocidade = velocidade_padrao;
            force = force_padrao;
        }

        // as portas do mirigdus agora esperando pelas condicoes
        // para se abrirem

        // Possiveis itens a serem coletados
        matriz_itens_escolhidos.AddRange(dados.alimentos.listaAlimentosIn);
        matriz_itens_escolhidos.AddRange(dados.alimentos.listaAlimentosPro);
        matriz_itens_escolhidos.AddRange(dados.alimentos.listaAlimentosUltra);

    }

    // Update is called once per frame
    void Update()
    {

        // The order matters. Movimentar sets distanciaPercorrida and isJumped, which AtualizaHud
        // reads next. The timer is displayed and checked before this frame's decrement further
        // down.
        TeclaEscape();
        distanciaPercorrida = 0; // distancia deste quadro; fica zero se o jogador nao anda
        Movimentar();
        EstaNoChao();
        AtualizaHud();
        VerificaCron();
        animaPolichinelo();
        verificaUltra();
        passaFaseNaMarra();

        cron = cron - Time.deltaTime;

        checkInstaciarDiabete();
        // Formula para calcular percentual de alimentos coletados
        numeradorPercentualColeta = minIn * In + minPro * Pro - maxUltra * Ultra;
        denominadorPercentualColeta = minIn * dados.geral.totalIn + minPro * dados.geral.totalPro +
            maxUltra * dados.geral.totalUltra;

        // se denominador e zero, jogador nao coletou nenhum alimento
        if (denominadorPercentualColeta == 0)
        {
            // para evitar denominador com valor 0, utilizaremos 1
            denominadorPercentualColeta = 1;
        }
        // Example with plat1 limits (10, 5, 15): In 4, Pro 2 and Ultra 1 give 40 + 10 - 15 = 35.
        // Totals of 20, 10 and 5 give 200 + 50 + 75 = 325, so the ratio is about 0.108. Level 2
        // items subtract in the numerator, so the ratio can go negative.
        percentualColetaAlimentos = numeradorPercentualColeta / denominadorPercentualColeta;
        dados.SetPercentualColeta(percentualColetaAlimentos);

        // Recomputed every frame. It needs kcal and hidra both within ±intervaloToWin (60 after
        // Start), at least minIn level 0 and minPro level 1 items, and no more than maxUltra level
        // 2 items. The porta component copies this flag every frame.
        condicaoPorta = Mathf.Abs(hidra.value) <= intervaloToWin && Mathf.Abs(kcal.value) <= intervaloToWin &&
        In >= minIn && !(Ultra > maxUltra) && !(Pro < minPro);
    }

    void Movimentar()
    {
        // The run animation uses the smoothed axis magnitude, while the movement below tests the
        // raw axis sign.
        animator.SetFloat("run", Mathf.Abs(Input.GetAxis("Horizontal")));

        //tecla para frente
         if (Input.GetAxisRaw("Horizontal") > 0)
        {
            sentidoContrario = false;
            isPolichinelo = false;
            distanciaPercorrida = velocidade * Time.deltaTime;
            transform.Translate(Vector2.right * velocidade * Time.deltaTime);
            transform.eulerAngles = new Vector2(0, 0); // corrige a virada ao mudar a direcao 

        }
        //Tecla para atras
        else if (Input.GetAxisRaw("Horizontal") < 0)
        {
            sentidoContrario = true;
            isPolichinelo = false;
            distanciaPercorrida = velocidade * Time.deltaTime;
            // Moving backwards still translates along Vector2.right. Translate works in local
            // space by default, and the 180 degree y rotation set below turns local right into
            // world left.
            transform.Translate(Vector2.right * velocidade * Time.deltaTime);
            transform.eulerAngles = new Vector2(0, 180); // corrige a virada ao mudar a direcao
        }

        //tecla pular
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // isJumped blocks any new jump until a landing is registered below, so only one jump
            // is possible per airtime.
            if (!isJumped)
            {
                isPolichinelo = false;
                GetComponent<Rigidbody2D>().AddForce(transform.up * force);
                jumpTime = jumpDelay;
                animator.SetTrigger("jump");

                isJumped = true;
            }

        }
        
          jumpTime -=Time.deltaTime;

        // Landing counts only after jumpDelay (0.4 s) has passed since the jump. Right after
        // takeoff the ground circle can still overlap the platform, and without the delay it would
        // clear isJumped at once.
        if (jumpTime <= 0 && isGrounded && isJumped)
            {
                animator.SetTrigger("ground");
                isJumped = false;
            }

        if (Input.GetAxisRaw("Horizontal") == 0 && !isJumped)
        {
            // Counts frames spent still on the ground, not seconds.
            parado++;
        }

    }

    void EstaNoChao()
    {
        //verifica se esta tocando no chao
        Vector2 localColisao = pontoColisaoPiso;
        localColisao.x += player.transform.position.x;
        localColisao.y += player.transform.position.y;

        // The test circle has radius raio and sits at pontoColisaoPiso, offset from the player's
        // position. It counts as grounded when it overlaps any collider on the plataforma layers.
        isGrounded = Physics2D.OverlapCircle(localColisao, raio, plataforma);
    }

    // desenha um circulo ao redor do personagem principal
    void OnDrawGizmos()
    {
        // Draws the same circle EstaNoChao tests, so raio and the offset can be tuned in the
        // editor.
        Gizmos.color = debugCorColisao;
        Vector2 localColisao = pontoColisaoPiso;
        localColisao.x += player.transform.position.x;
        localColisao.y += player.transform.position.y;

        Gizmos.DrawWireSphere(localColisao, raio);

    }
    void TeclaEscape()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("menu");
        }
    }//teclaEscape

    public void AtualizaHud()
    {
        //Se o personagem estiver pulado, o medidor D é maior
        if (isJumped)
        {
            pulando = 1.0f;
        }
        else
        {
            pulando = 0.0f;
        }

        // Each meter loses 0.3 per unit walked plus 0.05 for every frame spent jumped. With
        // velocidade 2.4 and a 0.02 s frame, walking costs 0.0144 per frame, and each frame in the
        // air adds 0.05.
        kcal.value = kcal.value - (0.3f * distanciaPercorrida + 0.05f * pulando);
        hidra.value = hidra.value - (0.3f * distanciaPercorrida + 0.05f * pulando);
        pa.value = pa.value - (0.3f * distanciaPercorrida + 0.05f * pulando);
        glic.value = glic.value - (0.3f * distanciaPercorrida + 0.05f * pulando);

        texto_tempo.text = Mathf.FloorToInt(cron).ToString();
    }


    /// <summary>
    /// Tags are tested by independent ifs. Each pickup branch shifts the four meters by its own
    /// amounts, updates its counter text, plays a sound, writes a log row and destroys the touched
    /// object.
    /// </summary>
    void OnCollisionEnter2D(Collision2D colisor)
    {
        if (colisor.gameObject.tag == "Diabete")
        {
            SpriteRenderer sprite = colisor.gameObject.GetComponent<SpriteRenderer>();
            // The push follows the hazard sprite's flip: a flipped sprite pushes the player -1.5
            // along its own x axis, an unflipped one +1.5.
            int fator = sprite.flipX ? -1 : 1;

            gameObject.transform.Translate(new Vector3(1.5f * fator, 0.0f, 0.0f));
            audioSource.PlayOneShot(audioClipShock);
            

        }

        // Se tocou na agua adiciona 1 a cont e exibe no score da agua
        if (colisor.gameObject.tag == "Agua")
        {
            agua = agua + 1;

            kcal.value = kcal.value - 10f;
            hidra.value = hidra.value + 50f;
            pa.value = pa.value - 20f;
            glic.value = glic.value - 20f;

            Debug.Log("Player.OnCollisionEnter2D: Água vale:" + agua.ToString());
            texto_agua.text = agua.ToString();
            Debug.Log("Player.OnCollisionEnter2D: Contador da água vale:" + texto_agua.text);
            audioSource.PlayOneShot(audioClipCoin);

            // Timestamp for the log row. In these pickup branches the codes -1 to -4 take the
            // place of a food item number.
            string data = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");


            //PLATARFORMA 1
            /*Log PLATAFORMA 1*/
            log.addLog(new LogPlatRow(data,
                                      -1,
                                      In,
                                      Pro,
                                      Ultra,
                                      In + Pro + Ultra,
                                      pontuacao,
                                      new float[] { kcal.value, hidra.value, pa.value, glic.value },
                                      cron,

                                      percentualColetaAlimentos));

            Destroy(colisor.gameObject);
            

        }

        // Se tocou em sal adiciona 1 a cont e exibe no score da sal
        if (colisor.gameObject.tag == "Sal")
        {
            sal = sal + 1;

            kcal.value = kcal.value + 10f;
            hidra.value = hidra.value - 10f;
            pa.value = pa.value + 80f;
            glic.value = glic.value;


            Debug.Log("Player.OnCollisionEnter2D: Sal vale:" + sal.ToString());
            texto_sal.text = sal.ToString();
            Debug.Log("Player.OnCollisionEnter2D: Contador da sal vale:" + texto_sal.text);
            audioSource.PlayOneShot(audioClipShock);

            string data = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");


            //PLATARFORMA 1
            /*Log PLATAFORMA 1*/
            log.addLog(new LogPlatRow(data,
                                      -2,
                                      In,
                                      Pro,
                                      Ultra,
                                      In + Pro + Ultra,
                                      pontuacao,
                                      new float[] { kcal.value, hidra.value, pa.value, glic.value },
                                      cron,

                                      percentualColetaAlimentos));

            Destroy(colisor.gameObject);


        }

        // Se tocou em acucar adiciona 1 a cont e exibe no score do acucar
        if (colisor.gameObject.tag == "Acucar")
        {
            acucar = acucar + 1;

            kcal.value = kcal.value + 20f;
            hidra.value = hidra.value;
            pa.value = pa.value;
            glic.value = glic.value + 40f;

            Debug.Log("Player.OnCollisionEnter2D: Acucar vale:" + acucar.ToString());
            texto_acucar.text = acucar.ToString();
            Debug.Log("Player.OnCollisionEnter2D: Contador de acucar vale:" + texto_acucar.text);
            audioSource.PlayOneShot(audioClipShock);

            string data = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");


            //PLATARFORMA 1
            /*Log PLATAFORMA 1*/
            log.addLog(new LogPlatRow(data,
                                      -3,
                                      In,
                                      Pro,
                                      Ultra,
                                      In + Pro + Ultra,
                                      pontuacao,
                                      new float[] { kcal.value, hidra.value, pa.value, glic.value },
                                      cron,

                                      percentualColetaAlimentos));

            Destroy(colisor.gameObject);


        }

        // Se tocou em sedentario adiciona 1 a cont e exibe no score do sedentario
        if (colisor.gameObject.tag == "Sedentario")
        {

            sedentario = sedentario + 1;

            kcal.value = kcal.value + 20f;
            hidra.value = hidra.value;
            pa.value = pa.value + 20f;
            glic.value = glic.value + 20f;

            Debug.Log("Player.OnCollisionEnter2D: Sedentario vale:" + sedentario.ToString());
            texto_sedentario.text = sedentario.ToString();
            Debug.Log("Player.OnCollisionEnter2D: Contador de sedentario vale:" + texto_sedentario.text);
            audioSource.PlayOneShot(audioClipShock);

            string data = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");


            //PLATARFORMA 1
            /*Log PLATAFORMA 1*/
            log.addLog(new LogPlatRow(data,
                                      -4,
                                      In,
                                      Pro,
                                      Ultra,
                                      In + Pro + Ultra,
                                      pontuacao,
                                      new float[] { kcal.value, hidra.value, pa.value, glic.value },
                                      cron,

                                      percentualColetaAlimentos));

            Destroy(colisor.gameObject);

        }

        // Se tocou em sono adiciona 1 a cont e exibe no score do sono
        if (colisor.gameObject.tag == "Sono")
        {
            sono = sono + 1;

            kcal.value = kcal.value - 10f;
            hidra.value = hidra.value;
            pa.value = pa.value - 10f;
            glic.value = glic.value - 10f;

            Debug.Log("Player.OnCollisionEnter2D: Sono vale:" + sono.ToString());
            texto_sono.text = sono.ToString();
            Debug.Log("Player.OnCollisionEnter2D: Contador de sono vale:" + texto_sono.text);
            audioSource.PlayOneShot(audioClipShock);

            string data = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");


            //PLATARFORMA 1
            /*Log PLATAFORMA 1*/
            log.addLog(new LogPlatRow(data,
                                      -4,
                                      In,
                                      Pro,
                                      Ultra,
                                      In + Pro + Ultra,
                                      pontuacao,
                                      new float[] { kcal.value, hidra.value, pa.value, glic.value },
                                      cron,

                                      percentualColetaAlimentos));
            Destroy(colisor.gameObject);

        }

        // colisor - toca em alimento pego o script da classe Alimento(criada) que esta no prefab
        // do mesmo alimento, e utilizando o metodo GetItem, pego a variavel item que é private
        // devido ao encapsulamento da linguagem C# deste atributo
        if (colisor.gameObject.tag == "Alimento")
        {
            alimento = colisor.gameObject.GetComponent<Alimento>();

            // The item number minus one is what AlimentoInfo.valueOf takes. Its np field is the
            // processing level that selects both the points and the meter changes below.
            int item = alimento.GetItem();

            int aux = item - 1;

            Debug.Log("ITEM : " + item + "AUX : " + aux);

            nivelProcessamento = AlimentoInfo.valueOf(aux).np;

            Debug.Log(nivelProcessamento);

            // With the default three-entry pontoAlimento, np has to be 0, 1 or 2, or the array
            // access throws.
            pontuacao = pontuacao + this.pontoAlimento[nivelProcessamento];
            texto_score.text = pontuacao.ToString();

            switch (nivelProcessamento)
            {
                case 0:
                    kcal.value = kcal.value + 5f;
                    hidra.value = hidra.value + 10f;
                    pa.value = pa.value - 5f;
                    glic.value = glic.value - 5f;
                    In++;

                    texto_min.text = In.ToString()+"/"+ minIn.ToString();
                    this.blinkTexto(texto_min);
                    audioSource.PlayOneShot(audioClipCoin);
                    break;
                 
                case 1:
                    kcal.value = kcal.value + 40f;
                    hidra.value = hidra.value - 10f;
                    pa.value = pa.value + 20f;
                    glic.value = glic.value + 10f;
                    Pro++;
                
                     texto_pro.text = Pro.ToString()+"/"+minPro.ToString();
                    this.blinkTexto(texto_pro);
                    audioSource.PlayOneShot(audioClipCoin);
                    break;
                case 2:
                    // Level 2 food sets kcal to 100 outright rather than adding, limited by the
                    // slider's own range. That is above kcalMax (80 after Start), so it can
                    // trigger checkInstaciarDiabete.
                    kcal.value = 100.0f;
                    hidra.value = hidra.value - 10f;
                    pa.value = pa.value + 50f;
                    glic.value = glic.value + 20f;
                    Ultra++;

                    texto_ultra.text = Ultra.ToString()+"/"+maxUltra.ToString();
                    this.blinkTexto(texto_ultra);
                    audioSource.PlayOneShot(audioClipShock);
                    break;
            }

            //incrementa as variaveis e as exibe quanto toca no alimento
            string data = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");
            
                /*Log PLATAFORMA 1*/
            log.addLog(new LogPlatRow(data,
                                      item,
                                      In,
                                      Pro,
                                      Ultra,
                                      In + Pro + Ultra,
                                      pontuacao,
                                      new float[] { kcal.value, hidra.value, pa.value, glic.value },
                                      cron,

                                      percentualColetaAlimentos));
            log.medidores = new float[] { kcal.value, hidra.value, pa.value, glic.value };

            Debug.Log("Player1.onCollisionenter2D:nivel de processamento do alimento vale"+nivelProcessamento);

            Destroy(colisor.gameObject);
        }

         Debug.Log("--------------------------------"+colisor.gameObject.tag);

        // colisor - toca a porta abre se as condicoes forem cumpridas
        if (colisor.gameObject.tag == "Porta" && condicaoPorta)
        {
            if(!portaAberta)
            { 
                colisor.gameObject.GetComponent<porta>().aberta = true;
                Collider2D colisorPorta = porta.GetComponent<Collider2D>();

                colisorPorta.offset = new Vector2(0.5f, 0.0f);

                portaAberta = true;
            }
            else
            {
                // Atualiza a pontuacao guardada na plataforma1
                dados.geral.pontuacao = pontuacao;
                log.passouFase = 1;
                log.medidores = new float[] { kcal.value, hidra.value, pa.value, glic.value };
                log.cronometro = cron;
                

                Destroy(GObruxa);
                Destroy(GOmago);
                GOTelaFeed.SetActive(true);
            }
        }


        

    }


    void VerificaCron()
    {
        // Once cron reaches zero, this repeats every following frame: it rewrites the log as
        // failed with zero time and keeps the feedback screen active.
        if (cron <= 0)
        {
            log.medidores = new float[] { kcal.value, hidra.value, pa.value, glic.value };
            log.passouFase = 0;
            log.cronometro = 0;
            GOTelaFeed.SetActive(true);
        }
    }

    public void animaPolichinelo()
    {
       
        animator.SetBool("polichinelo", isPolichinelo);

        // P toggles the exercise. Starting it is refused mid-jump and costs kcal 50, hidra 20, pa
        // 50 and glic 20 once. Pressing P again, walking or jumping ends it.
        if (Input.GetKeyDown(KeyCode.P))
        {
            if (isPolichinelo == false && isJumped == false)
            {
                isPolichinelo = true;
                kcal.value = kcal.value - 50f;
                hidra.value = hidra.value - 20f;
                pa.value = pa.value - 50f;
                glic.value = glic.value - 20f;
            }
            else if (isPolichinelo == true)
            {
                isPolichinelo = false;
            }
        }
    }

    public void checkInstaciarDiabete()
    {
        // kcal is copied to the spawner every frame. The check flag acts as a latch:
        // ativarDiabete(1) runs once per rise to kcalMax and is re-armed only after kcal drops
        // back to kcalMax or below. For example, kcal going 70 → 85 → 90 spawns once, and 75
        // re-arms it.
        instanciadorDiabete.kcal = kcal.value;
        if (kcal.value >= kcalMax && instanciadorDiabete.check == true)
        {

            instanciadorDiabete.ativarDiabete(1);
            instanciadorDiabete.check = false;

        }
        else if (kcal.value <= kcalMax)
            instanciadorDiabete.check = true;
    }

    public void verificaUltra()
    {
        // Exceeding maxUltra ends the phase as failed. This repeats every frame while Ultra stays
        // above the limit.
        if (Ultra > maxUltra)
        {
            // Atualiza a pontuacao guardada na plataforma1
            dados.geral.pontuacao = pontuacao;
            log.passouFase = 0;
            log.medidores = new float[] { kcal.value, hidra.value, pa.value, glic.value };
            log.cronometro = cron;
            jogandoPlataforma = false;
            GOTelaFeed.SetActive(true);
         }
    }

    public void passaFaseNaMarra()
    {
        // Holding 1, 9 and 0 together forces a winning state: meters at zero, In and Pro one above
        // their minimums and Ultra at zero. condicaoPorta is recomputed from these later in the
        // same Update.
        if ((Input.GetKey(KeyCode.Alpha1)) && (Input.GetKey(KeyCode.Alpha9)) && (Input.GetKey(KeyCode.Alpha0)))
        {
            kcal.value = 0;
            hidra.value = 0;
            pa.value = 0;
            glic.value = 0;
            In = minIn + 1;
            Pro = minPro + 1;
            Ultra = maxUltra-maxUltra;
            percentualColetaAlimentos = percentualColetaAlimentosToWin+0.9f;
            pontuacao = pontuacaoToWin+10;
        }

    }
    public void blinkTexto(Text nome_texto)
    {
        cor_original = nome_texto.color;

        if (nome_texto.color == cor_original)
        {
            nome_texto.color = cor_blink;
        }
        // Invoke calls resetaCorTextos by name after 0.5 s. It restores fixed colors on all three
        // counters, whichever one blinked.
        Invoke("resetaCorTextos", 0.5f);

    }
    public void resetaCorTextos()
    {
        texto_min.color = Color.green;
        texto_pro.color = Color.yellow;
        texto_ultra.color = Color.cyan;
    }

    private void rebalanceamento(string nome_plat)
    {
        // Only scenes named plat1 and plat2 change anything; any other scene keeps the field
        // initializers and the values set in Start.
        if (nome_plat.Equals("plat1"))
        {
            velocidade_padrao = 3.2f;
            force_padrao = 168.0f;

            minIn = 10;
            maxUltra = 15;
            minPro = 5;
        }
        if (nome_plat.Equals("plat2"))
        {
            velocidade_padrao = 3.1f;
            force_padrao = 164.0f;

            minIn = 15;
            maxUltra = 10;
            minPro = 5;

        }

    }

}

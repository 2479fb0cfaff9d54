/*
 * Runs the tutorial player. Update re-reads whether movement is allowed from the ControlePlacas on
 * "CanvasPlacas" and, when it is, moves the player and handles jumping. Every frame it also
 * refreshes the ground check, drains the pa and glic sliders by distance walked and jumping, and
 * handles the jumping-jack key. Collisions with tagged objects change the four sliders and the
 * counters. Water, food and the door act only when controle.estado equals a set step, and water
 * and food then set coletouAgua or advance controle.estado, so the steps must happen in that
 * order. At step 9 the door sets dados.geral.fase to 1 and loads "plat1".
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPlatTutorial : MonoBehaviour
{
    private Animator animator;
    public float velocidade;
    private float velocidade_padrao = 3f;
    public float force;
    private float force_padrao = 160f;
    /// <summary>
    /// jumpTime restarts at jumpDelay on each jump, and landing is only accepted once it reaches
    /// zero, so touching the ground just after takeoff is not read as a landing.
    /// </summary>
    private float jumpTime = 0.4f, jumpDelay = 0.4f;
    public bool isJumped, isGrounded;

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

    public int contaPolichinelos;
    public bool jogandoPlataforma = true;

    /// <summary>
    /// In, Pro and Ultra count foods collected at processing levels 0, 1 and 2, shown in texto_min,
    /// texto_pro and texto_ultra.
    /// </summary>
    public int In = 0, Pro = 0, Ultra = 0, item_alimento=0;

    public Text texto_agua, texto_sal, texto_acucar, texto_sedentario, texto_sono,
        texto_min, texto_pro, texto_ultra, texto_alimentos, texto_tempo, texto_score;

    public LayerMask plataforma;
    /// <summary>
    /// Offset from the player's position to the centre of the ground-check circle of radius raio,
    /// tested against the plataforma layers.
    /// </summary>
    public Vector2 pontoColisaoPiso = Vector2.zero;
    public float raio;
    public bool isPolichinelo;
    public Color debugCorColisao = Color.red;
    public int diabetes = 0;
    Alimento alimento;

    public int pontuacao = 0;
    public bool playerCanMove;
    public ControlePlacas controle;
    public float tempoExercicio = 5f;
    public GameObject collierPro, colliderIn, colliderUltra, colliderAgua;
    public int maxDiabetes = 3;
    public gameData dados;
    public AudioClip audioClipShock, audioClipCoin;
    public AudioSource audioSource;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        controle = FindObjectOfType<ControlePlacas>();
        dados = FindObjectOfType<gameData>();
    }
    void Start()
    {
        // The Animator is taken from the player Transform, which must be assigned in the inspector
        // before Start runs.
        animator = player.GetComponent<Animator>();
        texto_score.text = "0";

        // Speed starts one unit below the default, so 3 - 1 = 2 units per second.
        velocidade = velocidade_padrao - 1f;
        force = force_padrao;
        raio = 0.1f;
    }

    void Update()
    {
        TeclaEscape();
        // The flag is read again every frame, so a tutorial step that unlocks movement takes
        // effect on the next frame.
        playerCanMove = GameObject.Find("CanvasPlacas").GetComponent<ControlePlacas>().playerCanMove;
        distanciaPercorrida = 0; // distancia deste quadro; fica zero se o jogador nao anda

        if (playerCanMove)
        {
            Movimentar();
        }
        else
            animator.SetFloat("run", 0);

        // The ground check runs even while movement is locked, so isGrounded is current when
        // movement is allowed again.
        EstaNoChao();
        AtualizaHud();
        animaPolichinelo();
    }

    void Movimentar()
    {
        animator.SetFloat("run", Mathf.Abs(Input.GetAxis("Horizontal")));

        // Both directions translate along local right. Turning to 180 degrees on y makes local
        // right point left, so the same Translate moves the player left. For example, at speed 2
        // and deltaTime 0.02 the player moves 0.04 units and distanciaPercorrida is 0.04.
        if (Input.GetAxisRaw("Horizontal") > 0)
        {
            isPolichinelo = false;
            distanciaPercorrida = velocidade * Time.deltaTime;
            transform.Translate(Vector2.right * velocidade * Time.deltaTime);
            transform.eulerAngles = new Vector2(0, 0);

        }
        else if (Input.GetAxisRaw("Horizontal") < 0)
        {
            isPolichinelo = false;

            distanciaPercorrida = velocidade * Time.deltaTime;
            transform.Translate(Vector2.right * velocidade * Time.deltaTime);
            transform.eulerAngles = new Vector2(0, 180);
        }

       
       if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.UpArrow))
       {

            // isJumped blocks a second jump until the landing check below clears it, so a jump
            // adds force only once.
            if(!isJumped)
                {
                    isPolichinelo = false;
                    GetComponent<Rigidbody2D>().AddForce(transform.up * force);
                    jumpTime = jumpDelay;
                    animator.SetTrigger("jump");
                    isJumped = true;
                }
            
       }
        jumpTime -= Time.deltaTime;
        // Landing needs the timer to have run out and the ground circle to touch a platform. Only
        // then does the ground trigger fire and isJumped reset.
        if (jumpTime <= 0 && isGrounded && isJumped)
        {
            animator.SetTrigger("ground");
            isJumped = false;
        }
        if (Input.GetAxisRaw("Horizontal") == 0 && !isJumped)
        {
            // parado counts idle frames, not seconds.
            parado++;
        }
    }

    void EstaNoChao()
    {

        Vector2 pontoChecagem = pontoColisaoPiso;

        // The check point is the offset plus the player's world position. OnDrawGizmos repeats
        // this so the editor shows the same circle.
        pontoChecagem.x += player.transform.position.x;
        pontoChecagem.y += player.transform.position.y;

        isGrounded =

            Physics2D.OverlapCircle(pontoChecagem, raio, plataforma);


    }

    void OnDrawGizmos()
    {

        Gizmos.color = debugCorColisao;

        Vector2 pontoChecagem = pontoColisaoPiso;

        pontoChecagem.x += player.transform.position.x;
        pontoChecagem.y += player.transform.position.y;

        Gizmos.DrawWireSphere(pontoChecagem, raio);


    }

    void TeclaEscape()
    {
        // GetKey is true on every frame Escape is held, not just the first.
        if (Input.GetKey(KeyCode.Escape))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("menu");
        }
    }

    public void AtualizaHud()
    {
        if (isJumped)
        {
            pulando = 1;
        }
        else
            pulando = 0;
        // pulando acts as a 0/1 factor. For example, walking 0.04 units while in the air takes
        // 0.3*0.04 + 0.05*1 = 0.062 from pa and from glic this frame.
        pa.value -= (0.3f * distanciaPercorrida + 0.05f * pulando );
        glic.value -= (0.3f * distanciaPercorrida + 0.05f * pulando );
    }

    private void OnCollisionEnter2D(Collision2D colisor)
    {
        if(colisor.gameObject.tag == "Diabete")
        {
            diabetes++;
            colisor.gameObject.SetActive(false);
        }
        // Water counts only at step 3. It sets coletouAgua on controle instead of advancing
        // estado, and it removes both the water and colliderAgua.
        if (colisor.gameObject.tag == "Agua" && controle.estado == 3)
        {
            controle.coletouAgua = true;
            agua++;
            kcal.value -= 10f;
            hidra.value += 40f;
            pa.value -= 20;
            glic.value -= 20;
            texto_agua.text = agua.ToString();
            Destroy(colisor.gameObject);
            colliderAgua.SetActive(false);
            audioSource.PlayOneShot(audioClipCoin);
        }
        // Salt, sugar, inactivity and sleep objects work at any step and are not removed, so each
        // new contact applies their changes again.
        if (colisor.gameObject.tag == "Sal")
        {
            sal++;
            kcal.value += 10f;
            hidra.value -= 10f;
            pa.value += 20;
            glic.value += 0;
            texto_sal.text = sal.ToString();
        }
        if (colisor.gameObject.tag == "Acucar")
        {
            acucar++;
            kcal.value += 20f;
            hidra.value += 0;
            pa.value += 0;
            glic.value += 20;
            texto_acucar.text = acucar.ToString();
        }
        if (colisor.gameObject.tag == "Sedentario")
        {
            sedentario++;
            kcal.value += 20f;
            hidra.value += 0;
            pa.value += 20;
            glic.value += 20;
            texto_sedentario.text = sedentario.ToString();
        }
        if (colisor.gameObject.tag == "Sono")
        {
            sono++;
            kcal.value -= 10f;
            hidra.value += 0;
            pa.value -= 10;
            glic.value -= 10;
            texto_sono.text = sono.ToString();
        }
        if (colisor.gameObject.tag == "Alimento")
        {
            alimento = colisor.gameObject.GetComponent<Alimento>();

            // GetItem is 1-based. Subtracting one gives the index that AlimentoInfo.valueOf
            // expects.
            int item = alimento.GetItem()-1;

            // Both arrays are indexed by processing level, so nivelProcessamento must be 0 to 2 or
            // the lookup throws. Level 0 scores 10 at step 5, level 1 scores 3 at step 7, and
            // level 2 scores 0 at step 1.
            int[] pontoAlimento = { 10, 3, 0 };
            int[] estadoDaColeta = { 5, 7, 1 }; // a placa em que cada nivel e coletado, como no switch abaixo

            int nivelProcessamento = AlimentoInfo.valueOf(item).np;

            // Points are added before the switch advances estado, so they count only when the food
            // matches the current step.
            if (controle.estado == estadoDaColeta[nivelProcessamento])
                pontuacao += pontoAlimento[nivelProcessamento];
            texto_score.text = pontuacao.ToString();

            Debug.Log("nivelProcessamento " + nivelProcessamento);
            Debug.Log("alimento item :"+ item);
            Debug.Log(item_alimento);

            // Each case acts only at its own step, then increments controle.estado and removes the
            // food. A food touched at the wrong step stays in the scene and changes nothing.
            switch (nivelProcessamento)
            {
                case 0:
                    if(controle.estado == 5)
                    {
                        hidra.value += 10f;
                        pa.value -= 10;
                        glic.value -= 10;
                        In = 1 + In;
                        texto_min.text = In.ToString();
                        controle.estado++;

                        Destroy(colisor.gameObject);
                        collierPro.SetActive(false);
                        audioSource.PlayOneShot(audioClipCoin);
                    }
                    
                    break;
                case 1:
                    if(controle.estado == 7)
                    {
                        kcal.value += 40f;
                        hidra.value -= 10;
                        pa.value -= 10f;
                        glic.value += 10f;
                        Pro = 1 + Pro;
                        texto_pro.text = Pro.ToString();
                        controle.estado++;

                        Destroy(colisor.gameObject);
                        colliderIn.SetActive(false);
                        audioSource.PlayOneShot(audioClipCoin);
                    }
                    
                    break;
                case 2:
                    if(controle.estado == 1)
                    {
                        controle.estado++;
                        // An ultra-processed food sets kcal to 100 instead of adding to it.
                        kcal.value = 100;
                        hidra.value -= 10;
                        pa.value -= 10;
                        glic.value +=20;
                        Ultra = 1 + Ultra;
                        texto_ultra.text = Ultra.ToString();

                        Destroy(colisor.gameObject);
                        colliderUltra.SetActive(false);
                        audioSource.PlayOneShot(audioClipShock);
                    }
                    
                    break;
            }
        }
        // The door does nothing until step 9.
        if (colisor.gameObject.tag == "Porta" && controle.estado == 9)
        {
            // Conquistou a chave, destrava primeira fase
            dados.geral.fase = 1;

            UnityEngine.SceneManagement.SceneManager.LoadScene("plat1");
        }
    }

    public void animaPolichinelo()
    {
        animator.SetBool("polichinelo", isPolichinelo);
        // P toggles the pose, and only at step 2. Each press that starts a jack counts one. Press
        // 1 sets the count to 1 and turns the pose on, press 2 turns it off, and press 3 sets the
        // count to 2 and unlocks movement.
        if (Input.GetKeyDown(KeyCode.P) && controle.estado == 2)
        {
            if (!isPolichinelo && !isJumped)
            {
                contaPolichinelos++;
                isPolichinelo = true;
                kcal.value -= 50;
                hidra.value -= 20;
                if(contaPolichinelos == 2 && controle.estado == 2)
                {
                    controle.playerCanMove = true;
                }
            }
            else if (isPolichinelo)
            {
                isPolichinelo = false;
            }

        }
        else if(controle.estado > 3)
        {
            // After step 3 the pose is forced off every frame.
            isPolichinelo = false;
        }
    }
}

/*
 * Runs the end-of-level screens. When enabled, it stops both spawners, saves the level log, and
 * hides the gameplay objects and both panels. Start then decides pass or fail from log.passouFase
 * and fills the result and performance panels. Update shows the result panel first and swaps to
 * the performance panel once its button is pressed. The performance button then loads the next
 * choice scene on a pass or reloads the current one on a fail, while another button returns to the
 * menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using System;

public class PlatFeedBackControl : MonoBehaviour
{
    public GameObject GOInventario;
    public GameObject GODesempenho;
    public GameObject GOObjetosPlataforma;
    public GameObject GOGameOver;
    public InstanciadorMago instanciadorAstutor;
    public InstanciadorBruxa instanciadorBruxa;
    public Player1 player;
    public LogPlat1 log;


    public bool passouFase;
    public Text infotxt;
    public Text txtPlataforma;

    public bool sairTelaDesempenho;

    public int Nivel;
    public int contIn;
    public int contPro;
    public int contUltra;
    public float Kcal;
    public float Hidra;
    public float PA;
    public float Glic;
    public int pontuacao;

    public Button botaoSairDesempenho;
    public Button botaoIrParaMenu;

    public int fase_atual;

    public Image[] personagen;
    public Text txtTitulo;
    public Button botaoSairInv;
    public bool sairTelaInventario;

    public gameData dados;

    public AudioSource audioSource;
    public AudioClip audioClipPalmas;
    public AudioClip audioClipGrilo;
    public bool versaoBeta;
    public CheackPoint cp;

    /// <summary>
    /// Indexed by dados.geral.fase - 1 in the result title, so it covers phases 1 to 5; phase 5
    /// names the whole game.
    /// </summary>
    public string[] fase = new[]
    {
        "a primeira fase",
        "a segunda fase",
        "a terceira fase",
        "a quarta fase",
        "o jogo"
    };

    public string[] nivel = new[]
    {
        "Básico",
        "Intermediário",
        "Avançado"
    };

    void Awake()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// For an object active at load, Unity runs this after Awake and before Start, so the log is
    /// saved and spawning stops before either panel is built.
    /// </summary>
    void OnEnable()
    {
        CancelInvoke();
        log.saveToFile();
        // CancelInvoke stops the repeating Instancia calls, so no more items drop while the
        // screens are shown.
        instanciadorAstutor.CancelInvoke();
        instanciadorBruxa.CancelInvoke();
        GOObjetosPlataforma.SetActive(false);
        GODesempenho.SetActive(false);
        GOInventario.SetActive(false);
        editaSaveFile();
        
        
    }

    // Start is called before the first frame update
    void Start()
    {
        versaoBeta = false;
        fase_atual = dados.geral.fase;
        // Only 0 counts as a fail; the -1 default in LogPlat1 counts as a pass.
        passouFase = log.passouFase != 0;

        initTelaDesempenho();

        initTelaInventario();
        // Clears the PA and Glic fields for phases whose performance text does not show those
        // meters: both in phase 1, Glic in phase 2.
        if (fase_atual == 1)
        {
            PA = 0;
            Glic = 0;
        }
        if (fase_atual == 2)
            Glic = 0;

    }

    private void initTelaDesempenho()
    {
        LogPlatRow dtl;
        // With no rows logged, a placeholder row is built with zero counts from the current score,
        // log.medidores and the timer. Otherwise, the last row is shown.
        if (log.logList.Count == 0)
        {
            dtl = new LogPlatRow(String.Empty, 0, 0, 0, 0, 0, dados.geral.pontuacao, log.medidores, log.cronometro, 0);
        }
        else
        {
            dtl = log.logList[log.logList.Count - 1];
        }
        if (passouFase)
        {
            botaoSairDesempenho.GetComponentInChildren<Text>().text = "Prosseguir";
        }
        else
        {
            botaoSairDesempenho.GetComponentInChildren<Text>().text = "Reniciar Fase";
        }

        botaoSairDesempenho.onClick.AddListener(exitTelaDesempenho);
        botaoIrParaMenu.onClick.AddListener(exitParaMenu);

        txtPlataforma.text = "Seu desempenho na Plataforma " + dados.geral.fase.ToString() + " :";

        string texto = "";
        texto += "Nível: " + nivel[dados.geral.nivel] + "\n\n";

        texto += "In Natura ou Minimamente Processados.: " + dtl.Qin;
        // Counts are checked against the player's thresholds. In natura and processed fail when
        // below minIn or minPro, and ultra-processed fails when it passes maxUltra.
        if (dtl.Qin < player.minIn)
            texto += "    [X]\n\n";
        else
            texto += "    [OK]\n\n";

        texto += "Processados: " + dtl.Qpro;
        if (dtl.Qpro < player.minPro)
            texto += "    [X]\n\n";
        else
            texto += "    [OK]\n\n";

        texto += "Ultraprocessados: " + dtl.Qultra;
        if (dtl.Qultra > player.maxUltra)
            texto += "    [X] <==\n\n";
        else
            texto += "    [OK]\n\n";

        texto += "Medidores\n";
        // Meters are shown by phase: Kcal and Hidra always, PA from phase 2, Glic from phase 3.
        // Each fails when its absolute value exceeds intervaloToWin. For example, with an interval
        // of 10, Kcal -12 gives 12 > 10 and shows [X].
        if (fase_atual >= 1)
        {
            texto += "Kcal: " + dtl.medidores[0].ToString("0");
            if (Math.Abs(dtl.medidores[0]) > player.intervaloToWin)
                texto += "    [X]\n";
            else
                texto += "    [OK]\n";

            texto += "Hidra: " + dtl.medidores[1].ToString("0");
            if (Math.Abs(dtl.medidores[1]) > player.intervaloToWin)
                texto += "    [X]\n";
            else
                texto += "    [OK]\n";
        }
        if (fase_atual >= 2)
        {
            texto += "PA: " + dtl.medidores[2].ToString("0");
            if (Math.Abs(dtl.medidores[2]) > player.intervaloToWin)
                texto += "    [X]\n";
            else
                texto += "    [OK]\n";
        }
        if (fase_atual >= 3)
        {
            texto += "Glic: " + dtl.medidores[3].ToString("0");
            if (Math.Abs(dtl.medidores[3]) > player.intervaloToWin)
                texto += "    [X]\n";
            else
                texto += "    [OK]\n";
        }
        texto += "Pontuação: " + dtl.pontuacao + "\n";

        texto += "Cronometro: " + ((int)log.cronometro);
        // The cast truncates toward zero, so 0.9 seconds left shows 0 and is marked [X].
        if ((int)log.cronometro <= 0)
            texto += "    [X] <==\n\n";
        else
            texto += "    [OK]\n";

        // The text shows the absolute value as a percentage with one decimal (0.756 gives 75.6%),
        // but the check uses the signed value.
        texto += "Percentual de Coleta: " + Math.Abs(dados.geral.eficienciaColeta).ToString("P1");
        if (dados.geral.eficienciaColeta < player.percentualColetaAlimentosToWin)
            texto += "    [X]";
        else
        {
            texto += "    [OK]\n";
        }


        infotxt.text = texto;

       

    }

    private void initTelaInventario()
    {
        botaoSairInv.onClick.AddListener(exitTelaInventario);

        // personagen[0] is the image shown on a pass and personagen[1] the one shown on a fail.
        if (passouFase)
        {


            audioSource.PlayOneShot(audioClipPalmas);

            personagen[0].enabled = true;
            personagen[1].enabled = false;
            txtTitulo.text = "Parabéns!\n Você concluiu " + fase[dados.geral.fase - 1] + "!";
        }
        else
        {
            audioSource.PlayOneShot(audioClipGrilo);

            personagen[0].enabled = false;
            personagen[1].enabled = true;
            txtTitulo.text = "Ops!\nVocê não conseguiu passar para a próxima fase!";
        }

    }



    // Update is called once per frame
    void Update()
    {

        // Until the result panel is dismissed, this keeps that panel shown and the performance
        // panel hidden; after that, it swaps once to the performance panel. SetActive only runs
        // when the target panel is inactive, so nothing toggles every frame.
        if (!sairTelaInventario || !sairTelaDesempenho)
        {
            if (!sairTelaInventario && !GOInventario.activeInHierarchy)
            {
                GODesempenho.SetActive(false);
                GOInventario.SetActive(true);
            }
            else if (sairTelaInventario && !GODesempenho.activeInHierarchy)
            {
                GOInventario.SetActive(false);
                GODesempenho.SetActive(true);
            }

        }
    }

    void exitTelaInventario()
    {
        sairTelaInventario = true;
    }

    void exitTelaDesempenho()
    {
        sairTelaDesempenho = true;

        // Start always sets versaoBeta to false, so the GameOver branch runs only if something
        // sets it true later.
        if (passouFase)
        {
            if (versaoBeta)
            {
                SceneManager.LoadScene("GameOver");
            }
            else
            {

                // Carries the last logged row's score into the shared game data before the next
                // scene loads.
                dados.geral.pontuacao = log.pontuacao;

                fase_atual = dados.geral.fase;

                // On a pass, phase n loads the choice scene for phase n + 1, and phases 4 and 5
                // both load final.
                if (fase_atual == 1)
                {
                    SceneManager.LoadScene("escolha_basico_2");
                }
                if (fase_atual == 2)
                {
                    SceneManager.LoadScene("escolha_basico_3");
                }
                if (fase_atual == 3)
                {
                    SceneManager.LoadScene("escolha_basico_4");
                }
                if (fase_atual == 4)
                {
                    SceneManager.LoadScene("final");
                }
                if (fase_atual == 5)
                {
                    SceneManager.LoadScene("final");
                }
                
            }
        }
        else
        {
            // On a fail, phase n reloads its own choice scene. Any other value loads no scene and
            // the screen stays up.
            if (fase_atual == 1)
            {
                SceneManager.LoadScene("escolha_basico_1");
            }
            if (fase_atual == 2)
            {
                SceneManager.LoadScene("escolha_basico_2");
            }
            if (fase_atual == 3)
            {
                SceneManager.LoadScene("escolha_basico_3");
            }
            if (fase_atual == 4)
            {
                SceneManager.LoadScene("escolha_basico_4");
            }
            if (fase_atual == 5)
            {
                SceneManager.LoadScene("escolha_basico_5");
            }
           
            

        }
    }
    void exitParaMenu()
    {
        SceneManager.LoadScene("menu");
    }

    /// <summary>
    /// Maps the scene names plat1 to plat5 to cp.editFile(1) through cp.editFile(5); any other
    /// scene name calls nothing.
    /// </summary>
    void editaSaveFile()
    {
        if (SceneManager.GetActiveScene().name.Equals("plat1"))
        {
            cp.editFile(1);
        }

        if (SceneManager.GetActiveScene().name.Equals("plat2"))
        {
            cp.editFile(2);
        }

        if (SceneManager.GetActiveScene().name.Equals("plat3"))
        {
            cp.editFile(3);
        }

        if (SceneManager.GetActiveScene().name.Equals("plat4"))
        {
            cp.editFile(4);
        }

        if (SceneManager.GetActiveScene().name.Equals("plat5"))
        {
            cp.editFile(5);
        }
    }

}

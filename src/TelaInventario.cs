/*
 * Shows the result screen for the phase in dados.geral.fase. Start uses it to pick the item name
 * and sprite, shows a won or lost message from passouFase, and sets the matching gameData item
 * flag and the inventario text. It also turns off the glow of every item up to the current one.
 * sair then runs when timeLeft runs out, on Space, or on botaoSair. For phases 1 and 2 it copies
 * the Score results into gameData as strings and loads "feedback1"; for phases 3 to 5 it loads the
 * next choice scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class TelaInventario : MonoBehaviour
{
    public  GameObject sliderAlimentos, maincamera, telafeedback;
    public List<GameObject> itensMagicos;
    public List<SpriteRenderer> imgBloqueado, personagem;
    public bool passouFase;
    public Text txtInfo, txtBotao;
    int fase;
    public gameData dados;
    public bool sairTela;
    public Button botaoSair;
    public float timeLeft;
    public AudioSource audiosource;
    public AudioClip audioClipGrilo, audioClipAplausos;

    public List<GameObject> proximaTela;

    public Score score;

    String[] nomeItens = { "chave", "mapa", "pó mágico", "poção", "cajado" };

    void Awake()
    {
        audiosource = GetComponent<AudioSource>();
        dados = FindObjectOfType<gameData>();
        maincamera = GameObject.FindWithTag("MainCamera");
        sliderAlimentos = GameObject.FindWithTag("Slider");
        telafeedback = GameObject.Find("CanvasTelaFeedback");
    }
    void Start()
    {
        // From phase 2 on, the food slider is hidden.
        if(dados.geral.fase >= 2)
        sliderAlimentos.SetActive(false);

        // The button leads to the same sair as the timer and the Space key.
        botaoSair.onClick.AddListener(sair);

        // fase is a 0-based index: geral.fase 1 gives index 0, "chave". geral.fase must be 1 to 5
        // or the list and array lookups throw.
        fase = dados.geral.fase - 1;
        Debug.Log(" Fase vale: " + fase.ToString());
        txtInfo.text = (passouFase == true) ? "Parabéns você conquistou o item " + nomeItens[fase] + " !!" : "Ops, você não conquistou o item " + nomeItens[fase] + " !!";

        // Deixa o item maior quando for a tela de inventario
        float escalaX = itensMagicos[fase].transform.localScale.x;
        float escalaY = itensMagicos[fase].transform.localScale.y;
        // The current item is scaled up by half, so a scale of 2 becomes 3.
        itensMagicos[fase].transform.localScale = new Vector2(escalaX * 1.5F, escalaY * 1.5F);

        if (passouFase == false)
        {
            // A lost phase hides personagem[0] and a won phase hides personagem[1], so the other
            // sprite is the one that stays visible.
            imgBloqueado[fase].enabled = true;
            personagem[0].enabled = false;
            audiosource.PlayOneShot(audioClipGrilo);
            // sem passar de fase, sem item
            
            if (dados.geral.fase == 1)
                dados.isChave = false;
            // The flags go with geral.fase 1 to 5 in the same order as nomeItens: isChave, isMapa,
            // isPo, isPocao, isCajado.
            if (dados.geral.fase == 2)
                dados.isMapa = false;
            if (dados.geral.fase == 3)
                dados.isPo = false;
            if (dados.geral.fase == 4)
                dados.isPocao = false;
            if (dados.geral.fase == 5)
                dados.isCajado = false;
            dados.inventario = "Não conquistou o item mágico " + nomeItens[fase] + " !";
        }
        else
        {
            personagem[1].enabled = false;
            audiosource.PlayOneShot(audioClipAplausos);
            // caso contrario, eh true
            if (dados.geral.fase == 1)
                dados.isChave = true;
            if (dados.geral.fase == 2)
                dados.isMapa = true;
            if (dados.geral.fase == 3)
                dados.isPo = true;
            if (dados.geral.fase == 4)
                dados.isPocao = true;
            if (dados.geral.fase == 5)
                dados.isCajado = true;

            dados.inventario = " Conquistou o item mágico " + nomeItens[fase] + " !";
        }
        txtBotao.text = "Aperte espaço para continuar";

        //desativar glow
        for (int i = 0; i <= fase; i++)
        {
            // The loop includes the current item, so every item up to this phase loses its glow.
            // The glow is child index 1, so each item needs at least two children.
            desativarGlow(i);
        }

        // Score is found at the end of Start; sair reads it.
        score = UnityEngine.Object.FindObjectOfType<Score>();
    }
    private void desativarGlow(int item)
    {
        SpriteRenderer glowObj = itensMagicos[item].transform.GetChild(1).GetComponent<SpriteRenderer>();
        glowObj.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Once timeLeft reaches zero, sair runs on every Update until the scene changes. A
        // starting value of 0 leaves at once.
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
        }
        else
        {
            sair();
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            sair();
        }
    }

    void sair()
    {
        sairTela = true;
        if (dados.geral.fase == 1)
        {
            // Phases 1 and 2 copy the same Score fields into gameData, mostly as strings.
            dados.nivel = score.nivel;
            dados.total_de_erros = "" + score.erros;
            dados.total_de_acertos = "" + score.acertos;
            dados.total_de_tempo = "" + score.tempo_total_maximo;
            dados.tempo_utilizado = "" + score.tempo_total;
            dados.pontos = "" + score.GetPonto();
            dados.bonus = "" + score.bonus;
            dados.total_pontos = "" + score.GetPonto();
            score.SetVelocidade(score.acertos);
            dados.velocidade = "" + score.GetVelocidade();
            dados.pulo = "" + score.GetPulo();
            dados.eficiencia_perguntas = score.GetChaveSlider();
            dados.matriz_tempos = score.matriz_tempo_utilizado;
            dados.matriz_respostas = score.matriz_respostas;

            // tempo_utilizado and pulo set above are overwritten here. Times are rounded up, so
            // 12.3 becomes "13", and pulo receives the unused time.
            dados.tempo_utilizado = ((int)Mathf.Ceil(score.GetTempoUtilizado())).ToString();
            dados.tempo_nao_utilizado = ((int)Mathf.Ceil(score.GetTempoNaoUtilizado())).ToString();
            dados.pulo = "" + score.GetTempoNaoUtilizado();

            // The main camera is destroyed before "feedback1" loads.
            Destroy(maincamera);

            UnityEngine.SceneManagement.SceneManager.LoadScene("feedback1");
        }

        if (dados.geral.fase == 2)
        {
            dados.nivel = score.nivel;
            dados.total_de_erros = "" + score.erros;
            dados.total_de_acertos = "" + score.acertos;
            dados.total_de_tempo = "" + score.tempo_total_maximo;
            dados.tempo_utilizado = "" + score.tempo_total;
            dados.pontos = "" + score.GetPonto();
            dados.bonus = "" + score.bonus;
            dados.total_pontos = "" + score.GetPonto();
            score.SetVelocidade(score.acertos);
            dados.velocidade = "" + score.GetVelocidade();
            dados.pulo = "" + score.GetPulo();
            dados.eficiencia_perguntas = score.GetChaveSlider();
            dados.matriz_tempos = score.matriz_tempo_utilizado;
            dados.matriz_respostas = score.matriz_respostas;

            dados.tempo_utilizado = ((int)Mathf.Ceil(score.GetTempoUtilizado())).ToString();
            dados.tempo_nao_utilizado = ((int)Mathf.Ceil(score.GetTempoNaoUtilizado())).ToString();
            dados.pulo = "" + score.GetTempoNaoUtilizado();
            Destroy(maincamera);
            UnityEngine.SceneManagement.SceneManager.LoadScene("feedback1");
            // Returning stops the phase-2 branch below from also loading "escolha_basico_2". In
            // phase 1 none of the later checks match, so only "feedback1" loads.
            return;
        }
        
        if (dados.geral.fase == 2)
            UnityEngine.SceneManagement.SceneManager.LoadScene("escolha_basico_2");

        // Phases 3 to 5 load their choice scene without copying any Score data.
        if (dados.geral.fase == 3)
            UnityEngine.SceneManagement.SceneManager.LoadScene("escolha_basico_3");

        if (dados.geral.fase == 4)
            UnityEngine.SceneManagement.SceneManager.LoadScene("escolha_basico_4");

        if (dados.geral.fase == 5)
            UnityEngine.SceneManagement.SceneManager.LoadScene("escolha_basico_5");
    }
}

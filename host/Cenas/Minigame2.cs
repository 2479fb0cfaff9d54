// Layout of the scene "minigame2", the which-is-more-processed quiz: GerenciadorMG2 with its Log
// and tables, the question, answer, inventory and feedback canvases, the counter canvas tagged
// "Slider" and the Reiniciar button.
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Host.Cenas
{
    /// <summary>
    /// Builds the "minigame2" scene in code: a GameData object, the tagged camera, a sound source,
    /// and the GerenciadorMG2 object with its Log and the two CSV readers as children. Each screen
    /// the manager switches between is made inactive through Tela, and its out parameter stores the
    /// new canvas straight into the manager's field, so the manager knows each canvas before that
    /// canvas's texts, images and buttons are filled. The question, answer and feedback screens
    /// each get GOGerenciador2 pointing back at the manager object. The inventory comes from the
    /// same builder minigame 1 uses.
    /// </summary>
    public static class Minigame2
    {
        public static void Registrar() => Player.Layouts["minigame2"] = Montar;

        static Text T(string nome, GameObject pai) => Monta.Texto(nome, pai);
        static Image I(string nome, GameObject pai) => Monta.Com<Image>(nome, pai);

        /// <summary>A canvas, hidden as GerenciadorMG2.Awake leaves it (it shows one at a time).</summary>
        static T Tela<T>(string nome, out GameObject tela) where T : Component
        {
            // The false leaves the canvas inactive, as the summary says; it has no parent.
            tela = Monta.Obj(nome, null, false);
            return tela.AddComponent<T>();
        }

        static void Montar()
        {
            GameObject dados = Monta.Obj("GameData");
            dados.AddComponent<gameData>();
            // The camera is made active and tagged "MainCamera".
            Monta.Com<Camera>("Main Camera", null, true, "MainCamera");
            Monta.Com<AudioSource>("Som"); // the first AudioSource, where GerenciadorMG2 plays coin and shock

            GameObject ger = Monta.Obj("GerenciadorMG2");
            GerenciadorMG2 g = ger.AddComponent<GerenciadorMG2>();
            ger.AddComponent<Log>();
            Monta.Com<LeAlimentosCSV>("LeAlimentosCSV", ger);
            Monta.Com<LeCiclosCSV>("LeCiclosCSV", ger);
            g.nivel = 1; // the first cycle of ciclos.csv, the basic level
            // The manager holds the GameData object itself, not only its gameData component.
            g.GOdados = dados;

            // After this call the manager's field already holds the canvas; c is only a short name
            // for it while its children are added.
            TelaPergunta p = Tela<TelaPergunta>("CanvasTelaPergunta", out g.canvasTelaPergunta);
            GameObject c = g.canvasTelaPergunta;
            p.GOGerenciador2 = ger;
            p.textoPergunta = T("pergunta", c);
            p.cronometro = T("cronometro", c);
            p.imgCronometro = I("relogio", c);
            p.alimento1 = T("alimento1", c);
            p.imagem1 = I("imagem1", c);
            p.alimento2 = T("alimento2", c);
            p.imagem2 = I("imagem2", c);
            p.txtPontuacao = T("pontuacao", c);
            p.btn1 = Monta.Botao("btn1", c);
            p.btn2 = Monta.Botao("btn2", c);

            TelaResposta r = Tela<TelaResposta>("CanvasTelaResposta", out g.canvasTelaResposta);
            c = g.canvasTelaResposta;
            r.GOGerenciador2 = ger;
            r.txtTitulo = T("titulo", c);
            // The outline sits on the title text's own object.
            r.outlineTitulo = r.txtTitulo.gameObject.AddComponent<Outline>();
            // Both arrays keep the happy image at index 0 and the sad one at index 1.
            r.imgCarinhas = new[] { I("carinhaFeliz", c), I("carinhaTriste", c) };
            r.imgPersonagens = new[] { I("personagemFeliz", c), I("personagemTriste", c) };
            r.imgPergaminho = I("pergaminho", c);
            r.txtInfo = T("info", c);
            r.txtAlimento1 = T("alimento1", c);
            r.imgAlimento1 = I("imagem1", c);
            r.txtAlimento2 = T("alimento2", c);
            r.imgAlimento2 = I("imagem2", c);
            r.txtPontos = T("pontos", c);
            r.txtPontuacao = T("pontuacao", c);
            r.buttonProsseguir = Monta.Botao("prosseguir", c);

            // Unlike the screens, the counter canvas starts active and carries the "Slider" tag;
            // the feedback screen gets a reference to it too.
            GameObject contador = Monta.Obj("CanvasSlider", null, true, "Slider");
            ControleSlider s = contador.AddComponent<ControleSlider>();
            s.sliderContador = Monta.Barra("acertos", contador);
            s.TextoQtd = T("perguntas", contador);
            g.canvasSlider = contador;

            // Basico.Inventario gives this canvas the same five items, two character sprites, info
            // text and exit button as minigame 1; the manager keeps both the component and its
            // object.
            g.telaInventario = Basico.Inventario("CanvasTelaInventario");
            g.canvasTelaInventario = g.telaInventario.gameObject;

            TelaFeedback f = Tela<TelaFeedback>("CanvasTelaFeedback", out g.canvasTelaFeedback);
            f.GOGerenciador2 = ger;
            f.canvasSlider = contador;
            f.infotxt = T("desempenho", g.canvasTelaFeedback);
            f.botaoSair = Monta.Botao("voltar", g.canvasTelaFeedback);

            Button reiniciar = Monta.Botao("reiniciar", null);
            // The button has no parent, and its Reiniciar script is handed the very Button it sits
            // on.
            reiniciar.gameObject.AddComponent<Reiniciar>().reiniciar = reiniciar;
        }
    }
}

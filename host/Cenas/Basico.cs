// Minigame 1: "basico" (the processing-level quiz and its inventory screen) and "feedback1".
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Host.Cenas
{
    public static class Basico
    {
        public static void Registrar()
        {
            Player.Layouts["basico"] = () =>
            {
                Comum();
                // Created before Score and the question screen: their Start reads what Gerenciador.Start sets.
                Gerenciador g = Monta.Com<Gerenciador>("Gerenciador");
                g.ciclo_atual = 1; // the first cycle; Score.GetNivel and the cycles table need 1 to 3
                Monta.Com<LeCiclosCSV>("LeCiclosCSV", g.gameObject);
                Score score = Monta.Com<Score>("Score");
                score.valor_ponto = 10; // the points a right answer earns
                score.gameObject.AddComponent<testa_score>().score = score;

                ControleInicio prefab = Pergunta(Monta.Prefab(Monta.Obj("TelaPergunta")));
                GameObject certo = Resposta("TelaCerto", "Acertou!", prefab.gameObject);
                GameObject erro = Resposta("TelaErro", "Errou!", prefab.gameObject);
                foreach (ControleInicio ci in new[] { prefab, Pergunta(Monta.Obj("TelaPergunta")) })
                {
                    ci.TelaCerto = certo;
                    ci.TelaErro = erro;
                }

                g.tela = Inventario("TelaInventario").gameObject; // the screen that the end of the cycle opens
            };

            Player.Layouts["feedback1"] = () =>
            {
                Comum();
                FeedBackMg1 f = Monta.Com<FeedBackMg1>("FeedBackMg1");
                foreach (FieldInfo campo in typeof(FeedBackMg1).GetFields().Where(c => c.FieldType == typeof(Text)))
                    campo.SetValue(f, Monta.Texto(campo.Name, f.gameObject)); // each text, named as its field
            };
        }

        static void Comum()
        {
            Monta.Com<gameData>("GameData");
            Monta.Com<Camera>("Main Camera", tag: "MainCamera");
        }

        /// <summary>The question screen: ControleInicio and all that it reads.</summary>
        static ControleInicio Pergunta(GameObject tela)
        {
            ControleInicio ci = tela.AddComponent<ControleInicio>();
            Monta.Com<Pergunta>("Pergunta", tela).text = Monta.Com<Text>("pergunta", tela);
            ci.descricao_alimento = Monta.Texto("descricao_alimento", tela);
            ci.alimento = Monta.Com<SpriteRenderer>("alimento", tela).gameObject;
            ci.alternativaA = Monta.Texto("alternativaA", Monta.Botao("BotaoA", tela, ci, "BotaoA").gameObject);
            ci.alternativaB = Monta.Texto("alternativaB", Monta.Botao("BotaoB", tela, ci, "BotaoB").gameObject);
            ci.numero_alimentos = Monta.Texto("numero_alimentos", tela);
            ci.cron = Monta.Texto("cron", tela);
            ci.pontos = Monta.Texto("pontos", tela);
            ci.slider = Monta.Barra("slider", tela, 0, 1);
            return ci;
        }

        /// <summary>The right or wrong screen: after its time, the next question.</summary>
        static GameObject Resposta(string nome, string texto, GameObject pergunta)
        {
            EscapeTimer e = Monta.Com<EscapeTimer>(nome);
            Monta.Prefab(e.gameObject);
            Monta.Texto("texto", e.gameObject, texto);
            e.tela = pergunta;
            return e.gameObject;
        }

        /// <summary>The inventory screen, inactive until the cycle ends (minigame 2 holds the same).</summary>
        public static TelaInventario Inventario(string nome)
        {
            TelaInventario t = Monta.Com<TelaInventario>(nome, ativo: false);
            GameObject o = t.gameObject;
            t.audiosource = o.AddComponent<AudioSource>();
            t.timeLeft = 10; // seconds before it leaves by itself
            foreach (string elemento in new[] { "chave", "mapa", "po", "pocao", "cajado" })
            {
                GameObject item = Monta.Obj(elemento, o);
                Monta.Com<SpriteRenderer>("imagem", item);
                Monta.Com<SpriteRenderer>("brilho", item); // the glow: the second child
                t.itensMagicos.Add(item);
                SpriteRenderer bloqueado = Monta.Com<SpriteRenderer>("bloqueado", item);
                bloqueado.enabled = false;
                t.imgBloqueado.Add(bloqueado);
            }
            t.personagem.Add(Monta.Com<SpriteRenderer>("personagem_feliz", o));
            t.personagem.Add(Monta.Com<SpriteRenderer>("personagem_triste", o));
            t.txtInfo = Monta.Texto("txtInfo", o);
            t.botaoSair = Monta.Botao("botaoSair", o);
            t.txtBotao = Monta.Texto("txtBotao", t.botaoSair.gameObject);
            return t;
        }
    }
}

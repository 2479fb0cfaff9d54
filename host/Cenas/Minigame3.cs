// Layout of minigame 3 (the food-group quiz): the HUD, the question, right and wrong screens, the
// inventory and the feedback; and the mg3Alimentos object that escolha_basico_3 holds.
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using C = Host.Monta;

namespace Host.Cenas
{
    public static class Minigame3
    {
        public static void Registrar()
        {
            Player.Layouts["mg3"] = Mg3;
        }

        /// <summary>The object of escolha_basico_3 that draws the cycle's foods into gameData.</summary>
        public static void Alimentos() => ComTabelas<mg3Alimentos>("mg3Alimentos", null).ciclo = "1"; // the basic level's cycle

        /// <summary>A script on an object with the two table readers as children.</summary>
        static T ComTabelas<T>(string nome, GameObject pai) where T : Component
        {
            T t = C.Com<T>(nome, pai);
            C.Com<LeCiclosCSV>("LeCiclosCSV", t.gameObject);
            C.Com<LeAlimentosCSV2>("LeAlimentosCSV2", t.gameObject);
            return t;
        }

        /// <summary>An answer screen, inactive, with its text, the points it shows (fixed words of the scene) and its button.</summary>
        static GameObject Resposta<T>(string nome, GameObject pai, Controladormg3 c, string campoPontos, string pontos) where T : Component
        {
            T tela = C.Com<T>(nome, pai, false);
            GameObject g = tela.gameObject;
            foreach (var (campo, valor) in new (string, object)[] { (nome, g), ("TelaDoGerenciador", c.gameObject), ("gerenciador", c.gerenciador),
                ("texto_resposta", C.Texto("resposta", g)), (campoPontos, C.Texto(campoPontos, g, pontos)), ("botao_continua", C.Botao("continuar", g)) })
                C.Campo(tela, campo, valor);
            return g;
        }

        static void Mg3()
        {
            C.Com<gameData>("GameData");
            GerenciadorMg3 g = C.Com<GerenciadorMg3>("Gerenciador");
            GameObject canvas = C.Com<Canvas>("Canvas").gameObject;
            g.nome_alimento = C.Texto("alimento", canvas);
            g.imagem_alimento = C.Com<Image>("imagem_alimento", canvas);
            g.texto_score = C.Texto("pontos", canvas);
            g.Texto_rodada = C.Texto("rodadas", canvas);
            g.slider = C.Barra("acertos", canvas);

            Controladormg3 c = g.controladormg3 = ComTabelas<Controladormg3>("TelaDoGerenciador", canvas);
            c.ciclo = "1"; // the basic level's cycle
            c.gerenciador = g;
            c.TelaDoGerenciador = c.gameObject;
            c.PerguntaA = C.Texto("PerguntaA", c.gameObject);
            c.PerguntaB = C.Texto("PerguntaB", c.gameObject);
            c.tempo_text = C.Texto("tempo", c.gameObject);

            c.TelaC = Resposta<TelaCmg3>("TelaC", canvas, c, "pontos_ganhos", "+7");
            c.TelaE = Resposta<TelaEmg3>("TelaE", canvas, c, "Pontos_perdidos", "-5");

            FeedBackMG3 feedback = C.Com<FeedBackMG3>("FeedBack", g.gameObject, false);
            foreach (string campo in new[] { "nivel", "total_erros", "total_tempo", "tempo_utilizado", "inventario", "pontos",
                "bonustext", "total_pontos", "velocidade_inicial", "pulo_inicial" })
                C.Campo(feedback, campo, C.Texto(campo, feedback.gameObject));
            feedback.botaoSair = C.Botao("continuar", feedback.gameObject);

            TelaInventarioMG3 inventario = C.Com<TelaInventarioMG3>("Inventario", null, false);
            c.TelaInventario = inventario.Tela_inventario = inventario.gameObject;
            inventario.gerenciador = g;
            inventario.Tela_feedBack = feedback.gameObject;
            inventario.Canvas = canvas;
            // The characters and the lock are hidden in the scene until the inventory shows the result.
            foreach (string nome in new[] { "personagem_ganhou", "personagem_perdeu", "bloqueado" })
            {
                SpriteRenderer r = C.Com<SpriteRenderer>(nome, inventario.gameObject);
                r.enabled = false;
                (nome == "bloqueado" ? inventario.imgBloqueado : inventario.personagem).Add(r);
            }
            inventario.texto_info = C.Texto("info", inventario.gameObject);
            inventario.botao_continua = C.Botao("continuar", inventario.gameObject);
        }
    }
}

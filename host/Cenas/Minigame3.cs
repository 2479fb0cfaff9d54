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

            // The points that the answer screens show are fixed words of the scene.
            TelaCmg3 certo = C.Com<TelaCmg3>("TelaC", canvas, false);
            c.TelaC = certo.TelaC = certo.gameObject;
            certo.TelaDoGerenciador = c.gameObject;
            certo.gerenciador = g;
            certo.texto_resposta = C.Texto("resposta", certo.gameObject);
            certo.pontos_ganhos = C.Texto("pontos_ganhos", certo.gameObject, "+7");
            certo.botao_continua = C.Botao("continuar", certo.gameObject);
            TelaEmg3 errado = C.Com<TelaEmg3>("TelaE", canvas, false);
            c.TelaE = errado.TelaE = errado.gameObject;
            errado.TelaDoGerenciador = c.gameObject;
            errado.gerenciador = g;
            errado.texto_resposta = C.Texto("resposta", errado.gameObject);
            errado.Pontos_perdidos = C.Texto("pontos_perdidos", errado.gameObject, "-5");
            errado.botao_continua = C.Botao("continuar", errado.gameObject);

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
                (nome == "bloqueado" ? inventario.imgBloqueado : inventario.personagem).Add(C.Com<SpriteRenderer>(nome, inventario.gameObject));
            inventario.imgBloqueado.ForEach(r => r.enabled = false);
            inventario.personagem.ForEach(r => r.enabled = false);
            inventario.texto_info = C.Texto("info", inventario.gameObject);
            inventario.botao_continua = C.Botao("continuar", inventario.gameObject);
        }
    }
}

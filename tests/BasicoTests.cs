/*
 * Plays the basic food-sorting scene through the Jogo driver and checks scoring, the omission
 * penalty, the mg1.csv log, the cycle's food draw and the feedback screen. Responder works out
 * which arrow or button to use from whether ControleInicio.resultado starts with "A". Proxima
 * steps empty frames until a ControleInicio with a non-empty resultado is found, so the tests
 * alternate the two to move from food to food. Each test opens its own Jogo, which sends saves to
 * a fresh temporary folder, and reads state through Achar and Tela.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class BasicoTests
{
    /// <summary>Answers the food on screen right or wrong with an arrow key (held for segundos, if given), or with its button.</summary>
    static void Responder(Jogo j, bool certo, bool botao = false, string segundos = "")
    {
        // The test treats a result of "A" as meaning the left side is right; comparing that with
        // certo flips the side for a wrong answer. Example: with resultado "A" and certo false,
        // esquerda is false, so RightArrow is pressed.
        bool esquerda = (Jogo.Achar<ControleInicio>().resultado[0] == "A") == certo;
        // The seconds are appended only to the key command, so " 15" gives "key LeftArrow 15", a
        // key held that long; button clicks never get a duration.
        j.Fazer(botao ? (esquerda ? "click BotaoA" : "click BotaoB") : (esquerda ? "key LeftArrow" : "key RightArrow") + segundos);
    }

    /// <summary>Plays on until the next food is on screen.</summary>
    static void Proxima(Jogo j)
    {
        // The loop stops after 400 frames at most, so a food that never appears ends the loop
        // instead of hanging the test.
        for (int n = 0; n < 400 && !(Jogo.Achar<ControleInicio>() is ControleInicio c && c.resultado.Length > 0); n++) j.Fazer("");
    }

    [Fact]
    public void Ciclo_inteiro_pontua_grava_abre_inventario_feedback_e_volta()
    {
        using (var j = new Jogo("basico"))
        {
            j.Fazer("");
            Gerenciador g = Jogo.Achar<Gerenciador>();
            Score s = Jogo.Achar<Score>();
            // These are the first ten drawn ids, in play order. The ids are one-based, hence
            // valueOf(itens[0] - 1) for the first food's name.
            int[] itens = g.GetMatrizItensEscolhidos().Take(10).ToArray();
            Assert.Contains("descricao_alimento: " + AlimentoInfo.valueOf(itens[0] - 1).nome, j.Tela());
            Assert.Contains("numero_alimentos: 10", j.Tela());

            // The first food gets a wrong arrow, the second a right answer by button. After that
            // the display reads 10 points.
            Responder(j, false);
            Proxima(j);
            Responder(j, true, botao: true);
            Proxima(j);
            Assert.Contains("pontos: 10", j.Tela());
            j.Fazer("wait 10"); // omissão: tira os pontos do acerto
            // Leaving the third food unanswered for 10 seconds brings Score.ponto from 10 back to
            // 0.
            Assert.Equal(0, Score.ponto);
            // Covers the 4th to 10th foods, all answered right. Before the tenth answer there are
            // 1 + 6 = 7 hits, and 7 of 10 shows as 0.7 on the slider.
            for (int i = 3; i < 10; i++)
            {
                Proxima(j);
                if (i == 9) Assert.Contains("slider: 0.7", j.Tela());
                Responder(j, true);
            }
            j.Fazer("wait 1");

            // 8 hits (the second food and the seven in the loop), 2 errors (the wrong answer and
            // the omission), and 70 points: back to 0 after the omission, then 7 × 10.
            Assert.Equal(new[] { 8f, 2f, 70f }, new[] { s.acertos, s.erros, Score.ponto });
            Assert.True(s.isChave);
            // One row per food, fields split on ';'. Column 6 holds the food id in draw order, and
            // column 9 says whether the answer was right; rows 1 and 3 are the miss and the
            // omission.
            string[][] linhas = j.Arquivo("mg1.csv").Trim().Split('\n').Select(l => l.Trim().Split(';')).ToArray();
            Assert.Equal(itens.Select(x => x.ToString()), linhas.Select(l => l[6]));
            Assert.Equal(new[] { "False", "True", "False" }.Concat(Enumerable.Repeat("True", 7)), linhas.Select(l => l[9]));
            Assert.Contains("txtInfo: Parabéns você conquistou o item chave !!", j.Tela());

            // Space on the result screen opens feedback1. There the 70 points are the total, since
            // no bonus is shown with two errors.
            j.Fazer("key Space");
            Assert.Equal("feedback1", j.Cena);
            string tela = j.Tela();
            foreach (string t in new[] { "nivel: Nível: Básico", "total_erros: Total de Erros: 2", "total_tempo: Total de Tempo: 100 s.",
                "inventario: Inventario:  Conquistou o item mágico chave !", "pontos: Pontos: 70", "bonus: Bonus: não conquistou!",
                "total_pontos: Total Pontos: 70", "velocidade_inicial: Acertou 8 perguntas, sua velocidade máxima é 8." })
                Assert.Contains(t, tela);
            // The jump value is read from gameData instead of being fixed, since the test does not
            // set it.
            Assert.Contains("seu pulo máximo é " + Jogo.Achar<gameData>().pulo + ".", tela);
            // After a one-second wait, Return and one more frame lead back to the phase-1 choice
            // scene.
            j.Fazer("wait 1", "key Return", "");
            Assert.Equal("escolha_basico_1", j.Cena);
        }
    }

    [Fact]
    public void Omissao_tira_pontos_ate_zero_e_grava_sua_linha()
    {
        using (var j = new Jogo("basico"))
        {
            j.Fazer("");
            Responder(j, true, segundos: " 15"); // held past the answer screen: the next food waits for its own press
            Proxima(j);
            // The second food is left unanswered for 10 seconds, which is an omission.
            j.Fazer("wait 10");
            Proxima(j);
            j.Fazer("wait 10");
            Score s = Jogo.Achar<Score>();
            // One hit from the held key, then two timed-out foods counted as errors. The points go
            // from 10 to 0 on the first omission and stay at 0 on the second.
            Assert.Equal(new[] { 1f, 2f, 0f }, new[] { s.acertos, s.erros, Score.ponto });
            Assert.False(s.isOmissao);
            // Three foods have been gone through, so the index is 3.
            Assert.Equal(3, Jogo.Achar<Gerenciador>().GetIndexNumber());
            Assert.Contains("texto: Errou!", j.Tela());
            Assert.Matches(@";False;9\.5\d*;0$", j.Arquivo("mg1.csv").Trim()); // the time that ran out
        }
    }

    /// <summary>
    /// Cycle 1 draws 10 foods: 4 at np level 0, 3 at level 1 and 3 at level 2.
    /// </summary>
    [Theory]
    [InlineData(1, 10, 4, 3, 3)]
    public void Sorteio_guarda_as_taxas_do_ciclo_sem_repetir(int ciclo, int max, int inNatura, int pro, int ultra)
    {
        using (var j = new Jogo("basico"))
        {
            Gerenciador g = Jogo.Achar<Gerenciador>();
            // The cycle is set before the first frame, so the draw made on that frame uses it.
            g.ciclo_atual = ciclo;
            j.Fazer("");
            int[] itens = g.GetMatrizItensEscolhidos().Take(max).ToArray();
            Assert.Equal(max, itens.Distinct().Count());
            Assert.Equal(new[] { inNatura, pro, ultra }, new[] { 0, 1, 2 }.Select(np => itens.Count(x => AlimentoInfo.valueOf(x - 1).np == np)));
            // The per-level lists kept by Gerenciador have the same 4, 3 and 3 sizes as the draw.
            Assert.Equal(new[] { inNatura, pro, ultra }, new[] { g.listaAlimentosIn.Count, g.listaAlimentosPro.Count, g.listaAlimentosUltra.Count });
            Assert.Contains("numero_alimentos: " + max, j.Tela());
        }
    }

    [Fact]
    public void Com_70_por_cento_sem_chave_e_o_inventario_abre_uma_vez()
    {
        using (var j = new Jogo("basico"))
        {
            j.Fazer("");
            Score s = Jogo.Achar<Score>();
            Gerenciador g = Jogo.Achar<Gerenciador>();
            // Hits are added directly, without playing any food.
            for (int i = 0; i < 7; i++) s.IncAcertos();
            Assert.False(s.isChave); // 7 de 10 é 70%, não mais
            Assert.True(s.matriz_respostas[0]); // each hit is kept, before the key too
            int item = g.item;
            // Ten index steps end the round without any answers.
            for (int i = 0; i < 10; i++) g.IncrementaIndexNumber();
            j.Fazer("wait 1");
            Assert.Contains("txtInfo: Ops, você não conquistou o item chave !!", j.Tela());
            // The round-end line must be printed exactly once, however many steps follow.
            Assert.Single(j.Saida.Split('\n'), l => l.StartsWith("Gerenciador: Atingiu"));
            Assert.Equal(item, g.item); // nada lido depois do último alimento
        }
    }

    [Fact]
    public void Feedback_sem_erros_da_bonus_e_mostra_o_nivel_contado_de_zero()
    {
        using (var j = new Jogo("feedback1"))
        {
            gameData d = Jogo.Achar<gameData>();
            // With level 2, no errors and a bonus of 100, the screen shows Avançado and a total of
            // 100 + 100 = 200.
            d.geral.nivel = 2;
            d.total_de_erros = "0";
            d.total_pontos = "100";
            d.bonus = "100";
            j.Fazer("");
            string tela = j.Tela();
            Assert.Contains("nivel: Nível: Avançado", tela);
            Assert.Contains("bonus: Bonus: 100", tela);
            Assert.Contains("total_pontos: Total Pontos: 200", tela);
            // Opening the feedback screen leaves velocidade at 1 and forca at 20 in this case.
            Assert.Equal(new[] { 1f, 20f }, new[] { d.geral.velocidade, d.geral.forca });
        }
    }
}

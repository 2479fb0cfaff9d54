/*
 * Plays the second minigame, a ten-question quiz asking which of two foods is more or less
 * processed. It checks scoring, timeouts, the minigame2.csv log, the map item, the bonus and how
 * question pairs are drawn. Responder reads the right side from GerenciadorMG2.infoAtual, answers
 * by arrow or numbered button, and runs two frames so the answer screen is up. Tests then press
 * Space or Return, or click prosseguir, to move on. Jogar plays all ten the same way and opens the
 * feedback screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Minigame2Tests
{
    /// <summary>Answers the question on screen, right or wrong, by key or button; the answer screen is then up.</summary>
    static void Responder(Jogo j, bool certo, bool botao = false)
    {
        // ladoCorreto is 0 or 1, so 1 - lado is the other side. Buttons are numbered from 1, so
        // side 0 is btn1.
        int lado = Jogo.Achar<GerenciadorMG2>().infoAtual.ladoCorreto, escolha = certo ? lado : 1 - lado;
        j.Fazer(botao ? "click btn" + (escolha + 1) : escolha == 0 ? "key LeftArrow" : "key RightArrow", "", "");
    }

    [Fact]
    public void Quiz_jogado_ate_o_fim_conta_pontos_grava_o_csv_e_volta_a_escolha()
    {
        using (var j = new Jogo("minigame2"))
        {
            j.Fazer("");
            Assert.Matches("pergunta: Escolha o alimento (mais|menos) processado", j.Tela());
            Responder(j, false);
            Assert.Contains("titulo: Resposta Incorreta", j.Tela());
            // The answer screens show what is taken: 3 points for a wrong answer and 5 for a
            // timeout.
            Assert.Contains("pontos: -3", j.Tela());
            Log log = Jogo.Achar<Log>();
            Assert.Equal(0, log.pontuacao); // never below 0
            // After Space, the second question is left unanswered until its timer runs out.
            j.Fazer("key Space", "", "", "wait 9.7");
            Assert.Contains("Tempo esgotado!", j.Saida);
            Assert.Contains("titulo: Tempo esgotado!", j.Tela());
            Assert.Contains("pontos: -5", j.Tela());
            j.Fazer("wait 10.2"); // the answer screen goes on by its time
            // Questions 3 to 10 are answered right by button, eight hits. Leaving each answer
            // screen alternates Return and prosseguir, so both ways are used.
            for (int i = 2; i < 10; i++)
            {
                Responder(j, true, true);
                if (i == 2) Assert.Contains("titulo: Resposta correta", j.Tela());
                if (i == 9) Assert.Contains("acertos: 8", j.Tela());
                j.Fazer(i % 2 == 0 ? "key Return" : "click prosseguir", "", "");
            }
            // 8 hits, 2 misses and 56 points. The misses took nothing below 0, so each hit is
            // worth 56 / 8 = 7.
            Assert.Equal((8, 2, 56), (log.totalAcertos, log.totalErros, log.pontuacao));
            j.Fazer("");
            Assert.Contains("txtInfo: Parabéns você conquistou o item mapa !!", j.Tela());
            // The inventory screen replaces the round counters.
            Assert.DoesNotContain("acertos:", j.Tela());
            j.Fazer("key Space", "", "", "");
            string tela = j.Tela();
            Assert.Contains("Nível: Básico / Quantidade de erros: 2 / Total de tempo: 100 segundos", tela);
            Assert.Contains("Item mágico: Mapa / Bonus: 0 / Pontuação: 56 / Total: 56", tela);
            Assert.Contains("Acertou 8 perguntas", tela);
            gameData dados = Jogo.Achar<gameData>();
            Assert.Equal(("56", "8", false, true), (dados.total_pontos, dados.velocidade, dados.isBonus, dados.isMapa));
            // One header line plus one line per question gives 11. Field 12 says whether the
            // answer was right: the miss, the timeout, then a hit.
            string[] linhas = j.Arquivo("minigame2.csv").TrimEnd().Split('\n');
            Assert.Equal(11, linhas.Length);
            Assert.StartsWith("Id;Nome;Idade;Fase;Nivel", linhas[0]);
            Assert.Equal(new[] { "False", "False", "True" }, linhas.Skip(1).Take(3).Select(l => l.Split(';')[12]));
            Assert.EndsWith(";10", linhas[2].TrimEnd()); // a timed-out answer counts the level's 10 seconds
            j.Fazer("click voltar");
            Assert.Equal("escolha_basico_2", j.Cena);
        }
    }

    /// <summary>Answers the ten questions all right or all wrong and goes on to the feedback screen.</summary>
    static gameData Jogar(Jogo j, bool certo)
    {
        // Each answer is followed by Space to leave its answer screen. The final Space leaves the
        // inventory screen for the feedback.
        j.Fazer("");
        for (int i = 0; i < 10; i++)
        {
            Responder(j, certo);
            j.Fazer("key Space", "", "");
        }
        j.Fazer("key Space", "", "", "");
        return Jogo.Achar<gameData>();
    }

    [Fact]
    public void Bonus_so_quando_todas_certas()
    {
        using (var j = new Jogo("minigame2"))
        {
            gameData dados = Jogar(j, true);
            // Ten hits at 7 points give 70, plus the 100 bonus, for a total of 170.
            Assert.Contains("Bonus: 100 / Pontuação: 70 / Total: 170", j.Tela());
            Assert.Equal(("170", "100", true), (dados.total_pontos, dados.bonus, dados.isBonus));
        }
    }

    [Fact]
    public void Sem_o_mapa_o_feedback_nao_o_da()
    {
        using (var j = new Jogo("minigame2"))
        {
            // With every answer wrong, the map is not won and the inventory text says so.
            gameData dados = Jogar(j, false);
            Assert.Contains("Item mágico: não conquistou", j.Tela());
            Assert.Equal((false, "Não conquistou o item mágico mapa !"), (dados.isMapa, dados.inventario));
        }
    }

    [Fact]
    public void Reiniciar_comeca_o_quiz_de_novo()
    {
        using (var j = new Jogo("minigame2"))
        {
            j.Fazer("");
            Responder(j, true);
            // reiniciar reloads the scene, so it is printed as loaded twice, and the score starts
            // again at 0.
            j.Fazer("click reiniciar", "");
            Assert.Equal(2, j.Saida.Split("[scene] minigame2").Length - 1);
            Assert.Equal(0, Jogo.Achar<Log>().pontuacao);
            Assert.Contains("perguntas: 10", j.Tela());
            Assert.Contains("[btn1]", j.Tela());
        }
    }

    [Fact]
    public void Cada_pergunta_junta_dois_alimentos_de_niveis_diferentes_com_o_lado_certo()
    {
        // The draw is random, so it is checked over 20 fresh games.
        for (int n = 0; n < 20; n++)
            using (new Jogo("minigame2").Fazer(""))
            {
                var perguntas = Jogo.Achar<GerenciadorMG2>().infoPergunta;
                Assert.Equal(10, perguntas.Count);
                // 20 distinct foods across the 10 pairs means no food is used twice.
                Assert.Equal(20, perguntas.SelectMany(p => p.alimento).Distinct().Count());
                // the right foods keep the cycle's rates: 4, 3 and 3 of each level
                var niveis = perguntas.Select(p => AlimentoInfo.valueOf(p.alimento[p.ladoCorreto] - 1).np).ToList();
                Assert.Equal(new[] { 4, 3, 3 }, new[] { 0, 1, 2 }.Select(np => niveis.Count(x => x == np)));
                foreach (RowPergunta p in perguntas)
                {
                    int certo = AlimentoInfo.valueOf(p.alimento[p.ladoCorreto] - 1).np;
                    int outro = AlimentoInfo.valueOf(p.alimento[1 - p.ladoCorreto] - 1).np;
                    // A "mais" question has its right food at a higher np level than the other,
                    // and a "menos" one at a lower level.
                    Assert.Equal(p.textoPergunta.Contains("mais"), certo > outro);
                    Assert.NotEqual(certo, outro);
                    // np1 and np2 store the np level of each side as text, in side order.
                    Assert.Equal((p.np1, p.np2), (AlimentoInfo.valueOf(p.alimento[0] - 1).np.ToString(), AlimentoInfo.valueOf(p.alimento[1] - 1).np.ToString()));
                }
            }
    }
}

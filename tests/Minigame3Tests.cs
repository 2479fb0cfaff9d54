/*
 * Plays the third minigame, where each food shown must be matched to its food group by picking the
 * left or right option. It checks scoring, the timeout, the mg3.csv log, the Pó Mágico item, the
 * feedback and the per-level food draw. Entrar opens mg3 through its choice screen, Responder
 * picks the side whose text equals grupo_alimentar, and Jogar plays ten rounds and opens the
 * feedback. Ouvintes uses reflection to read the private ouvintes list of a button's UnityEvent.
 * It counts the handlers, to check that a screen kept open for several frames does not add its
 * handler again.
 */
using System.Linq;
using Xunit;

public class Minigame3Tests
{
    /// <summary>Enters mg3 from escolha_basico_3.</summary>
    static Jogo Entrar() => new Jogo("escolha_basico_3").Fazer("", "click escolha_mg3_basico");

    /// <summary>Answers the food on screen right or wrong by the arrow of its side, and runs the frame that shows the answer screen.</summary>
    static void Responder(Jogo j, bool certo)
    {
        Controladormg3 c = Jogo.Achar<Controladormg3>();
        // The right side is the option whose text equals grupo_alimentar. The two checks make sure
        // exactly one option matches.
        bool esquerda = c.PerguntaA.text == c.grupo_alimentar;
        Assert.NotEqual(c.PerguntaA.text, c.PerguntaB.text);
        Assert.True(esquerda || c.PerguntaB.text == c.grupo_alimentar);
        j.Fazer("key " + (esquerda == certo ? "LeftArrow" : "RightArrow"), "");
    }

    /// <summary>How many handlers a click on the screen's button runs.</summary>
    static int Ouvintes(UnityEngine.GameObject tela) => ((System.Collections.IList)typeof(UnityEngine.Events.UnityEvent)
        .GetField("ouvintes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
        .GetValue(tela.GetComponentInChildren<UnityEngine.UI.Button>().onClick)).Count;

    /// <summary>Plays the ten foods, the first ones right, then opens the feedback screen.</summary>
    static void Jogar(Jogo j, int acertos)
    {
        // The first acertos rounds are answered right and the rest wrong, with Space leaving each
        // answer screen.
        for (int n = 0; n < 10; n++) { Responder(j, n < acertos); j.Fazer("key Space", ""); }
        j.Fazer("click continuar", "");
    }

    [Fact]
    public void Ciclo_inteiro_com_erro_certo_e_tempo_esgotado_ate_a_volta()
    {
        using (Jogo j = Entrar())
        {
            Assert.Equal("mg3", j.Cena);
            Controladormg3 c = Jogo.Achar<Controladormg3>();
            Assert.Contains("tempo: 10", j.Tela());
            Assert.Contains("rodadas: 10", j.Tela());
            string alimento = c.nome_alimento, grupo = c.grupo_alimentar;
            Assert.Contains("alimento: " + alimento, j.Tela());
            Assert.Contains("imagem_alimento: <" + c.indices_usados[0] + ">", j.Tela());

            Responder(j, false);
            // A wrong answer shows a message naming the food's real group, and the points stay at
            // 0.
            Assert.Contains("resposta: Ooops!!!. O alimento " + alimento + " pertence ao grupo de " + grupo + "!!!", j.Tela());
            Assert.Equal(0, c.pontos);
            j.Fazer("", "");
            Assert.Equal(1, Ouvintes(c.TelaE)); // the screen open for frames holds its button's handler once
            j.Fazer("click continuar");
            Responder(j, true);
            j.Fazer("", "");
            Assert.Equal(1, Ouvintes(c.TelaC));
            Assert.Contains("resposta: Parabéns!!!. O alimento " + c.nome_alimento + " pertence ao grupo de " + c.grupo_alimentar + "!!!", j.Tela());
            // A right answer is worth 7 points.
            Assert.Equal(7, c.pontos);
            // The third round is left to run past its 10 seconds; afterwards the counters read 7
            // points, one hit and one error.
            j.Fazer("key Space", "wait 10.5");
            Assert.Contains("resposta: Ooops!!!", j.Tela());
            Assert.Equal(new[] { 7, 1, 1 }, new[] { c.pontos, c.quantidade_acertos, c.quantidade_erros });
            j.Fazer("key Space", "");
            // Rounds 4 to 10 are all right, giving 8 hits in all and 8 × 7 = 56 points.
            for (int n = 3; n < 10; n++) { Responder(j, true); j.Fazer("click continuar", ""); }

            // The file has a header and nine rows for ten rounds. The row at index 3 carries Id 4,
            // so the timed-out third round wrote no row.
            string[] csv = j.Arquivo("mg3.csv").TrimEnd().Split('\n');
            Assert.Equal(10, csv.Length);
            Assert.StartsWith("Id;Nome;Idade;Fase;Nivel", csv[0]);
            Assert.Equal(new[] { "False", "True", "True" }, csv.Skip(1).Take(3).Select(l => l.Split(';')[9]));
            Assert.Equal("4", csv[3].Split(';')[0]);

            // The inventory screen shows only its message and the continuar button.
            Assert.Equal("info: Parabéns você conquistou o item  Pó Mágico\n[continuar]\n", j.Tela().Replace("\r", ""));
            Assert.Equal(1, Ouvintes(c.TelaInventario));
            j.Fazer("key Space", "", "");
            Assert.Equal(1, Ouvintes(Jogo.Achar<FeedBackMG3>().gameObject));
            string tela = j.Tela();
            foreach (string linha in new[] { "nivel: Nível: Básico", "total_erros: Total de Erros: 1", "total_tempo: Total de Tempo: 100 s.",
                "inventario: Inventario: Conquistou o item Pó Mágico !", "pontos: Pontos: 56", "bonustext: Bonus: não conquistou!",
                "total_pontos: Total Pontos: 56", "velocidade_inicial: Acertou 8 perguntas, sua velocidade máxima é 8." })
                Assert.Contains(linha, tela);
            gameData dados = Jogo.Achar<gameData>();
            // Points 56, one error, velocidade equal to the 8 hits, and the level name in lower
            // case.
            Assert.Equal(new[] { "56", "1", "8", "basico" }, new[] { dados.pontos, dados.total_de_erros, dados.velocidade, dados.nivel });
            Assert.True(dados.isPo);
            Assert.Contains("pulo_inicial: Economizou " + dados.pulo + " segundos", tela);

            j.Fazer("click continuar");
            Assert.Equal("escolha_basico_3", j.Cena);
        }
    }

    [Fact]
    public void Vindo_do_menu_o_sorteio_vai_para_o_GameData_que_fica()
    {
        using (var j = new Jogo("menu"))
        {
            // A save with three marks lets continuar open fase_3.
            System.IO.File.WriteAllText(System.IO.Path.Combine(j.Pasta, "save.csv"), "1,1,1,0,0");
            j.Fazer("", "click botao_continuar", "click fase_3", "click escolha_mg3_basico");
            Assert.Equal("mg3", j.Cena);
            Assert.Matches("alimento: \\w", j.Tela());
            Assert.Same(Jogo.Achar<gameData>(), AlimentoInfo.dados); // not a duplicate that removed itself
        }
    }

    /// <summary>
    /// Misses cost 5 each when no clamping applies. 7 hits give 7 × 7 − 3 × 5 = 34 and win the
    /// item, 6 hits give 42 − 20 = 22, and 10 hits give 70 plus the 100 bonus = 170.
    /// </summary>
    [Theory]
    [InlineData(6, "não conquistou", "não conquistou!", "22")]
    [InlineData(7, "Conquistou", "não conquistou!", "34")]
    [InlineData(10, "Conquistou", "Conquistado 100", "170")]
    public void Po_magico_com_7_acertos_e_bonus_com_10(int acertos, string item, string bonus, string total)
    {
        using (Jogo j = Entrar())
        {
            Jogar(j, acertos);
            string tela = j.Tela();
            Assert.Contains("inventario: Inventario: " + item + " o item Pó Mágico !", tela);
            Assert.Contains("bonustext: Bonus: " + bonus, tela);
            Assert.Contains("total_pontos: Total Pontos: " + total, tela);
            Assert.Equal(total, Jogo.Achar<gameData>().total_pontos);
        }
    }

    [Fact]
    public void Sorteio_do_ciclo_1_guarda_4_3_3_alimentos_distintos_de_cada_nivel()
    {
        using (Jogo j = new Jogo("escolha_basico_3").Fazer(""))
        {
            mg3Alimentos sorteio = Jogo.Achar<mg3Alimentos>();
            ListasAlimentos listas = Jogo.Achar<gameData>().alimentos;
            // The draw made on the choice screen is the same one stored in gameData's lists.
            Assert.Equal(sorteio.usados_taxa_in, listas.listaAlimentosIn);
            for (int vez = 0; vez < 20; vez++)
            {
                // Redraws 19 more times to check the counts and levels on repeated draws.
                if (vez > 0) sorteio.Lista_Alimentos();
                var niveis = new[] { sorteio.usados_taxa_in, sorteio.usados_taxa_pro, sorteio.usados_taxa_ultra };
                Assert.Equal(new[] { 4, 3, 3 }, niveis.Select(l => l.Length));
                Assert.Equal(10, niveis.SelectMany(l => l).Distinct().Count());
                for (int np = 0; np < 3; np++)
                    Assert.All(niveis[np], i => Assert.Equal(np.ToString(), sorteio.csvAlimentos.Find_item(i.ToString()).np));
            }
        }
    }

    [Fact]
    public void Ciclo_2_joga_os_15_alimentos_sorteados()
    {
        using (var j = new Jogo("escolha_basico_3"))
        {
            System.Action mg3 = UnityEngine.StandIn.Player.Layouts["mg3"];
            // The mg3 layout is wrapped so the controller gets cycle 2 right after the scene is
            // built. The original layout is put back in finally, so later tests get the plain
            // scene.
            UnityEngine.StandIn.Player.Layouts["mg3"] = () => { mg3(); Jogo.Achar<Controladormg3>().ciclo = "2"; }; // an intermediate level's scene
            try
            {
                // The draw also uses cycle 2, so mg3 runs for 15 rounds.
                Jogo.Achar<mg3Alimentos>().ciclo = "2";
                j.Fazer("", "click escolha_mg3_basico");
                Assert.Contains("rodadas: 15", j.Tela());
                for (int n = 0; n < 15; n++) { Responder(j, true); j.Fazer("click continuar", ""); }
                Assert.Contains("info: Parabéns", j.Tela());
            }
            finally { UnityEngine.StandIn.Player.Layouts["mg3"] = mg3; }
        }
    }

    [Fact]
    public void Grupo_de_cada_numero_e_o_nome_da_lista_de_respostas()
    {
        using (Jogo j = Entrar())
        {
            Controladormg3 c = Jogo.Achar<Controladormg3>();
            // Group numbers 1 to 8 map to vetor_respostas entries 0 to 7.
            for (int ga = 1; ga <= 8; ga++)
            {
                c.grupo_alimentar = ga.ToString();
                c.Mudanome_degrupo();
                Assert.Equal(c.vetor_respostas[ga - 1], c.grupo_alimentar);
            }
        }
    }
}

/*
 * Plays the platform levels plat1 to plat3 through Jogo, from the state the choice screen would
 * leave up to the result and performance screens, the CSV log and the save file. Fase seeds
 * Unity's random generator, sets the phase, fills gameData's food lists from the whole table split
 * by np, resets save.csv and deals with the intro; Coletar and Esperar then poll in half-second
 * waits for the random drops a test needs. The tests cover collecting and the door, failing by too
 * many ultra-processed foods or by time, the drop counters and collection percentage, the door
 * conditions, per-scene tuning, movement and meters, and the Diabete objects that push the player.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlataformaTests
{
    /// <summary>A level as the choice screen leaves it: the phase set, the food lists of a minigame's
    /// draw in gameData (here the whole table, by processing level) and the save file of "nivel".</summary>
    static Jogo Fase(string cena, int fase, string abrir = "key Space")
    {
        Random.InitState(8); // the drops are random; the tests read what fell, and a seed keeps a run repeatable
        var j = new Jogo(cena);
        gameData d = Jogo.Achar<gameData>();
        d.geral.fase = fase;
        var l = new[] { new List<int>(), new List<int>(), new List<int>() };
        // Item ids are one-based, hence item - 1 for the row; the row's np, 0 to 2, picks which of
        // the three lists gets the id.
        foreach (int item in AlimentoInfo.getList()) l[AlimentoInfo.valueOf(item - 1).np].Add(item);
        d.setListaAlimentos(l[0], l[1], l[2]);
        // All zeros, so a passed phase shows up as a changed first field.
        File.WriteAllText(Path.Combine(j.Pasta, "save.csv"), "0,0,0,0,0");
        // A frame, then the key that closes the intro (or a short wait that leaves it open), then
        // one more frame so play has begun.
        return j.Fazer("", abrir, "");
    }

    /// <summary>
    /// Rows are looked up by item - 1, as in Fase.
    /// </summary>
    static int Np(Alimento a) => AlimentoInfo.valueOf(a.item - 1).np;

    /// <summary>Waits for the drops until the food that `collide Alimento` takes (the nearest) has
    /// one of the levels np, collects it and returns its item.</summary>
    static int Coletar(Jogo j, params int[] np)
    {
        // Up to 200 half-second waits, about 100 s of game time, before failing the test.
        for (int i = 0; i < 200; i++)
        {
            Vector3 p = GameObject.FindWithTag("Player").transform.position;
            // Only the drop nearest the player is checked, since that is the one the collide
            // command takes; a farther drop of a wanted np is not taken until it becomes the
            // nearest.
            Alimento a = Object.FindObjectsOfType<Alimento>().OrderBy(x => Vector3.Distance(x.transform.position, p)).FirstOrDefault();
            if (a != null && np.Contains(Np(a))) { j.Fazer("collide Alimento"); return a.item; }
            j.Fazer("wait 0.5");
        }
        throw new Xunit.Sdk.XunitException("nenhum alimento de np " + string.Join(",", np));
    }

    static void Esperar(Jogo j, string tag)
    {
        // Polls every half second for up to 100 s until an object with the tag exists, without
        // failing if none appears.
        for (int i = 0; i < 200 && GameObject.FindWithTag(tag) == null; i++) j.Fazer("wait 0.5");
    }

    [Fact]
    public void Fase_coleta_alimentos_e_agua_passa_pela_porta_e_grava_log_e_save()
    {
        using (Jogo j = Fase("plat1", 1))
        {
            Player1 p = Jogo.Achar<Player1>();
            Assert.DoesNotContain("objetivo", j.Tela());
            // A first food of np 0 counts as in natura for 10 points, np 1 as processed for 3.
            int primeiro = Coletar(j, 0, 1), np = AlimentoInfo.valueOf(primeiro - 1).np;
            Assert.Equal(np == 0 ? (1, 0, 10) : (0, 1, 3), (p.In, p.Pro, p.pontuacao));
            Esperar(j, "Agua");
            j.Fazer("collide Agua");
            // The HUD shows plat1's goals, 10 in natura and 5 processed, next to the count.
            Assert.Contains(np == 0 ? "in_natura: 1/10\n" : "processados: 1/5\n", j.Tela());
            Assert.Contains("agua: 1\n", j.Tela());
            Object.Instantiate(Jogo.Achar<InstanciadorBruxa>().refSedentario); // as plat4's spawner drops it
            j.Fazer("collide Sedentario");
            while (p.In < 10 || p.Pro < 5) Coletar(j, 0, 1);
            // The water and sedentary item leave the score at 10 per in natura plus 3 per
            // processed, e.g. 10 and 5 give 115.
            Assert.Equal(10 * p.In + 3 * p.Pro, p.pontuacao);
            // Meeting the goals is not enough for the door here; P is pressed, with a frame after
            // each, until condicaoPorta holds, at most ten times.
            for (int i = 0; i < 10 && !p.condicaoPorta; i++) j.Fazer("key P", "");
            // The first touch opens the door and shows its magic element; the second, with a frame
            // after, ends the phase.
            j.Fazer("collide Porta");
            Assert.True(p.portaAberta && p.porta.GetComponent<porta>().GOElementoMagico.activeSelf);
            j.Fazer("collide Porta", "");
            Assert.Contains("titulo: Parabéns! /  Você concluiu a primeira fase!", j.Tela());
            j.Fazer("click ver_desempenho");
            string tela = j.Tela();
            Assert.Contains("In Natura ou Minimamente Processados.: " + p.In + "    [OK]", tela);
            Assert.Contains("rotulo_continuar: Prosseguir", tela);

            // Split on '\n', so the trailing line break yields an empty last element.
            string[] csv = j.Arquivo("plat1.csv").Split('\n');
            Assert.StartsWith("Data;Id;Nome;Nivel;Id Alimento;Descricao;NP;GA;Kcal", csv[0]);
            string nome = Jogo.Achar<LogPlat1>().removerAcentos(AlimentoInfo.valueOf(primeiro - 1).nome);
            // Names are logged without accents, through the logger's own removerAcentos; a food
            // row holds its id, name and np, with ---- in the GA column.
            Assert.Contains(";" + primeiro + ";" + nome + ";" + np + ";----;", csv[1]);
            // Rows follow the order of collection: the first food, then the water, then the
            // sedentary item.
            Assert.Contains(";----;Garrafa de agua;----;----;", csv[2]);
            Assert.Contains(";----;Sedentario;----;----;", csv[3]);
            Assert.Equal(p.In + p.Pro + 4, csv.Length); // one header, a row an item, the water and the sedentary item, the last line break
            // Passing phase 1 sets the first save field to 1.
            Assert.Equal("1,0,0,0,0", j.Arquivo("save.csv"));
            j.Fazer("click continuar");
            Assert.Equal("escolha_basico_2", j.Cena);
        }
    }

    [Fact]
    public void Ultraprocessados_demais_reprovam_e_o_menu_volta()
    {
        using (Jogo j = Fase("plat3", 3))
        {
            Player1 p = Jogo.Achar<Player1>();
            // Any np is taken until the feedback controller appears, which happens once the sixth
            // ultra-processed food is taken in plat3.
            int ultimo = 0;
            while (!Jogo.Achar<PlatFeedBackControl>()) ultimo = Coletar(j, 0, 1, 2);
            Assert.Equal((6, 2), (p.Ultra, AlimentoInfo.valueOf(ultimo - 1).np)); // maxUltra 5 is allowed, as the door allows it
            j.Fazer("");
            Assert.Contains("titulo: Ops! / Você não conseguiu passar para a próxima fase!", j.Tela());
            // Header at index 0 and one row per food, with no water taken, so index In + Pro +
            // Ultra is the last food; e.g. 3 + 2 + 6 gives row 11.
            Assert.Contains(";" + ultimo + ";", j.Arquivo("plat3.csv").Split('\n')[p.In + p.Pro + p.Ultra]);
            j.Fazer("click ver_desempenho");
            // The arrow marks the rule that failed.
            Assert.Contains("Ultraprocessados: 6    [X] <==", j.Tela());
            Assert.Contains("rotulo_continuar: Reniciar Fase", j.Tela());
            j.Fazer("click menu");
            Assert.Equal("menu", j.Cena);
        }
    }

    [Fact]
    public void Tempo_esgotado_reprova_e_o_desempenho_marca_OK_e_X_pelas_regras_da_fase()
    {
        // Waiting instead of pressing Space leaves the start screen up, so play begins from the
        // jogar button.
        using (Jogo j = Fase("plat2", 2, "wait 0.1"))
        {
            j.Fazer("click jogar", "");
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(j.Saida, "CLICKO")); // one click, one start
            // Three P presses take kcal to -100 and hidra to -40 before the clock runs down.
            j.Fazer("key P", "", "key P", "", "key P", "wait 359");
            // After 359 s there is no result yet; within 1.5 s more the time runs out and the
            // phase fails.
            Assert.False(Jogo.Achar<PlatFeedBackControl>());
            j.Fazer("wait 1.5");
            Assert.Equal(0, Jogo.Achar<PlatFeedBackControl>().log.passouFase);
            Assert.Contains("titulo: Ops!", j.Tela());
            j.Fazer("click ver_desempenho");
            string tela = j.Tela();
            // Each line pairs a meter with [OK] or [X] by plat2's rules: hidra at -40 passes while
            // kcal and PA at -100 fail, the timer carries the arrow as the failing cause, and the
            // collection percent is marked [X].
            foreach (string linha in new[] { "Processados.: 0    [X]", "Processados: 0    [X]", "Ultraprocessados: 0    [OK]",
                "Kcal: -100    [X]", "Hidra: -40    [OK]", "PA: -100    [X]", "Cronometro: 0    [X] <==", "%    [X]\n" })
                Assert.Contains(linha, tela);
            // No line containing Glic is shown for plat2.
            Assert.DoesNotContain("Glic", tela);
            // Continue leads to the choice screen even after failing.
            j.Fazer("click continuar");
            Assert.Equal("escolha_basico_2", j.Cena);
        }
    }

    [Fact]
    public void Magos_soltam_de_5s_contam_totais_por_nivel_e_o_percentual_de_coleta_segue_a_formula()
    {
        using (Jogo j = Fase("plat1", 1))
        {
            // Drops begin at 5 s, so none exist at 4.8 s.
            j.Fazer("wait 4.8");
            Assert.Empty(Object.FindObjectsOfType<Alimento>());
            // By 18.8 s the totals count every drop so far, and each is still on screen, so the
            // counts per np match.
            j.Fazer("wait 14");
            Alimento[] caidos = Object.FindObjectsOfType<Alimento>();
            Geral g = Jogo.Achar<gameData>().geral;
            Assert.Equal(caidos.Count(a => Np(a) == 0), g.totalIn);
            Assert.Equal(caidos.Count(a => Np(a) == 1), g.totalPro);
            Assert.Equal(caidos.Count(a => Np(a) == 2), g.totalUltra);

            Coletar(j, 0, 1, 2);
            Coletar(j, 0, 1, 2);
            int antes; // until a frame whose drops did not follow Player1's Update
            do { antes = g.totalIn + g.totalPro + g.totalUltra; j.Fazer(""); } while (antes != g.totalIn + g.totalPro + g.totalUltra);
            Player1 p = Jogo.Achar<Player1>();
            // Collected foods are weighted 10, 5 and -15 against the same weights of the totals
            // dropped; e.g. 1 in natura and 1 processed of totals 3, 2 and 1 give (10 + 5) / (30 +
            // 10 + 15) = 0.2727.
            float esperado = (10f * p.In + 5 * p.Pro - 15 * p.Ultra) / (10 * g.totalIn + 5 * g.totalPro + 15 * g.totalUltra);
            Assert.Equal(esperado, g.eficienciaColeta, 5);
            Assert.Equal(esperado, p.percentualColetaAlimentos, 5);
            // 15 s later the first drop seen is gone, collected or expired; Unity's overloaded
            // bool reads a destroyed object as false.
            j.Fazer("wait 15");
            Assert.False(caidos[0]);
        }
    }

    [Fact]
    public void Porta_so_abre_nas_condicoes_no_primeiro_toque_e_passa_no_segundo()
    {
        using (Jogo j = Fase("plat1", 1))
        {
            File.WriteAllText(Path.Combine(j.Pasta, "save.csv"), "1,0,0,0,0"); // phase 1 played before
            Player1 p = Jogo.Achar<Player1>();
            j.Fazer("collide Porta");
            Assert.False(p.condicaoPorta || p.portaAberta);
            // The key combination puts the counters past plat1's goals, at 11, 6 and 0, which
            // meets the door condition.
            j.Fazer("key Alpha1+Alpha9+Alpha0");
            Assert.True(p.condicaoPorta);
            Assert.Equal((11, 6, 0), (p.In, p.Pro, p.Ultra));
            j.Fazer("key P", "", "key P", "", "key P", "");
            Assert.False(p.condicaoPorta); // kcal -100
            // With the condition lost, touching the door neither opens it nor shows the element.
            j.Fazer("collide Porta");
            Assert.False(p.portaAberta || p.porta.GetComponent<porta>().GOElementoMagico.activeSelf);
            // Restoring the condition lets the next touch open the door; passing takes one more
            // touch.
            j.Fazer("key Alpha1+Alpha9+Alpha0", "collide Porta");
            Assert.True(p.portaAberta && p.porta.GetComponent<porta>().GOElementoMagico.activeSelf);
            Assert.False(Jogo.Achar<PlatFeedBackControl>());
            j.Fazer("collide Porta");
            Assert.Equal(1, Jogo.Achar<PlatFeedBackControl>().log.passouFase);
            Assert.Equal("1,0,0,0,0", j.Arquivo("save.csv")); // phase 2 stays closed
        }
    }

    /// <summary>
    /// The scene name alone sets the goals, the ultra limit, speed and jump force; every case runs
    /// with fase 1, so the phase number plays no part.
    /// </summary>
    [Theory]
    [InlineData("plat1", 10, 5, 15, 2.4f, 160f)]
    [InlineData("plat2", 15, 5, 10, 2.3f, 156f)]
    [InlineData("plat3", 15, 5, 5, 2.2f, 152f)]
    public void Rebalanceamento_pelo_nome_da_fase(string cena, int minIn, int minPro, int maxUltra, float velocidade, float forca)
    {
        using (Fase(cena, 1))
        {
            Player1 p = Jogo.Achar<Player1>();
            Assert.Equal((minIn, minPro, maxUltra), (p.minIn, p.minPro, p.maxUltra));
            Assert.Equal(velocidade, p.velocidade, 4);
            Assert.Equal(forca, p.force, 3);
        }
    }

    [Fact]
    public void Setas_andam_espaco_pula_e_polichinelo_baixa_os_medidores_ate_o_alerta()
    {
        using (Jogo j = Fase("plat1", 1))
        {
            Player1 p = Jogo.Achar<Player1>();
            Color antes = p.texto_tempo.color;
            j.Fazer("");
            Assert.True(antes == Color.red ^ p.texto_tempo.color == Color.red); // the time blinks for its first 3 s
            j.Fazer("key P", "", "key P", "", "key P");
            // Three P presses lower kcal to -100 and hidra to -40.
            Assert.Equal((-100f, -40f), (p.kcal.value, p.hidra.value));
            // After 1.1 s the alerts light, kcal with <cor20> and hidra with <cor1>, and the kcal
            // alert plays its sound.
            j.Fazer("wait 1.1");
            string tela = j.Tela();
            Assert.Contains("alerta_kcal: <cor20>", tela);
            Assert.Contains("alerta_hidra: <cor1>", tela);
            Assert.True(GameObject.Find("alerta_kcal").GetComponent<AudioSource>().isPlaying);
            j.Fazer("key P", "key RightArrow 1");
            // One second to the right at plat1's speed 2.4, starting from x 0, ends at x 2.4.
            Assert.Equal(2.4f, p.transform.position.x, 3);
            j.Fazer("key LeftArrow 0.5");
            Assert.True(p.transform.position.x < 2.4f);
            // Walking left turns the player round, to 180 degrees about y.
            Assert.Equal(180f, p.transform.eulerAngles.y);
            float glic = p.glic.value;
            j.Fazer("wait 0.5");
            Assert.Equal(glic, p.glic.value); // standing still drains no meter
            // By now the timer's blink is over and its color is back to the original.
            Assert.Equal(Jogo.Achar<TrocaCorTexto>().cor_original, p.texto_tempo.color);
            j.Fazer("key Space");
            // Space sets the jump flag, which clears within half a second.
            Assert.True(p.isJumped);
            j.Fazer("wait 0.5");
            Assert.False(p.isJumped);
        }
    }

    [Fact]
    public void Kcal_alto_acorda_uma_diabete_por_vez_que_empurra_o_jogador()
    {
        using (Jogo j = Fase("plat1", 1))
        {
            Player1 p = Jogo.Achar<Player1>();
            while (p.kcal.value < 80) Coletar(j, 0, 1, 2);
            // Raising kcal to 80 by eating wakes exactly one Diabete.
            Assert.Single(GameObject.FindGameObjectsWithTag("Diabete"));
            float x = p.transform.position.x;
            j.Fazer("collide Diabete");
            // Touching it pushes the player 1.5 units along x, in either direction.
            Assert.Equal(1.5f, System.Math.Abs(p.transform.position.x - x), 3);
            // P lowers kcal, so the loop below has to eat again, and the next rise to 80 adds a
            // second Diabete, one per rise.
            j.Fazer("key P");
            while (p.kcal.value < 80) Coletar(j, 0, 1, 2);
            Assert.Equal(2, GameObject.FindGameObjectsWithTag("Diabete").Length);
        }
    }
}

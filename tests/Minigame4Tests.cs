/*
 * Drives the mg4 food-group minigame through Jogo, which plays frames for each command string
 * given to Fazer and renders the visible UI as text through Tela. Alimentos rebuilds the answer
 * key from the round's drawn groups in ListasMG4, so the tests can pick right and wrong foods
 * without knowing the random draw. The tests cover one dragged round with its judging and restart,
 * a full forty-answer game up to the scene change, the potion threshold on preset counters, and
 * the shape of the draw itself.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Minigame4Tests
{
    /// <summary>
    /// Indexed by a food's ga minus one, so ga 1 maps to "Carboidrato"; the round draw only uses
    /// indexes 0 to 6, so the last name is never asked.
    /// </summary>
    static readonly string[] Grupos = { "Carboidrato", "Proteína", "Lipídio", "Hortaliça", "Fruta", "Extrato", "Guloseima", "Hidratante" };

    /// <summary>The foods on screen whose group was asked (certos) or not, by dragger name.</summary>
    static string[] Alimentos(bool certos)
    {
        // Read on every call, so after Space starts a new round the key follows the new draw.
        int[] grupos = Jogo.Achar<ListasMG4>().grupos;
        // Empty-slot draggers are skipped; a food counts as right when its ga minus one is one of
        // the drawn group indexes, and the result lists dragger names for the drag commands.
        return Object.FindObjectsOfType<UIElementDragger>().Where(d => !d.emptySlot)
            .Where(d => grupos.Contains(AlimentoInfo.valueOf(d.item).ga - 1) == certos).Select(d => d.name).ToArray();
    }

    static Vector3 Posicao(string nome) => GameObject.Find(nome).transform.position;

    [Fact]
    public void Rodada_arrastada_julga_certos_e_errados_e_espaco_recomeca()
    {
        using (var j = new Jogo("mg4"))
        {
            j.Fazer("");
            // The prompt names the three drawn groups, each a single word, joined by "e".
            Assert.Matches("^textoGrupos: Selecione Grupos Alimentares: / \\S+ e \\S+ e \\S+\n", j.Tela());
            string[] certos = Alimentos(true), errados = Alimentos(false);
            // Two foods of each of the three groups, as the draw test below checks.
            Assert.Equal(6, certos.Length);
            Vector3 inicio = Posicao(certos[0]);
            // Dropping onto a label that is no answer slot sends the food back to where it
            // started.
            j.Fazer($"drag {certos[0]} textoGrupos");
            Assert.Equal(inicio, Posicao(certos[0]));
            // A drop on a slot snaps the food there, shows its name, colours the slot with cverde
            // and moves an empty placeholder into the place the food left.
            j.Fazer($"drag {certos[0]} resposta1");
            AlimentoInfo.Row r = AlimentoInfo.valueOf(GameObject.Find(certos[0]).GetComponent<UIElementDragger>().item);
            Assert.Contains($"textoNomeAlimento: {r.nome}", j.Tela());
            Assert.Equal(Posicao("resposta1"), Posicao(certos[0]));
            Assert.Equal(inicio, Posicao("vazio1"));
            Assert.Equal(Jogo.Achar<sheetScript>().cverde, GameObject.Find("resposta1").GetComponent<Image>().color);
            // Two right and two wrong answers fill the four slots; each slot gets a smile or a sad
            // face, and the first also names the group of its food.
            j.Fazer($"drag {certos[1]} resposta2", $"drag {errados[0]} resposta3", $"drag {errados[1]} resposta4");
            string tela = j.Tela();
            Assert.Contains("smile1: <smile>\ngrupo1: " + Grupos[r.ga - 1], tela);
            Assert.Contains("smile2: <smile>", tela);
            Assert.Contains("smile3: <sad>", tela);
            Assert.Contains("smile4: <sad>", tela);
            Assert.Contains("[btnProsseguir]", tela);
            ControleMg4 c = Jogo.Achar<ControleMg4>();
            // A further drop on a filled slot changes neither the tally nor the food already
            // there, so the counts stay at two and two.
            j.Fazer($"drag {certos[2]} resposta1");
            Assert.Equal((2, 2), (c.contadorAcertos, c.contadorErros));
            Assert.Equal(Posicao("resposta1"), Posicao(certos[0]));
            // Space starts a new round: foods go back to their places, the faces are cleared and
            // six right foods are drawn again.
            j.Fazer("key Space");
            Assert.Equal(inicio, Posicao(certos[0]));
            Assert.DoesNotContain("smile", j.Tela());
            Assert.Equal(6, Alimentos(true).Length);
        }
    }

    [Fact]
    public void Quarenta_respostas_levam_ao_inventario_ao_feedback_e_a_escolha()
    {
        using (var j = new Jogo("mg4"))
        {
            j.Fazer("");
            // Ten rounds of four right answers give the forty answers the game runs to; Space is
            // pressed only between rounds, since after the tenth the result comes on the next
            // frame.
            for (int rodada = 0; rodada < 10; rodada++)
            {
                string[] certos = Alimentos(true);
                for (int i = 0; i < 4; i++) j.Fazer($"drag {certos[i]} resposta{i + 1}");
                if (rodada < 9) j.Fazer("key Space");
            }
            j.Fazer("");
            // Forty hits with no errors grant the potion and enable the first character.
            Assert.Equal("textoInventario: Parabéns você conquistou o item Poção Mágica !!! .\n[botaoTelaInventario]\n", j.Tela());
            Assert.True(Jogo.Achar<ControleMg4>().personagens[0].enabled);
            // The short wait lets the feedback screen come up; with 40 hits its speed line reads
            // 10.
            j.Fazer("key Space", "wait 0.1");
            Assert.Equal("textoFeedback: Nível: Basico  / Quantidade de erros: 0 / Item mágico: Poção Mágica / Bonus: Conquistado  / " +
                "Acertou 40 Alimentos, sua / velocidade máxima é 10. / \n", j.Tela());
            j.Fazer("key Space");
            Assert.Equal("escolha_basico_4", j.Cena);
        }
    }

    /// <summary>
    /// 27 of 40 falls one short of the potion and 28 earns it; neither reaches the 40 the bonus
    /// needs, so both show "Nao Conquistado".
    /// </summary>
    [Theory]
    [InlineData(27, false, "Item mágico:  ", "Bonus: Nao Conquistado")]
    [InlineData(28, true, "Item mágico: Poção Mágica", "Bonus: Nao Conquistado")]
    public void Pocao_a_partir_de_28_acertos_e_bonus_so_com_40(int acertos, bool vence, string item, string bonus)
    {
        using (var j = new Jogo("mg4"))
        {
            ControleMg4 c = Jogo.Achar<ControleMg4>();
            // Setting both counters to sum to forty before the first frame makes that frame show
            // the result at once, with no dragging.
            c.contadorAcertos = acertos;
            c.contadorErros = 40 - acertos;
            j.Fazer("");
            Assert.Equal(vence, c.personagens[0].enabled);
            // On a loss the second character and the lock image are shown instead.
            Assert.Equal(!vence, c.personagens[1].enabled && c.bloqueado.enabled);
            Assert.Contains(vence ? "Poção Mágica" : "Ops,você não conquistou", j.Tela());
            string tela = j.Fazer("key Space", "wait 0.1").Tela();
            Assert.Contains(item + " / " + bonus, tela);
            Assert.Contains($"Quantidade de erros: {40 - acertos} /", tela);
        }
    }

    [Fact]
    public void Sorteio_da_rodada_tem_tres_grupos_dois_alimentos_de_cada_e_dez_de_outros_sem_repetir()
    {
        using (new Jogo("mg4"))
        {
            ListasMG4 l = Jogo.Achar<ListasMG4>();
            // The draw is random, so run() is repeated 200 times to reach rare draws.
            for (int n = 0; n < 200; n++)
            {
                l.run();
                // Three distinct groups, all within indexes 0 to 6.
                Assert.Equal(3, l.grupos.Distinct().Count(g => g >= 0 && g < 7));
                Assert.Equal(16, l.listaAlimentos.Distinct().Count());
                int[] ga = l.listaAlimentos.Select(a => AlimentoInfo.valueOf(a).ga - 1).ToArray();
                // The first six foods come in pairs per group through i / 2: i 0 and 1 take
                // grupos[0], 2 and 3 grupos[1], 4 and 5 grupos[2].
                for (int i = 0; i < 6; i++) Assert.Equal(l.grupos[i / 2], ga[i]);
                // The other ten of the sixteen belong to none of the drawn groups.
                Assert.DoesNotContain(ga.Skip(6), g => l.grupos.Contains(g));
            }
        }
    }
}

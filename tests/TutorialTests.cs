/*
 * Walks the platform tutorial scene through its signs, counted by ControlePlacas.estado, with
 * Jogo. Comecar closes the three opening signs with Return and plays two frames, after which the
 * player may move. The tests follow the steps to the door and plat1, check that food and water are
 * ignored out of turn, show a food's name with Ctrl nearby, and cover skipping the tutorial and
 * leaving with Escape.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
    static Jogo Comecar()
    {
        var j = new Jogo("TutorialPlataforma");
        j.Fazer("key Return", "key Return", "key Return", "", "");
        Assert.True(Jogo.Achar<ControlePlacas>().playerCanMove);
        return j;
    }

    [Fact]
    public void Tutorial_passo_a_passo_ate_a_porta_e_plat1()
    {
        using (Jogo j = Comecar())
        {
            ControlePlacas c = Jogo.Achar<ControlePlacas>();
            PlayerPlatTutorial p = Jogo.Achar<PlayerPlatTutorial>();
            // The first food taken is the ultra-processed one: kcal jumps to 100, hidra falls to
            // -10 and the polichinelo sign shows.
            j.Fazer("collide Alimento", "");
            Assert.Contains("placa_polichinelo:", j.Tela());
            Assert.Equal((2, 100f, -10f, "1"), (c.estado, p.kcal.value, p.hidra.value, p.texto_ultra.text));
            // During that sign the player cannot walk, so x stays 0, and two P presses with no
            // frame between count once.
            j.Fazer("key P", "key P", "key RightArrow 0.5");
            Assert.Equal((2, 0f, 1), (c.estado, p.transform.position.x, p.contaPolichinelos));
            // A second counted P press brings kcal to 0 and hidra to -50, then the water sign
            // shows.
            j.Fazer("key P", "", "");
            Assert.Contains("placa_agua:", j.Tela());
            Assert.Equal((3, 0f, -50f), (c.estado, p.kcal.value, p.hidra.value));
            // Water raises hidra by 40 to -10, and Return moves on to estado 5.
            j.Fazer("collide Agua", "", "key Return", "");
            Assert.Equal((5, -10f, "1"), (c.estado, p.hidra.value, p.texto_agua.text));
            // Two more foods, with a sign closed between them, give one in natura and one
            // processed, scoring 10 + 3 = 13.
            j.Fazer("collide Alimento", "", "key Return", "", "collide Alimento", "");
            Assert.Contains("placa_processado:", j.Tela());
            Assert.Equal((8, "1", "1", "13"), (c.estado, p.texto_min.text, p.texto_pro.text, p.texto_score.text));
            // The door leads to plat1 with fase set to 1.
            j.Fazer("key Return", "", "collide Porta");
            Assert.Equal(("plat1", 1), (j.Cena, Jogo.Achar<gameData>().geral.fase));
        }
    }

    [Fact]
    public void Alimento_e_agua_fora_de_vez_nao_sao_coletados()
    {
        using (var j = new Jogo("TutorialPlataforma"))
        {
            ControlePlacas c = Jogo.Achar<ControlePlacas>();
            PlayerPlatTutorial p = Jogo.Achar<PlayerPlatTutorial>();
            // Before the signs are closed, touching food or water changes nothing and the food
            // stays.
            j.Fazer("", "collide Alimento", "collide Agua");
            Assert.Equal((0, 0, 0f), (c.estado, p.Ultra, p.agua));
            Assert.NotNull(GameObject.Find("alimento_ultraprocessado"));
            // Once play starts only the ultra-processed food can be taken, scoring 0; the in
            // natura one is refused until its turn.
            j.Fazer("key Return", "key Return", "key Return", "", "", "collide Alimento", "", "collide Alimento");
            Assert.Equal((2, 1, 0, 0), (c.estado, p.Ultra, p.In, p.pontuacao));
            Assert.NotNull(GameObject.Find("alimento_in_natura"));
            Assert.Equal("0", p.texto_min.text);
        }
    }

    [Fact]
    public void Ctrl_perto_do_alimento_mostra_o_nome()
    {
        using (Jogo j = Comecar())
        {
            // Far from the food, Ctrl shows an empty name.
            j.Fazer("key LeftControl");
            Assert.Contains("nome_ultraprocessado: \n", j.Tela());
            j.Fazer("key RightArrow 1");
            float pa = Jogo.Achar<PlayerPlatTutorial>().pa.value;
            j.Fazer("key LeftControl");
            // After walking right for a second, Ctrl shows the nearby food's name, which clears on
            // the next frame.
            Assert.Contains("nome_ultraprocessado: Refrigerante", j.Tela());
            j.Fazer("");
            Assert.Contains("nome_ultraprocessado: \n", j.Tela());
            Assert.Equal(pa, Jogo.Achar<PlayerPlatTutorial>().pa.value); // standing still drains no meter
        }
    }

    [Fact]
    public void Pular_leva_a_plat1_e_Escape_ao_menu()
    {
        using (var j = new Jogo("TutorialPlataforma"))
        {
            // Skipping goes straight to plat1 from the first sign.
            j.Fazer("", "click pular_tutorial");
            Assert.Equal("plat1", j.Cena);
        }
        using (Jogo j = Comecar())
        {
            j.Fazer("key Escape");
            Assert.Equal("menu", j.Cena);
        }
    }
}

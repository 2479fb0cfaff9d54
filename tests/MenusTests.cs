/*
 * Walks the menu scenes by clicks and keys and checks which scene each control loads. It also
 * checks how save.csv drives the new-game and continue paths, the gates and panels of the choice
 * screens, the food dropdown and the mute toggle. Each test starts from a named scene and reads
 * the outcome through Jogo.Cena and the printed screen.
 */
using System.IO;
using Xunit;

public class MenusTests
{
    [Fact]
    public void Botao_do_menu_carrega_sua_cena()
    {
        using (var j = new Jogo("menu"))
        {
            // From the menu, credits open on a click, and Space returns to the menu.
            j.Fazer("", "click menu_creditos");
            Assert.Equal("creditos", j.Cena);
            j.Fazer("key Space");
            Assert.Equal("menu", j.Cena);
            j.Fazer("click menu_sair", "click gameover_creditos", "click creditos_fim"); // "gameover": scene names match in any case
            Assert.Equal("GameOver", j.Cena);
            j.Fazer("click gameover_sair");
            // The quit button ends the game, which Player records in Saiu.
            Assert.True(UnityEngine.StandIn.Player.Saiu);
        }
    }

    [Fact]
    public void Novo_jogo_pelo_nivel_grava_o_save_zerado_e_abre_a_fase_1()
    {
        using (var j = new Jogo("menu"))
        {
            Directory.CreateDirectory(j.Pasta);
            // A save with marks is written first, so that resetting it to five zeros can be seen.
            File.WriteAllText(Path.Combine(j.Pasta, "save.csv"), "1,1,1,0,0");
            j.Fazer("", "click menu_nivel");
            Assert.Equal("0,0,0,0,0", j.Arquivo("save.csv"));
            j.Fazer("click escolha_basico_1");
            Assert.Equal("escolha_basico_1", j.Cena);
            Assert.Contains("descricao: Nível básico - Fase 1", j.Tela());
        }
    }

    [Fact]
    public void Continuar_so_com_save_e_abre_tantas_fases_quantas_marcas()
    {
        using (var j = new Jogo("menu"))
        {
            // With no save.csv, the continue button is shown off and clicking it leaves the menu
            // in place.
            j.Fazer("", "click botao_continuar");
            Assert.Equal("menu", j.Cena);
            Assert.Contains("[botao_continuar off]", j.Tela());

            // A save with two marks opens phases 1 and 2, and fase_3 stays off and does not load.
            File.WriteAllText(Path.Combine(j.Pasta, "save.csv"), "1,1,0,0,0");
            // The save is written after the menu is up, so the test goes through menu_historia and
            // Space before clicking continue.
            j.Fazer("click menu_historia", "key Space", "click botao_continuar");
            Assert.Equal("seleciona_fases", j.Cena);
            string tela = j.Tela();
            Assert.Contains("[fase_2]", tela);
            Assert.Contains("[fase_3 off]", tela);
            j.Fazer("click fase_3");
            Assert.Equal("seleciona_fases", j.Cena);
            j.Fazer("click fase_2");
            Assert.Equal("escolha_basico_2", j.Cena);
        }
    }

    [Fact]
    public void Portao_da_escolha_e_chave_desconhecida_nao_carregam()
    {
        using (var j = new Jogo("escolha_basico_3"))
        {
            j.Fazer("");
            Menu menu = Jogo.Achar<Menu>();
            // Screen 2 with fase 1 keeps mg3 closed, and LoadScene with an unknown key loads
            // nothing either.
            menu.telaEscolhaAtual = 2;
            menu.dados.geral.fase = 1;
            j.Fazer("click escolha_mg3_basico");
            menu.LoadScene("nada");
            j.Fazer("");
            Assert.Equal("escolha_basico_3", j.Cena);
            // Once fase reaches 2, the same click opens mg3.
            menu.dados.geral.fase = 2;
            j.Fazer("click escolha_mg3_basico");
            Assert.Equal("mg3", j.Cena);
        }
    }

    [Fact]
    public void Escolha_do_minigame_4_marca_a_fase_4_e_zera_o_nivel()
    {
        using (var j = new Jogo("escolha_basico_4"))
        {
            j.Fazer("");
            gameData dados = Jogo.Achar<Menu>().dados;
            dados.geral.nivel = 2;
            j.Fazer("click escolha_mg4_basico");
            Assert.Equal("mg4", j.Cena);
            // Choosing minigame 4 sets fase to 4 and resets nivel from 2 to 0.
            Assert.Equal(new[] { 4, 0 }, new[] { dados.geral.fase, dados.geral.nivel });
        }
    }

    [Fact]
    public void Setas_trocam_os_paineis_dando_a_volta()
    {
        using (var j = new Jogo("escolha_basico_4"))
        {
            // LeftArrow from the minigame panel wraps around to the platform panel. RightArrow
            // brings back the minigame panel and hides the platform one.
            j.Fazer("", "key LeftArrow");
            Assert.Contains("[escolha_plat4_basico]", j.Tela());
            j.Fazer("key RightArrow");
            Assert.Contains("[escolha_mg4_basico]", j.Tela());
            Assert.DoesNotContain("plat4", j.Tela());
        }
    }

    [Fact]
    public void Dropdown_carrega_a_descricao_e_a_opcao_0_nada()
    {
        using (var j = new Jogo("dropdown_alimentos"))
        {
            // ver_grupo with option 0 selected loads nothing; option 4 followed by ver_processo
            // opens the ultra-processed description.
            j.Fazer("", "click ver_grupo");
            Assert.Equal("dropdown_alimentos", j.Cena);
            j.Fazer("select DropDownProcess 4", "click ver_processo");
            Assert.Equal("desc_ultraprocessados", j.Cena);
        }
    }

    [Fact]
    public void Botao_de_som_alterna_o_mudo()
    {
        using (var j = new Jogo("menu"))
        {
            // Each click flips the music's mute and swaps the button's icon.
            j.Fazer("", "click botao_som");
            Assert.True(Jogo.Achar<MusicaSom>().musica.mute);
            Assert.Contains("botao_som: <som_desligado>", j.Tela());
            j.Fazer("click botao_som");
            Assert.False(Jogo.Achar<MusicaSom>().musica.mute);
        }
    }
}

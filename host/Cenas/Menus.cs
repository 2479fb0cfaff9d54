// Layouts of the menus: the main menu, the level choice, the phase choice, the four basic-level
// choice screens, the foods screen, history, credits, game over and the in natura description.
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using C = Host.Monta;

namespace Host.Cenas
{
    public static class Menus
    {
        public static void Registrar()
        {
            Player.Layouts["menu"] = MenuPrincipal;
            Player.Layouts["nivel"] = () => ComMenu("Menu", "escolha_basico_1", "nivel_intermediario", "nivel_avancado", "nivel_menu");
            Player.Layouts["seleciona_fases"] = SelecionaFases;
            for (int n = 1; n <= 4; n++)
            {
                int fase = n;
                Player.Layouts["escolha_basico_" + n] = () => Escolha(fase);
            }
            Player.Layouts["dropdown_alimentos"] = Alimentos;
            Player.Layouts["historia"] = () => ComMenu("Menu", "historia_voltar", "historia_nivel").gameObject.AddComponent<park>();
            Player.Layouts["creditos"] = () => ComMenu("Menu", "creditos_fim", "creditos_reiniciar").gameObject.AddComponent<park>();
            Player.Layouts["GameOver"] = () =>
            {
                ComMenu("Menu", "gameover_sair", "gameover_reiniciar", "gameover_creditos");
                C.Com<GameOver>("GameOver").level1_gameover = Resources.Load<Texture2D>("gameover");
            };
            Player.Layouts["desc_innatura"] = () => ComMenu("Menu", "desc_innatura_exemplos", "desc_innatura_voltar");
            Player.Layouts["exem_innatura"] = () => ComMenu("Menu", "exem_innatura_voltar");
        }

        /// <summary>GameData, a CheackPoint and a Menu on an object of that name, with a button a key.</summary>
        public static Menu ComMenu(string nome, params string[] chaves)
        {
            C.Com<gameData>("GameData");
            Menu menu = C.Com<Menu>(nome);
            menu.cp = C.Com<CheackPoint>("CheackPoint");
            foreach (string chave in chaves) C.Botao(chave, menu.gameObject, menu, "LoadScene", chave);
            // Menu.Start turns the continue button on whenever a save file exists; the scene keeps it off,
            // and only the main menu shows it.
            menu.botao_continuar = C.Botao("botao_continuar", menu.gameObject);
            menu.botao_continuar.interactable = false;
            menu.botao_continuar.gameObject.SetActive(false);
            return menu;
        }

        static void MenuPrincipal()
        {
            Menu menu = ComMenu("Menu", "menu_novo", "menu_nivel", "menu_continuar", "menu_historia", "menu_alimentos",
                "menu_creditos", "menu_sair");
            menu.botao_continuar.gameObject.SetActive(true);
            MusicaSom som = C.Com<MusicaSom>("Som");
            som.musica = C.Com<AudioSource>("Musica");
            som.ligado = Resources.Load<Sprite>("som_ligado");
            som.desligado = Resources.Load<Sprite>("som_desligado");
            som.botao_som = C.Botao("botao_som", som.gameObject, som, "mute_musica");
            som.botao_som.image.sprite = som.ligado;
        }

        static void SelecionaFases()
        {
            Controle_fases fases = C.Com<Controle_fases>("Fases");
            fases.CheackPoint = C.Com<CheackPoint>("CheackPoint");
            // The level buttons start locked in the scene; Controle_fases opens them from the save file.
            for (int n = 1; n <= 4; n++) C.Botao("fase_" + n, fases.gameObject).interactable = false;
            C.Botao("fases_menu", fases.gameObject);
        }

        static void Escolha(int fase)
        {
            Menu menu = ComMenu("Menu", "nivel_menu");
            TelaChaveamento chaveamento = C.Com<TelaChaveamento>("Chaveamento");
            chaveamento.faseAtual = fase - 1;
            chaveamento.nivel = 0;
            chaveamento.txtDescricao = C.Texto("descricao", chaveamento.gameObject);
            foreach (string elemento in new[] { "chave", "mapa", "po", "cajado", "pocao" })
            {
                Image imagem = C.Com<Image>("elemento_" + elemento, chaveamento.gameObject);
                imagem.sprite = Resources.Load<Sprite>(elemento);
                chaveamento.elementoMagico.Add(imagem.gameObject);
            }
            TelaEscolhaControlador escolha = C.Com<TelaEscolhaControlador>("Escolha");
            foreach (string jogo in new[] { "mg", "plat" })
            {
                GameObject painel = C.Obj("painel_" + jogo, escolha.gameObject);
                C.Botao("escolha_" + jogo + fase + "_basico", painel, menu, "LoadScene", "escolha_" + jogo + fase + "_basico");
                escolha.tela.Add(painel);
            }
            if (fase == 3) Minigame3.Alimentos();
        }

        static void Alimentos()
        {
            Menu menu = ComMenu("TelaPGAlimentos", "alimentos_menu");
            // The groups' dropdown comes first: Menu.Start renames the first dropdown twice, then each by its field.
            menu.dropdown_grupos = C.Com<Dropdown>("DropDownGrupos", menu.gameObject);
            C.Botao("ver_grupo", menu.gameObject, menu, "Grupo");
            menu.dropdown_process = C.Com<Dropdown>("DropDownProcess", menu.gameObject);
            C.Botao("ver_processo", menu.gameObject, menu, "Processo");
        }
    }
}

/*
 * Drives the menu screens. Buttons pass a string key to LoadScene, which loads the matching Unity
 * scene. For phase choices it also writes the chosen phase and level into the shared gameData
 * object found in Awake. Awake runs before Start, so setGeral resets dados before any button can
 * read dados.geral. Start removes a leftover Score component, enables the continue button only
 * when the CheackPoint reports a saved file, and renames the dropdowns on the food screen.
 * Processo and Grupo turn a dropdown index into a description scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Menu: MonoBehaviour
{

	/// <summary>
	/// Read by Processo: index 0 loads nothing, and indexes 1 to 4 each map to one description
	/// scene.
	/// </summary>
	public Dropdown dropdown_process;
	/// <summary>
	/// Read by Grupo: index 0 loads nothing, and indexes 1 to 9 each map to one food group scene.
	/// </summary>
	public Dropdown dropdown_grupos;
	public int valor_processo;
	public int valor_grupo;
	public gameData dados;
	public Score score;
	/// <summary>
	/// Compared against dados.geral.fase in LoadScene. The minigame and platform choices load only
	/// when this value is not above the phase already stored.
	/// </summary>
	public int telaEscolhaAtual; //telaescolha do basico
	public CheackPoint cp;
	public Button botao_continuar;


	public void Awake()
	{
		// Find returns the first active object named GameData. If none exists, GetComponent is
		// called on null and Awake throws, so every scene using Menu needs that object.
		dados = GameObject.Find ("GameData").GetComponent<gameData> ();
		// Runs every time a Menu awakes, so any session values set on an earlier screen are
		// replaced by these fixed ones.
		dados.setGeral ("0", "Salvador", 0, 1, 0, 0.0f, 0.0f, 0, 0, 0, 0.0f);
	}

	public void Start()
	{
		score = FindObjectOfType<Score> ();
        if (score)
        {
            Debug.Log("Menu.Start:Score não é nulo");
            // Destroy given a component removes only the Score component, not its GameObject, and
            // it takes effect at the end of the frame.
            Destroy (score); //Remove o objeto score, se existir.
		}
        //Habilita o botao de continuar caso exista arquivo salvo
        if (cp.ExisteArquivo())
        {
            botao_continuar.interactable = true;
            // Without a save file, neither the interactable flag nor this listener is set here.
            botao_continuar.onClick.AddListener(loadEscolhaFases);
        }

        // GetComponentInChildren returns the first Dropdown on this object or its children. Both
        // calls below therefore rename the same dropdown, and the assigned fields are then renamed
        // directly.
        if (this.gameObject.name == "TelaPGAlimentos")
        {
            //Deixa o dropdown de processo com o mesmo nome do script do que o botao que leva somente a descrição
            string dp = "DropDownProcess";
            this.gameObject.GetComponentInChildren<Dropdown>().name = dp;
            dropdown_process.name = dp;

            //Deixa o dropdown de grupos com o mesmo nome do script do que o botao que leva descrição+exemplos
            string dg = "DropDownGrupos";
            this.gameObject.GetComponentInChildren<Dropdown>().name = dg;
            dropdown_grupos.name = dg;
        }

	}


    public void LoadLevelScene(int telaEscolhaFase, string tipo)
    {

    }

    private void loadEscolhaFases()
    {
        SceneManager.LoadScene("seleciona_fases");
    }

	/// <summary>
	/// The checks are separate ifs, not an else chain, so every check still runs after a match.
	/// Unity's LoadScene loads on the next frame, so later checks see the same cena. A key that
	/// matches nothing loads nothing. For example, "escolha_basico_3" sets dados.geral.fase to 3
	/// and loads that scene.
	/// </summary>
	public void LoadScene(string cena)
	{
		// Navegação entre menu basico1 e menu_tutorial
		if (cena == "tutor1_voltar") {
			SceneManager.LoadScene ("basico");
		}
		if (cena == "escolha_basico_1") {
			// The phase written here is what the telaEscolhaAtual gate further down compares
			// against.
			dados.geral.fase = 1;			
			SceneManager.LoadScene ("escolha_basico_1");
		}
		if (cena == "escolha_basico_2") {
			dados.geral.fase = 2;
			SceneManager.LoadScene ("escolha_basico_2");
		}
		if (cena == "escolha_basico_3") {
			dados.geral.fase = 3;
			SceneManager.LoadScene ("escolha_basico_3");
		}
		if (cena == "escolha_basico_4") {
			dados.geral.fase = 4;
			SceneManager.LoadScene ("escolha_basico_4");
		}
		if (cena == "escolha_basico_5") {
			dados.geral.fase = 5;
			SceneManager.LoadScene ("escolha_basico_5");
		}
		if (cena == "nivel_intermediario") {
			SceneManager.LoadScene ("intermediario");
		}
		if (cena == "nivel_avancado") {
			SceneManager.LoadScene ("avancado");
		}
		if (cena == "nivel_menu") {
			SceneManager.LoadScene ("menu");
		}
		// Navegação entre menu principal e suas ramificações
		if (cena == "menu_novo") {
			SceneManager.LoadScene ("novo");
		}	
		if (cena == "menu_nivel") {
			SceneManager.LoadScene ("nivel");
		}	
		// página de continuar
		if (cena == "menu_continuar") {
			SceneManager.LoadScene ("controle");
		}	
		//página de história
		if (cena == "menu_historia") {
			SceneManager.LoadScene ("historia");
		}	
		//página alimentos
		if (cena == "menu_alimentos") {
			SceneManager.LoadScene ("dropdown_alimentos");
		}	
		//página de créditos
		if (cena == "menu_creditos") {
			SceneManager.LoadScene ("creditos");
		}	
		//reiniciar o jogo
		if (cena == "menu_sair") {
			SceneManager.LoadScene ("GameOver");
		}	

		//botoes da tela historia
		if (cena == "historia_voltar") {
			SceneManager.LoadScene ("menu");
		}	
		if (cena == "historia_nivel") {
			SceneManager.LoadScene ("nivel");
		}	

		//botoes da tela GAMEOVER
		if (cena == "gameover_sair") {
			// Application.Quit closes a built player and has no effect inside the Unity editor.
			Application.Quit();
			} 
		if (cena == "gameover_reiniciar") {
			SceneManager.LoadScene ("menu");
		}
		if (cena == "gameover_creditos") {
			SceneManager.LoadScene ("creditos");
		}
		if (cena == "gameover_reiniciar") {
			SceneManager.LoadScene ("menu");
		}

		//botoes da tela CREDITOS
		if (cena == "creditos_fim") {
			SceneManager.LoadScene ("gameover");
		}
		if (cena == "creditos_reiniciar") {
			SceneManager.LoadScene ("menu");
		}
		//botoes da tela PROCESS_ALIMENTOS
		if (cena == "process_alim_voltar") {
			SceneManager.LoadScene ("menu");
		}
		if (cena == "process_alim_jogar") {
			SceneManager.LoadScene ("nivel");
		}
		if (cena == "process_desc_innatura") {
			SceneManager.LoadScene ("desc_innatura");
		}
		if (cena == "process_exem_innatura") {
			SceneManager.LoadScene ("exem_innatura");
		}
		if (cena == "exem_innatura_voltar") {
			SceneManager.LoadScene ("dropdown_alimentos");
		}
		if (cena == "desc_innatura_exemplos") {
			SceneManager.LoadScene ("exem_innatura");
		}
		if (cena == "desc_innatura_voltar") {
			SceneManager.LoadScene ("dropdown_alimentos");
		}
		if (cena == "alimentos_menu") {
			SceneManager.LoadScene ("menu");
		}

		// Gate for starting a stage. With telaEscolhaAtual 3 and dados.geral.fase 2, none of these
		// choices load; with fase 3 or more they do. Each branch sets fase to the stage number
		// and nivel to 0 before loading.
		if (telaEscolhaAtual <= dados.geral.fase) {
			if (cena == "escolha_mg1_basico") {
				dados.geral.fase = 1;
				dados.geral.nivel = 0;
				SceneManager.LoadScene ("basico");
			}
			if (cena == "escolha_plat1_basico") {
				dados.geral.fase = 1;
				dados.geral.nivel = 0;
				SceneManager.LoadScene ("TutorialPlataforma");
			}
			if (cena == "escolha_mg2_basico") {
				dados.geral.fase = 2;
				dados.geral.nivel = 0;
				SceneManager.LoadScene ("minigame2");
			}
			if (cena == "escolha_plat2_basico") {
				dados.geral.fase = 2;
				dados.geral.nivel = 0;
				SceneManager.LoadScene ("plat2");
			}
			if (cena == "escolha_mg3_basico") {
				dados.geral.fase = 3;
				dados.geral.nivel = 0;
				SceneManager.LoadScene ("mg3");
			}
			if (cena == "escolha_plat3_basico") {
				dados.geral.fase = 3;
				dados.geral.nivel = 0;
				SceneManager.LoadScene ("plat3");
			}
			if (cena == "escolha_mg4_basico") {
				dados.geral.fase = 4;
				dados.geral.nivel = 0;
				SceneManager.LoadScene ("mg4");
			}
			if (cena == "escolha_plat4_basico") {
				dados.geral.fase = 4;
				dados.geral.nivel = 0;
				SceneManager.LoadScene ("plat4");
			}
			if (cena == "escolha_mg5_basico") {
				dados.geral.fase = 5;
				dados.geral.nivel = 0;
				SceneManager.LoadScene ("mg5");
			}
			if (cena == "escolha_plat5_basico") {
				dados.geral.fase = 5;
				dados.geral.nivel = 0;
				SceneManager.LoadScene ("plat5");
			}
		}

		// Sits outside the gate, so this key always sets fase to 1 and loads plat1.
		if (cena == "tutorial_plat1") {
			dados.geral.fase = 1;
			SceneManager.LoadScene ("plat1");
		}
	}

	public void Processo()
	{
		// Dropdown.value is the zero-based index of the chosen option. Values outside 1 to 4 match
		// no branch and load nothing.
		valor_processo = dropdown_process.value;
		if(valor_processo == 1)
		{
			SceneManager.LoadScene ("desc_innatura");
		}
		if(valor_processo == 2)
		{
			SceneManager.LoadScene ("desc_temperos");
		}
		if(valor_processo == 3)
		{
			SceneManager.LoadScene ("desc_processados");
		}
		if(valor_processo == 4)
		{
			SceneManager.LoadScene ("desc_ultraprocessados");
		}
	}

	public void Grupo()
	{
		// Same index scheme as Processo, covering nine groups.
		valor_grupo = dropdown_grupos.value;
		if(valor_grupo == 1)
		{
			SceneManager.LoadScene ("desc_feijoes");
		}
		if(valor_grupo == 2)
		{
			SceneManager.LoadScene ("desc_cereais");
		}
		if(valor_grupo == 3)
		{
			SceneManager.LoadScene ("desc_raizes");
		}
		if(valor_grupo == 4)
		{
			SceneManager.LoadScene ("desc_legumes");
		}
		if(valor_grupo == 5)
		{
			SceneManager.LoadScene ("desc_frutas");
		}
		if(valor_grupo == 6)
		{
			SceneManager.LoadScene ("desc_castanhas");
		}
		if(valor_grupo == 7)
		{
			SceneManager.LoadScene ("desc_leite");
		}
		if(valor_grupo == 8)
		{
			SceneManager.LoadScene ("desc_carnes");
		}
		if(valor_grupo == 9)
		{
			SceneManager.LoadScene ("desc_agua");
		}
	}
}

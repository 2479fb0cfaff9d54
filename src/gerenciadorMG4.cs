/*
 * Runs the drag-and-drop food-group round. Awake gathers the sheets and the filled draggers. reset
 * asks ListasMG4 for a new food list, shuffles it, gives the draggers their sprites, returns them
 * to their start positions and prints the target groups. After each drop, UIElementDragger calls
 * updateListaItensSelecionados. Once all four answer sheets hold an item, confereResultado scores
 * them into ControleMg4 and shows the feedback panel. Space starts a new round at any time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using System.Linq;
using UnityEngine.SceneManagement;

public class gerenciadorMG4 : MonoBehaviour
{

    //--scripts
    public ControleMg4 controlemg4;
    public List<sheetScript> listaSheetsRespostas;
    public List<sheetScript> listaSheets;
    public List<UIElementDragger> listaItensResposta;
    public List<UIElementDragger> listaItens;
    public List<Image> smiles;
    public ListasMG4 listasmg4;
    //--variaveis
    public int totalAlimentos;
    //--referencia a objetos na cena
    public Text textoGrupos;
    public Text textoInfoAlimento;
    public Text textoNomeAlimento;
    public GameObject btnProsseguir;

    //--
    public Sprite imgSmile;
    public Sprite imgSad;

    public GameObject panelNomeAlimento;
    public GameObject panelFeedback;




    public List<Text> txtGrupoFeedback;
    public List<Image> imgItemFeedback;

    private string[] gruposAlimentares = { "Carboidrato", "Proteína", "Lipídio", "Hortaliça", "Fruta", "Extrato", "Guloseima", "Hidratante" };
    public bool[] resultado = new bool[4];

    private void Awake()
    {

        //lista de todas as sheets que o jogador pode clicar e arrastar um item
        listaSheetsRespostas = new List<sheetScript>();
        //lista de todas as sheets disponíveis na tela
        listaSheets = new List<sheetScript>();
        //find das sheets
        foreach (sheetScript i in FindObjectsOfType<sheetScript>())
        {
            //se ela é resposta, add. lista de sheets de repostas
            if (i.sheetResposta == true)
            {
                // Every sheet also goes into listaSheets, so answer sheets appear in both lists.
                listaSheetsRespostas.Add(i);
            }
            listaSheets.Add(i);
        }
        //find dos itens que devem aparecer na interface
        foreach (UIElementDragger i in FindObjectsOfType<UIElementDragger>())
        {
            // Only draggers not marked emptySlot receive food sprites in reset; listaItens must
            // already exist, because Awake adds to it without creating it.
            if (!i.emptySlot)
                listaItens.Add(i);
        }
    }
    // Start is called before the first frame update
    void Start()
    {

        reset();

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            reset();
        }
    }

    public void reset()
    {
        foreach (Image i in smiles)
        {
            i.gameObject.SetActive(false);

        }
        btnProsseguir.SetActive(false);
        panelNomeAlimento.SetActive(true);
        panelFeedback.SetActive(false);
        listasmg4 = GetComponent<ListasMG4>();
        listasmg4.run();
        // Shuffles in place. The order of listaAlimentos decides which dragger shows which food;
        // without the shuffle, the group foods would always fill the first slots.
        Shuffle(listasmg4.listaAlimentos);
        totalAlimentos = AlimentoInfo.totalAlimentos;
        listaItensResposta.Clear();
        for (int i = 0; i < listaItens.Count; i++)
        {
            // Passes the one-based number; setImagem stores it minus one as item and loads the
            // sprite with that name. There must be no more draggers than entries in
            // listaAlimentos.
            listaItens[i].setImagem(listasmg4.listaAlimentos[i] + 1);


        }
        foreach (UIElementDragger i in FindObjectsOfType<UIElementDragger>())
        {
            i.setStartPosition();
        }
        for (int i = 0; i < listaSheets.Count; i++)
        {
            listaSheets[i].getSheetItem();
            listaSheets[i].updateColor();


        }

        textoGrupos.text = "Selecione Grupos Alimentares:\n";
        for (int i = 0; i < listasmg4.grupos.Length; i++)
        {
            // Joins the drawn group names with e; for example, grupos {1, 4} gives Proteína e
            // Fruta.
            textoGrupos.text += gruposAlimentares[listasmg4.grupos[i]];
            if (i != (listasmg4.grupos.Length - 1))
                textoGrupos.text += " e ";

        }
        textoInfoAlimento.text = "item:\nnome:\nga:";

    }

    public void updateListaItensSelecionados()
    {
        listaItensResposta.Clear();
        foreach (sheetScript i in listaSheetsRespostas)
        {
            // getSheetItem raycasts at the sheet, so this reflects positions after the drop.
            if (!i.getSheetItem().emptySlot)
            {
                listaItensResposta.Add(i.getSheetItem());
            }
        }
        //se todos os itens das sheetsresposta estiverem preenchidos, liga btn prosseguir
        if (listaItensResposta.Count == 4)
        {
            // Scores only when all four answer sheets are filled; each call adds four to
            // ControleMg4's counters.
            confereResultado();
            btnProsseguir.SetActive(true);
            panelFeedback.SetActive(true);
            panelNomeAlimento.SetActive(false);
            textoNomeAlimento.text = string.Empty;


        }
        else
        {
            btnProsseguir.SetActive(false);

        }
    }


    public void alimentoStartDrag(UIElementDragger alimento)
    {
        string aux_str = string.Empty;
        aux_str += "item: " + alimento.item + "\n";
        aux_str += "nome: " + AlimentoInfo.valueOf(alimento.item).nome+"\n";
        // item is zero-based and ga is one-based, hence the minus one when indexing
        // gruposAlimentares.
        aux_str += "ga: " + gruposAlimentares[(AlimentoInfo.valueOf(alimento.item).ga) - 1];
        textoInfoAlimento.text = aux_str;
        textoNomeAlimento.text = AlimentoInfo.valueOf(alimento.item).nome;
    }

    public void confereResultado()
    {
        for (int i = 0; i < listaItensResposta.Count; i++)
        {
            txtGrupoFeedback[i].text = gruposAlimentares[AlimentoInfo.valueOf(listaItensResposta[i].item).ga - 1];
            imgItemFeedback[i].sprite = Resources.Load<Sprite>((listaItensResposta[i].item + 1).ToString());

            smiles[i].gameObject.SetActive(true);
            // An answer counts as correct when its food's zero-based group is one of the groups
            // drawn by ListasMG4, whatever the other answers are.
            if (listasmg4.grupos.Contains(AlimentoInfo.valueOf(listaItensResposta[i].item).ga - 1))
            {
                resultado[i] = true;
                smiles[i].sprite = imgSmile;
                controlemg4.contadorAcertos++;
            }

            else
            {
                resultado[i] = false;
                smiles[i].sprite = imgSad;
                controlemg4.contadorErros++;
            }
            // Places the smile under its item horizontally while keeping the smile's own height.
            smiles[i].transform.position = new Vector2(listaItensResposta[i].transform.position.x, smiles[i].transform.position.y);


        }
    }

    /// <summary>
    /// Fisher–Yates shuffle using bytes from a cryptographic generator. Bytes at or above n * (255
    /// / n) are rejected so that byte % n stays uniform. For n = 16 the limit is 240, so bytes 240
    /// to 255 are redrawn. A list longer than 255 makes the limit zero, and the loop never ends.
    /// </summary>
    public List<int> Shuffle(List<int> list)
    {
        using RNGCryptoServiceProvider rnd = new RNGCryptoServiceProvider();
        int n = list.Count;
        while (n > 1)
        {
            byte[] box = new byte[1];
            do rnd.GetBytes(box);
            while (!(box[0] < n * (byte.MaxValue / n)));
            int k = (box[0] % n);
            n--;
            var value = list[k];
            list[k] = list[n];
            list[n] = value;
        }

        return list;
    }

}

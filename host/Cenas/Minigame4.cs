// Layout of minigame 4 ("mg4"): the 16 foods each on its slot (draggers "alimento1".."alimento16"
// on "slot1".."slot16"), the four answer slots "resposta1".."resposta4" each holding an empty
// dragger ("vazio1".."vazio4"), the round's feedback panel, and the inventory and feedback canvases.
// Play: `drag alimento3 resposta1`; `show` lists each food's picture (its item number) by dragger,
// and after four answers each answer's smile, group and picture.
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using M = Host.Monta;

namespace Host.Cenas
{
    public static class Minigame4
    {
        public static void Registrar()
        {
            Player.Layouts["mg4"] = () =>
            {
                M.Com<gameData>("GameData");
                GameObject jogo = M.Obj("canvasJogo");
                GameObject objGerente = M.Obj("gerenciador", jogo);
                gerenciadorMG4 g = objGerente.AddComponent<gerenciadorMG4>();
                objGerente.AddComponent<ListasMG4>();
                g.textoGrupos = M.Texto("textoGrupos", jogo);
                g.textoInfoAlimento = M.Texto("textoInfoAlimento", jogo);
                g.panelNomeAlimento = M.Obj("panelNomeAlimento", jogo);
                g.textoNomeAlimento = M.Texto("textoNomeAlimento", g.panelNomeAlimento);
                // The slots: four rows of four foods, the answer slots in a row below them.
                for (int i = 0; i < 16; i++)
                    Slot("slot" + (i + 1), "alimento" + (i + 1), jogo, 100 + 120 * (i % 4), 600 - 120 * (i / 4), false);
                for (int i = 0; i < 4; i++)
                    Slot("resposta" + (i + 1), "vazio" + (i + 1), jogo, 100 + 120 * i, 60, true);
                g.panelFeedback = M.Obj("panelFeedback", jogo);
                for (int i = 1; i <= 4; i++)
                {
                    g.smiles.Add(M.Com<Image>("smile" + i, g.panelFeedback));
                    g.txtGrupoFeedback.Add(M.Texto("grupo" + i, g.panelFeedback));
                    g.imgItemFeedback.Add(M.Com<Image>("feedback" + i, g.panelFeedback));
                }
                // The two buttons call the methods that their names point to: the next round, and the feedback screen.
                g.btnProsseguir = M.Botao("btnProsseguir", jogo, g, "reset").gameObject;
                g.imgSmile = Resources.Load<Sprite>("smile");
                g.imgSad = Resources.Load<Sprite>("sad");

                ControleMg4 c = M.Com<ControleMg4>("controle");
                g.controlemg4 = c;
                c.gerenciador = objGerente;
                c.canvasjogo = jogo;
                c.canvasIventario = M.Obj("canvasInventario", null, false);
                c.texto = M.Texto("textoInventario", c.canvasIventario);
                c.personagens.Add(Oculto("personagem1", c.canvasIventario));
                c.personagens.Add(Oculto("personagem2", c.canvasIventario));
                c.bloqueado = Oculto("cadeado", c.canvasIventario);
                c.botaoTelaInventario = M.Botao("botaoTelaInventario", c.canvasIventario, c, "botaomudaflag");
                c.canvasFeedBack = M.Obj("canvasFeedback", null, false);
                FeedBackMg4 f = c.canvasFeedBack.AddComponent<FeedBackMg4>();
                f.infotxt = M.Texto("textoFeedback", c.canvasFeedBack);
                f.controle = c;
            };
        }

        /// <summary>A character or the lock, hidden until confereFim shows it.</summary>
        static SpriteRenderer Oculto(string nome, GameObject pai)
        {
            SpriteRenderer r = M.Com<SpriteRenderer>(nome, pai);
            r.enabled = false;
            return r;
        }

        /// <summary>A slot with its dragger on it, both raycast targets of the same rectangle.</summary>
        static void Slot(string nome, string item, GameObject pai, float x, float y, bool resposta)
        {
            GameObject s = M.Obj(nome, pai, x, y, 100, 100);
            s.AddComponent<Image>();
            s.AddComponent<sheetScript>().sheetResposta = resposta;
            GameObject d = M.Obj(item, s, x, y, 100, 100);
            d.tag = UIElementDragger.DRAGABLE_TAG;
            d.AddComponent<Image>();
            d.AddComponent<UIElementDragger>().emptySlot = resposta;
        }
    }
}

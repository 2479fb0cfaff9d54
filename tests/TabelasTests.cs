using UnityEngine;
using Xunit;

public class TabelasTests
{
    [Fact]
    public void AlimentoInfo_le_a_tabela_em_ordem_com_nomes_inteiros()
    {
        Assert.Equal(1, AlimentoInfo.valueOf(0).item);
        Assert.Equal(50, AlimentoInfo.totalAlimentos);
        Assert.Equal(AlimentoInfo.totalAlimentos, AlimentoInfo.getList().Count);
        AlimentoInfo.Row milho = AlimentoInfo.valueOf(3);
        Assert.Equal("Milho verde, em espiga", milho.nome);
        Assert.Equal(0, milho.np);
        Assert.Equal("Feijão", AlimentoInfo.valueOf(4).nome);
    }

    [Fact]
    public void LeCiclosCSV_acha_o_ciclo_e_nulo_para_desconhecido()
    {
        using (new Jogo())
        {
            LeCiclosCSV ciclos = new GameObject("c").AddComponent<LeCiclosCSV>();
            Assert.Equal(3, ciclos.NumRows());
            Assert.Equal("15", ciclos.Find_ciclo("2").max_alim);
            Assert.Null(ciclos.Find_ciclo("9"));
        }
    }

    [Fact]
    public void Tabela_de_alimentos_serve_pelos_dois_nomes()
    {
        using (new Jogo())
        {
            LeAlimentosCSV2 a2 = new GameObject("a2").AddComponent<LeAlimentosCSV2>();
            LeAlimentosCSV2 a1 = new GameObject("a1").AddComponent<LeAlimentosCSV>();
            Assert.Equal(AlimentoInfo.totalAlimentos, a2.NumRows());
            Assert.Equal("Tempero pronto, em pó", a1.Find_item("46").nome);
            Assert.Equal("2", a2.Find_item("46").np);
            Assert.Null(a2.Find_item("0"));
        }
    }
}

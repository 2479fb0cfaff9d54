/*
 * Covers the parts outside the main game flow. These are C2TDemo turning a CSV header into C#
 * table source, the Save and SaveLines components appending rows to the per-game CSV files, and
 * collisions in the platform scene. The save files land under mg/Assets/Dados beside the jogo
 * working folder. So that test builds the tree in the temporary folder, makes jogo the current
 * directory, and restores the old one in finally.
 */
using System;
using System.IO;
using Xunit;

public class ExtrasTests
{
    [Fact]
    public void C2TDemo_gera_a_classe_da_tabela_do_csv_da_entrada()
    {
        using (var j = new Jogo("C2TDemo"))
        {
            j.Fazer("");
            // The default input is a line of column names followed by data rows, the first
            // starting with cycle 1.
            Assert.Contains("Input: ciclo,max_alim,taxa_in,taxa_pro,taxa_ultra,max_cron / 1,", j.Tela());
            j.Fazer("click Generate");
            string classe = Jogo.Achar<C2TDemo>().output.text;
            Assert.Contains("public class SampleTable", classe);
            Assert.Contains("public string taxa_ultra;", classe);
            // Each column becomes a string field filled from grid[i] by its position, so max_cron,
            // the sixth column, reads index 5. The first column gets the Find_ method.
            Assert.Contains("row.max_cron = grid[i][5];", classe);
            Assert.Contains("public Row Find_ciclo(string find)", classe);

            // Replacing the input with a two-column header regenerates the whole class, and no old
            // column name is left in it.
            j.Fazer("type Input codigo,nome", "click Generate");
            classe = Jogo.Achar<C2TDemo>().output.text;
            Assert.Contains("public Row Find_codigo(string find)", classe);
            Assert.Contains("row.nome = grid[i][1];", classe);
            Assert.DoesNotContain("ciclo", classe);
        }
    }

    [Fact]
    public void C2TDemo_com_entrada_vazia_deixa_a_saida_vazia()
    {
        // Console.Error is redirected to catch anything written as an error while generating from
        // empty input. It is restored in finally even if an assertion fails.
        var erros = new StringWriter();
        TextWriter antes = Console.Error;
        Console.SetError(erros);
        try
        {
            using (var j = new Jogo("C2TDemo"))
            {
                j.Fazer("", "type Input", "click Generate");
                Assert.Equal("", Jogo.Achar<C2TDemo>().output.text);
            }
        }
        finally { Console.SetError(antes); }
        Assert.Equal("", erros.ToString()); // nothing thrown and logged
    }

    [Fact]
    public void Save_e_SaveLines_acrescentam_cada_um_uma_linha_separada_por_virgulas()
    {
        string antes = Directory.GetCurrentDirectory();
        using (var j = new Jogo())
        {
            string dados = Path.Combine(j.Pasta, "mg", "Assets", "Dados");
            // Both data folders must exist before the components write, one for mg1.csv and one
            // for plat1.csv.
            Directory.CreateDirectory(Path.Combine(dados, "Mg1"));
            Directory.CreateDirectory(Path.Combine(dados, "Plat1"));
            Directory.CreateDirectory(Path.Combine(j.Pasta, "jogo"));
            Directory.SetCurrentDirectory(Path.Combine(j.Pasta, "jogo"));
            try
            {
                // Each added Save writes one row to each of the two files, so two of them give two
                // identical rows in each.
                j.Fazer("add Save", "add Save");
                string mg = "1,Jose Bonifacio de Andrade e Silva,12,02-04-2017 10:22:45,02-04-2017,10:22:45,0,2,34,true,14.54,25";
                Assert.Equal(new[] { mg, mg }, File.ReadAllLines(Path.Combine(dados, "Mg1", "mg1.csv")));
                string plat = "1,Jose Bonifacio de Andrade e Silva,12,02-04-2017 10:22:45,02-04-2017,10:22:45,0,2,34,true,27,false,"
                    + "1,2,0,3,0,0.45,0.56,0.62,0.15,0.43,0.32,0.39";
                Assert.Equal(new[] { plat, plat }, File.ReadAllLines(Path.Combine(dados, "Plat1", "plat1.csv")));

                // SaveLines appends one more mg1 row, with accented text and a food description,
                // after the two earlier rows.
                j.Fazer("add SaveLines");
                Assert.Equal(new[] { mg, mg, "1,José Bonifácio de Andrade e Silva,12,02-04-2017 10:22:45,02-04-2017,10:22:45,0,2,"
                    + "Um tipo de alimento da tabela Taco,true,8.7,43" }, File.ReadAllLines(Path.Combine(dados, "Mg1", "mg1.csv")));
            }
            finally { Directory.SetCurrentDirectory(antes); }
        }
    }

    [Fact]
    public void Na_plataforma_o_toque_do_jogador_marca_Colisao1_e_elimina_o_obstaculo_e_outro_toque_nao()
    {
        using (var j = new Jogo("plat1"))
        {
            j.Fazer("", "click jogar");
            EliminaObjeto obstaculo = Jogo.Achar<EliminaObjeto>();
            // The collision message is sent directly, with the door's object as the other body,
            // before the next frame runs.
            UnityEngine.StandIn.Player.Mensagem(obstaculo, "OnCollisionEnter2D", new UnityEngine.Collision2D(Jogo.Achar<porta>().gameObject));
            j.Fazer("");
            // A destroyed Unity object tests false; touching the door left the obstacle in place.
            Assert.True(obstaculo);
            // A collision with Obstaculo destroys the obstacle but leaves Colisao1 unset; only
            // touching Porta sets it.
            j.Fazer("collide Obstaculo");
            Assert.False(obstaculo);
            Assert.False(Jogo.Achar<Colisao1>().isCollision);
            j.Fazer("collide Porta");
            Assert.True(Jogo.Achar<Colisao1>().isCollision);
        }
    }
}

// A tabela dos alimentos com o nome que o GerenciadorMG2 procura: a mesma de LeAlimentosCSV2.
public class LeAlimentosCSV : LeAlimentosCSV2
{
}

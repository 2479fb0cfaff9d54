// The game's start: builds the named scene ("menu" when none is named) and plays the commands
// read from standard input, one a line, until quit, end of input or Application.Quit.
using System;
using UnityEngine.StandIn;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Monta.Registrar();
            Player.Carregar(args.Length > 0 ? args[0] : "menu");
            Player.Quadro();
            string linha;
            while (!Player.Saiu && (linha = Console.ReadLine()) != null && linha.Trim() != "quit")
                Comandos.Executar(linha);
        }
    }
}

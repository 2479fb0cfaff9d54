// Drives the game as a player does: loads a scene through the host's layouts, types the host's
// commands, and keeps what the game printed. Save files go to a temporary folder.
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jogo : IDisposable
{
    public readonly string Pasta = Path.Combine(Path.GetTempPath(), "jogo-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter saida = new StringWriter();
    readonly TextWriter original = Console.Out;

    public Jogo(string cena = null)
    {
        Environment.SetEnvironmentVariable("STREAMING_ASSETS", Pasta);
        Console.SetOut(saida);
        if (Player.Layouts.Count == 0) Monta.Registrar();
        Player.Reiniciar();
        if (cena != null) Player.Carregar(cena);
    }

    /// <summary>Runs each line as a host command.</summary>
    public Jogo Fazer(params string[] linhas)
    {
        foreach (string l in linhas) Comandos.Executar(l);
        return this;
    }

    /// <summary>What the game printed so far.</summary>
    public string Saida => saida.ToString();

    /// <summary>What `show` prints now.</summary>
    public string Tela()
    {
        int antes = saida.GetStringBuilder().Length;
        Comandos.Mostrar();
        return saida.ToString().Substring(antes);
    }

    public string Cena => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    public static T Achar<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    public string Arquivo(string nome) => File.ReadAllText(Path.Combine(Pasta, nome));

    public void Dispose()
    {
        Console.SetOut(original);
        Environment.SetEnvironmentVariable("STREAMING_ASSETS", null);
        if (Directory.Exists(Pasta)) Directory.Delete(Pasta, true);
    }
}

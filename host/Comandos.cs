// The host's commands: what a player types stands for the keyboard, the mouse and the physics
// engine's collisions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Host
{
    public static class Comandos
    {
        /// <summary>Runs a command; when it loaded a scene, also that scene's first frame, which a player sees.</summary>
        public static void Executar(string linha)
        {
            int cargas = Player.Cargas;
            try { Comando(linha); }
            catch (Exception e) { Console.Error.WriteLine("comando não executado: " + linha + " (" + e.Message + ")"); }
            if (Player.Cargas != cargas) Player.Quadro();
        }

        static void Comando(string linha)
        {
            string[] p = linha.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            switch (p.Length == 0 ? "" : p[0])
            {
                case "": Player.Quadro(); break;
                case "wait": Player.Rodar(Numero(p[1])); break;
                case "key": Tecla(p[1].Split('+').Select(Codigo).ToList(), p.Length > 2 ? Numero(p[2]) : 0); break;
                case "click": Clicar(p[1]); break;
                case "select": Ativo<Dropdown>(p[1]).value = int.Parse(p[2]); Player.Quadro(); break;
                case "type": Ativo<InputField>(p[1]).text = p.Length > 2 ? p[2] : ""; Player.Quadro(); break;
                case "drag": Arrastar(p[1], p[2]); break;
                case "collide": Colidir(p[1]); break;
                case "add": Adicionar(p[1]); break;
                case "show": Mostrar(); break;
                default: Console.Error.WriteLine("comando desconhecido: " + linha); break;
            }
        }

        static float Numero(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        static KeyCode Codigo(string nome) => (KeyCode)Enum.Parse(typeof(KeyCode), nome, true);

        static T Ativo<T>(string nome) where T : Component =>
            Player.NaCena().Where(g => g.activeInHierarchy && g.name == nome).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

        /// <summary>Holds the keys for one frame, or for the given seconds, then lets them go.</summary>
        static void Tecla(List<KeyCode> teclas, float segundos)
        {
            Input.Segurar(teclas);
            Player.Quadro();
            Player.Rodar(segundos - Player.Passo);
            Input.Segurar(new KeyCode[0]);
        }

        static void Clicar(string nome)
        {
            Button b = Ativo<Button>(nome);
            if (b == null) Player.GuiClicado = nome;
            else if (b.interactable && b.enabled) b.onClick.Invoke();
            Player.Quadro();
        }

        /// <summary>Presses the mouse on one object for a frame and lets it go on the other.</summary>
        static void Arrastar(string de, string para)
        {
            Input.mousePosition = Player.NaCena().First(g => g.activeInHierarchy && g.name == de).transform.position;
            Input.Segurar(new[] { KeyCode.Mouse0 });
            Player.Quadro();
            Input.mousePosition = Player.NaCena().First(g => g.activeInHierarchy && g.name == para).transform.position;
            Input.Segurar(new KeyCode[0]);
            Player.Quadro();
        }

        /// <summary>The player and the nearest active object with the tag exchange OnCollisionEnter2D.</summary>
        static void Colidir(string tag)
        {
            GameObject jogador = GameObject.FindWithTag("Player");
            GameObject outro = Player.NaCena().Where(g => g.activeInHierarchy && g.tag == tag && g != jogador)
                .OrderBy(g => Vector3.Distance(g.transform.position, jogador.transform.position)).FirstOrDefault();
            if (outro == null) { Console.Error.WriteLine("nada com a tag " + tag); return; }
            foreach (MonoBehaviour m in jogador.GetComponents<MonoBehaviour>().Where(m => m.enabled))
                Player.Mensagem(m, "OnCollisionEnter2D", new Collision2D(outro));
            foreach (MonoBehaviour m in outro.GetComponents<MonoBehaviour>().Where(m => m.enabled))
                Player.Mensagem(m, "OnCollisionEnter2D", new Collision2D(jogador));
            Player.Quadro();
        }

        /// <summary>A new object with the script, as dropping a script onto an empty object.</summary>
        static void Adicionar(string tipo)
        {
            Type t = typeof(Score).Assembly.GetType(tipo);
            new GameObject(tipo).AddComponent(t);
            Player.Quadro();
        }

        /// <summary>Prints each active text, button, slider and image with a sprite, in drawing order.</summary>
        public static void Mostrar()
        {
            foreach (GameObject g in Player.EmOrdem().Where(g => g.activeInHierarchy))
            {
                Text t = g.GetComponent<Text>();
                if (t != null && t.enabled) Console.WriteLine(g.name + ": " + t.text.Replace("\n", " / "));
                Button b = g.GetComponent<Button>();
                if (b != null) Console.WriteLine("[" + g.name + (b.interactable ? "]" : " off]"));
                Slider s = g.GetComponent<Slider>();
                if (s != null) Console.WriteLine(g.name + ": " + s.value.ToString(CultureInfo.InvariantCulture));
                Image i = g.GetComponent<Image>();
                Sprite sp = i == null ? null : i.overrideSprite ?? i.sprite;
                if (sp != null && i.enabled) Console.WriteLine(g.name + ": <" + sp.name + ">");
            }
        }
    }
}

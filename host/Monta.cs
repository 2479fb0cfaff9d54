// Registers the scene layouts: each class in host/Cenas has a static Registrar that adds its
// layouts to Player.Layouts by scene name, and builds them with the helpers below, as the
// editor's inspector would.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Host
{
    public static class Monta
    {
        public static void Registrar()
        {
            foreach (Type t in typeof(Monta).Assembly.GetTypes().Where(t => t.Namespace == "Host.Cenas"))
                t.GetMethod("Registrar", BindingFlags.Static | BindingFlags.Public)?.Invoke(null, null);
        }

        public static GameObject Obj(string nome, GameObject pai = null, bool ativo = true, string tag = null)
        {
            var g = new GameObject(nome);
            if (pai != null) g.transform.SetParent(pai.transform, false);
            if (tag != null) g.tag = tag;
            g.SetActive(ativo);
            return g;
        }

        /// <summary>An object at a place, with a rectangle (UI raycasts) or box size.</summary>
        public static GameObject Obj(string nome, GameObject pai, float x, float y, float largura = 0, float altura = 0)
        {
            GameObject g = Obj(nome, pai);
            g.transform.position = new Vector3(x, y, 0);
            g.transform.sizeDelta = new Vector2(largura, altura);
            return g;
        }

        public static T Com<T>(string nome, GameObject pai = null, bool ativo = true, string tag = null) where T : Component =>
            Obj(nome, pai, ativo, tag).AddComponent<T>();

        public static Text Texto(string nome, GameObject pai, string texto = "")
        {
            Text t = Com<Text>(nome, pai);
            t.text = texto;
            return t;
        }

        /// <summary>A button whose OnClick calls the method on the target, as wired in the inspector.</summary>
        public static Button Botao(string nome, GameObject pai, UnityEngine.Object alvo = null, string metodo = null, params object[] args)
        {
            GameObject g = Obj(nome, pai);
            g.AddComponent<Image>();
            Button b = g.AddComponent<Button>();
            if (alvo != null) b.onClick.AddPersistentListener(alvo, metodo, args);
            return b;
        }

        public static Slider Barra(string nome, GameObject pai, float min = 0, float max = 1, float valor = 0)
        {
            Slider s = Com<Slider>(nome, pai);
            s.minValue = min;
            s.maxValue = max;
            s.value = valor;
            return s;
        }

        /// <summary>Keeps the object outside the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(GameObject g) => Player.Prefab(g);

        /// <summary>Sets a [SerializeField] private field, as the inspector does.</summary>
        public static void Campo(object alvo, string campo, object valor) =>
            alvo.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(alvo, valor);
    }
}

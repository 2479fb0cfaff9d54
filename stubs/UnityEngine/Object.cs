// Stand-in for the Unity engine (not Unity's code): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the lifecycle that the scripts rely on. The frame loop and the
// scenes are in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

    public class Object
    {
        internal bool destruido;
        string nome;
        public virtual string name { get => nome; set => nome = value; }

        internal virtual bool Morto => destruido;

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.Morto, bn = b is null || b.Morto;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.Morto;
        public override bool Equals(object o) => o is Object u ? this == u : o is null && Morto;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object o)
        {
            if (!(o is null)) Player.destruir.Add(o);
        }
        public static void DestroyImmediate(Object o, bool allowDestroyingAssets) => Player.Destruir(o);
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.permanente = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Copia.Instanciar(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Copia.Instanciar(original, position, rotation);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var r = new List<T>();
            foreach (GameObject go in Player.NaCena().Where(g => g.activeInHierarchy))
            {
                if (go is T t) r.Add(t);
                foreach (Component c in go.componentes)
                    if (c is T tc && (!(c is Behaviour b) || b.enabled)) r.Add(tc);
            }
            return r.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool ativo = true, prefab, permanente;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Anexar(transform);
            Player.todos.Add(this);
        }

        internal override bool Morto => destruido;
        public bool activeSelf => ativo;
        public bool activeInHierarchy => ativo && (transform.pai == null || transform.pai.gameObject.activeInHierarchy);
        internal bool EhPrefab => transform.root.gameObject.prefab;

        public void SetActive(bool valor)
        {
            if (ativo == valor) return;
            var antes = Player.Arvore(this).Where(g => g.activeInHierarchy).ToList();
            ativo = valor;
            if (Player.montando || EhPrefab) return;
            if (valor)
                foreach (GameObject g in Player.Arvore(this).Where(g => g.activeInHierarchy && !antes.Contains(g)).ToList())
                    Player.Acordar(g);
            else
                foreach (GameObject g in antes.Where(g => !g.activeInHierarchy))
                    foreach (Behaviour b in g.componentes.OfType<Behaviour>().ToList())
                        if (b.enabled) Player.Mensagem(b, "OnDisable");
        }

        internal void Anexar(Component c)
        {
            c.go = this;
            componentes.Add(c);
            if (c is MonoBehaviour) Copia.ValoresPadrao(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            Anexar(c);
            if (!Player.montando && !EhPrefab && activeInHierarchy) Player.AcordarComponente(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type t) => componentes.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destruido);
        public T[] GetComponents<T>() => componentes.Where(c => c is T && !c.destruido).Cast<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            Player.Arvore(this).Where(g => g == this || includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<T>()).ToArray();
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.pai)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public static GameObject Find(string name) =>
            Player.NaCena().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindWithTag(string tag) =>
            Player.NaCena().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Player.NaCena().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public override string name { get => go.name; set => go.name = value; }
        internal override bool Morto => destruido || go == null || go.destruido;

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        bool ligado = true;
        internal bool acordado, iniciado;
        public bool enabled
        {
            get => ligado;
            set
            {
                if (ligado == value) return;
                ligado = value;
                if (acordado && go.activeInHierarchy) Player.Mensagem(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => ligado && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Player.invocacoes.Add(new Player.Invocacao(this, methodName, Time.time + time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Player.invocacoes.Add(new Player.Invocacao(this, methodName, Time.time + time, repeatRate));
        public void CancelInvoke() => Player.invocacoes.RemoveAll(i => i.alvo == this);
    }

    public class Transform : Component
    {
        internal Transform pai;
        internal readonly List<Transform> filhos = new List<Transform>();
        Vector3 local, euler;
        public Vector3 localScale = Vector3.one;
        /// <summary>Stand-in only: the size of the object's rectangle (UI raycasts) or box.</summary>
        public Vector2 sizeDelta;

        public Vector3 localPosition { get => local; set => local = value; }
        public Vector3 position
        {
            get => pai == null ? local : pai.position + local;
            set => local = pai == null ? value : value - pai.position;
        }
        public Vector3 eulerAngles { get => euler; set => euler = value; }
        public Quaternion rotation { get => Quaternion.Euler(euler); set => euler = value.eulerAngles; }
        public Vector3 up => rotation * Vector3.up;

        public Transform parent { get => pai; set => SetParent(value); }
        public Transform root => pai == null ? this : pai.root;
        public Transform GetChild(int i) => filhos[i];
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 mundo = position;
            pai?.filhos.Remove(this);
            pai = p;
            p?.filhos.Add(this);
            if (worldPositionStays) position = mundo;
        }
        public void SetAsLastSibling()
        {
            if (pai != null) { pai.filhos.Remove(this); pai.filhos.Add(this); }
            else { Player.todos.Remove(go); Player.todos.Add(go); }
        }
        public void Translate(Vector3 v) => position += rotation * v;
    }
}

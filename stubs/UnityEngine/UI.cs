// Stand-in for the Unity engine (not Unity's code): UnityEngine.UI, UnityEngine.Events and
// UnityEngine.EventSystems, holding their values; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.StandIn;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        /// <summary>Listeners set in the inspector: a target and a method name, kept by Instantiate.</summary>
        readonly List<(Object alvo, string metodo, object[] args)> persistentes = new List<(Object, string, object[])>();
        readonly List<UnityAction> ouvintes = new List<UnityAction>();

        public void AddListener(UnityAction a) => ouvintes.Add(a);
        /// <summary>Stand-in only: what the inspector's OnClick list holds.</summary>
        public void AddPersistentListener(Object alvo, string metodo, params object[] args) => persistentes.Add((alvo, metodo, args));

        public void Invoke()
        {
            foreach (var (alvo, metodo, args) in persistentes.ToList())
            {
                if (!alvo) continue;
                MethodInfo m = alvo.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public, null,
                    args.Select(a => a.GetType()).ToArray(), null);
                try { m.Invoke(alvo, args); }
                catch (TargetInvocationException e) { Player.Registrar(e.InnerException); }
            }
            foreach (UnityAction a in ouvintes.ToList())
            {
                try { a(); }
                catch (Exception e) { Player.Registrar(e); }
            }
        }

        internal UnityEvent Copiar(Func<Object, Object> mapa)
        {
            var e = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (var (alvo, metodo, args) in persistentes) e.persistentes.Add((mapa(alvo), metodo, args));
            return e;
        }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        float min, max = 1f, valor;
        public float minValue { get => min; set { min = value; this.value = valor; } }
        public float maxValue { get => max; set { max = value; this.value = valor; } }
        public float value { get => valor; set => valor = Mathf.Clamp(value, min, max); }
    }

    public class Dropdown : Selectable
    {
        public int value;
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class Shadow : Behaviour
    {
        public Color effectColor = new Color(0, 0, 0, 0.5f);
    }

    public class Outline : Shadow { }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>The active raycast-target UI objects whose rectangle holds the point, topmost (drawn last) first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (GameObject g in Player.EmOrdem().Reverse())
            {
                if (!g.activeInHierarchy) continue;
                var gr = g.GetComponent<UI.Graphic>();
                if (gr == null || !gr.enabled || !gr.raycastTarget) continue;
                Vector3 p = g.transform.position;
                Vector2 s = g.transform.sizeDelta;
                if (Math.Abs(eventData.position.x - p.x) <= s.x / 2 && Math.Abs(eventData.position.y - p.y) <= s.y / 2)
                    raycastResults.Add(new RaycastResult { gameObject = g });
            }
        }
    }
}

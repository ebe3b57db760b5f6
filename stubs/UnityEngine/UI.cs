// Stand-in for the Unity engine's UI, which can't be had here: text, images, buttons with their
// click event, and the event system that remembers the selected object. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// A host clicks a button by selecting it here and invoking its onClick.
    /// </summary>
    public class EventSystem : MonoBehaviour
    {
        static EventSystem system;

        public static EventSystem current
        {
            get
            {
                if (!system)
                {
                    system = new GameObject("EventSystem").AddComponent<EventSystem>();
                }
                return system;
            }
        }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }
}

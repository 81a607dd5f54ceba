// The engine's stand-in (not the engine): the UI, event system, scene management and assertion
// names that the scripts use. Plain holders: nothing is drawn.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : Behaviour
    {
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static readonly EventSystem current = new EventSystem();
        /// <summary>Stand-in only: whether the pointer is over a UI element, as the host side sets it.</summary>
        public bool pointerOverGameObject;

        public bool IsPointerOverGameObject() { return pointerOverGameObject; }
    }
}

namespace UnityEngine.SceneManagement
{
    // Named by the scripts' using directives only.
    public static class SceneManager { }
}

namespace UnityEngine.Assertions
{
    // Named by the scripts' using directives only.
    public static class Assert { }
}

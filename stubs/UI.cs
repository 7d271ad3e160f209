// Stand-in for Unity's UI, events and scene loading (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement): the members that src/ and example/ call. Nothing is drawn.
namespace UnityEngine
{
    public class Sprite : Object { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public bool IsActive() => enabled && gameObject.activeInHierarchy;
    }
    public class Text : Behaviour { public string text = ""; }
    public class Slider : Behaviour { }
    public class Button : Behaviour
    {
        public readonly Events.UnityEvent onClick = new Events.UnityEvent();
        public bool interactable = true;
        public Image image => GetComponent<Image>();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads the scene at the start of the next frame, as Application.LoadLevel does.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.pending = sceneBuildIndex;
            return new AsyncOperation();
        }
    }
}

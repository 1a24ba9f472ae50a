// Stand-in for Unity's UI, events and scene management; the UI keeps its values and draws nothing.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) { calls += call; }
        public void Invoke() { if (calls != null) calls(); }
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) { calls += call; }
        public void Invoke(T0 arg0) { if (calls != null) calls(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { public Color color = Color.white; }
    public class Image : Graphic { }
    public class Text : Graphic { public string text = ""; }
    public class Button : MonoBehaviour { public UnityEvent onClick = new UnityEvent(); }

    public class Slider : MonoBehaviour
    {
        [SerializeField] float m_Value;
        public float minValue, maxValue = 1f;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float value
        {
            get { return m_Value; }
            // This setter clamps and skips unchanged values as Unity's Slider does, but it has no
            // wholeNumbers option, so values are never rounded.
            set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene { buildIndex = -1, name = "" };
        public static event UnityAction<Scene, Scene> activeSceneChanged;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex) { Host.Load(sceneBuildIndex); }
        public static void LoadScene(string sceneName)
        {
            for (int i = 0; i < Host.scenes.Count; i++) if (Host.scenes[i].Key == sceneName) { Host.Load(i); return; }
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
        }
        internal static void Changed(Scene current, Scene next) { if (activeSceneChanged != null) activeSceneChanged(current, next); }
    }
}

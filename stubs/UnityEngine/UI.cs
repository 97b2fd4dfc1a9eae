// Stand-in for the Unity engine (not Unity): UI components, events, pointer handlers and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class CanvasGroup : Component
    {
        private float opacity = 1f;
        public float alpha { get { return opacity; } set { opacity = Mathf.Clamp01(value); } }
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
    }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList())
            {
                // An exception from one listener is logged and the rest still run, while in Unity
                // it escapes Invoke and stops the remaining listeners.
                try { call(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        private Material ownMaterial;
        public Material material { get { return ownMaterial ?? (ownMaterial = new Material(Shader.Find("UI/Default"))); } set { ownMaterial = value; } }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white };
    }

    public class Button : Selectable
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Dropdown : Selectable
    {
        public int value;
    }

    public class Slider : Selectable
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    /// <summary>
    /// This stub's AsyncOperation has no members, while Unity's reports isDone and progress.
    /// </summary>
    public class AsyncOperation
    {
    }

    public static class SceneManager
    {
        private static Scene active;
        private static string pending;

        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { pending = sceneName; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pending = sceneName;
            return new AsyncOperation();
        }

        internal static void Reset()
        {
            active = new Scene { name = string.Empty };
            pending = null;
            sceneLoaded = null;
        }

        /// <summary>At the end of a frame: every root object not kept by DontDestroyOnLoad goes, then the scene loads.</summary>
        internal static void LoadPending()
        {
            if (pending == null) return;
            string sceneName = pending;
            pending = null;
            foreach (GameObject go in Engine.roots.Where(go => !go.keepOnLoad).ToList()) Object.Destroy(go);
            Engine.Flush();
            active = new Scene { name = sceneName };
            Debug.Log("Scene: " + sceneName);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}

// Stand-in for Unity's built-in components with state only (UnityEngine), its UI package
// (UnityEngine.UI) and event-system types (UnityEngine.EventSystems): no rendering, no sound.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        /// <summary>
        /// In Unity, color is the same value as the "_Color" property; here it is a separate field,
        /// so SetColor("_Color") and color do not see each other's values.
        /// </summary>
        public Color color = Color.white;

        public void SetColor(string name, Color value) { colors[name] = value; }

        public Color GetColor(string name) { return colors.TryGetValue(name, out Color value) ? value : default(Color); }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public float speed = 1;

        /// <summary>
        /// The state last played, for a reader; nothing is animated.
        /// </summary>
        public string state { get; private set; }

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }

        public void Play(string stateName, int layer = -1) { state = stateName; }
    }

    public class Sprite : Object { }

    public class Camera : Behaviour { }

    public static class RectTransformUtility
    {
        /// <summary>
        /// The screen point relative to the rect's position.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Subtracts only the rect's position and ignores camera, pivot, rotation and scale,
            // and always returns true; Unity maps the point through the camera onto the rect's
            // plane and returns false when it cannot hit that plane.
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        [SerializeField] float current;

        public float minValue = 0;
        public float maxValue = 1;

        /// <summary>
        /// Kept within minValue..maxValue.
        /// </summary>
        public float value
        {
            get { return current; }
            set { current = value < minValue ? minValue : value > maxValue ? maxValue : value; }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;
        public Camera pressEventCamera;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}

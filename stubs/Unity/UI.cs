// Stand-in for Unity's UI (UnityEngine.UI, and UnityEngine's CanvasGroup): the components hold their state
// (colour, material, sprite, fill, interactable, scroll position, click listeners); nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine
{
    public sealed partial class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract partial class Graphic : MonoBehaviour
    {
        Material _material;
        public virtual Color color { get; set; } = Color.white;
        /// <summary>A graphic without a material of its own gets one on first read.</summary>
        public virtual Material material { get => _material ??= new Material { name = "Default UI Material" }; set => _material = value; }
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public partial class Image : Graphic
    {
        float _fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => _fill; set => _fill = Mathf.Clamp01(value); }
    }

    public partial class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    /// <summary>onClick holds the listeners; a tap is its Invoke.</summary>
    public partial class Button : Selectable
    {
        public partial class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    /// <summary>Holds its content, velocity and horizontal scroll position (0..1); a change of position raises onValueChanged.</summary>
    [RequireComponent(typeof(RectTransform))]
    public partial class ScrollRect : MonoBehaviour
    {
        public partial class ScrollRectEvent : UnityEvent<Vector2> { }
        [SerializeField] RectTransform m_Content;
        Vector2 _position;
        public RectTransform content { get => m_Content; set => m_Content = value; }
        public Vector2 velocity { get; set; }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
        public float horizontalNormalizedPosition
        {
            get => _position.x;
            set { if (_position.x == value) return; _position.x = value; onValueChanged.Invoke(_position); }
        }
    }
}

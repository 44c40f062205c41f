// Sustituto de Unity (no es Unity): UnityEngine.Events, UnityEngine.UI y UnityEngine.EventSystems como estado,
// con sus eventos disparándose (onClick, onValueChanged) y los grupos de Toggle. Nada se dibuja.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copiar();
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> oyentes = new List<UnityAction>();
        public void AddListener(UnityAction a) => oyentes.Add(a);
        public void Invoke() { foreach (UnityAction a in oyentes.ToList()) a(); }
        internal override UnityEventBase Copiar() { var c = (UnityEvent)MemberwiseClone(); c.oyentes = new List<UnityAction>(oyentes); return c; }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> oyentes = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> a) => oyentes.Add(a);
        public void Invoke(T0 v) { foreach (UnityAction<T0> a in oyentes.ToList()) a(v); }
        internal override UnityEventBase Copiar() { var c = (UnityEvent<T0>)MemberwiseClone(); c.oyentes = new List<UnityAction<T0>>(oyentes); return c; }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject;
        public void SetSelectedGameObject(GameObject go) => currentSelectedGameObject = go;
    }

    public class BaseEventData
    {
        /// <summary>
        /// The system argument is dropped and selectedObject is a plain field, unlike Unity, where
        /// it reads and sets the system's selection.
        /// </summary>
        public BaseEventData(EventSystem sistema) { }
        public GameObject selectedObject;
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem sistema) : base(sistema) { }
        public Vector2 position;
        public GameObject pointerPress;
        public int pointerId;
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData datos); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData datos); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData datos); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData datos); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData datos); }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => transform as RectTransform;
    }
    public class MaskableGraphic : Graphic { }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class Text : MaskableGraphic
    {
        // El anfitrión puede callar los avisos mientras construye una escena.
        public static bool silenciar;
        string texto = "";
        public int fontSize = 14;
        public TextAnchor alignment;
        public FontStyle fontStyle;
        public bool resizeTextForBestFit;
        public virtual string text
        {
            get => texto;
            set
            {
                value ??= "";
                if (value == texto) return;
                texto = value;
                if (!silenciar && gameObject is not null && !gameObject.esAsset) Motor.AvisarTexto(this);
            }
        }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Type type;
    }
    public class RawImage : MaskableGraphic { public Texture texture; }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image { get => targetGraphic as Image; set => targetGraphic = value; }
        /// <summary>
        /// This creates an EventSystem when none exists, whereas Unity's Select does nothing
        /// without a current one.
        /// </summary>
        public virtual void Select() { EventSystem.current ??= new EventSystem(); EventSystem.current.currentSelectedGameObject = gameObject; }
    }

    /// <summary>
    /// There is no pointer handling here, so onClick fires only when invoked directly and
    /// interactable is never checked, whereas Unity's Button invokes it on a click.
    /// </summary>
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ToggleGroup : UIBehaviour
    {
        /// <summary>
        /// This is never read, so turning off the last toggle that is on is allowed even when it is
        /// false, unlike Unity, which keeps one on.
        /// </summary>
        public bool allowSwitchOff;
        internal readonly List<Toggle> toggles = new List<Toggle>();
        internal void Encendido(Toggle t) { foreach (Toggle o in toggles.ToList()) if (o != t && o.isOn) o.isOn = false; }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public Graphic graphic;
        bool encendido;
        ToggleGroup grupo;
        public ToggleGroup group
        {
            get => grupo;
            set
            {
                grupo?.toggles.Remove(this);
                grupo = value;
                if (grupo is null) return;
                grupo.toggles.Add(this);
                if (encendido) grupo.Encendido(this);
            }
        }
        public bool isOn
        {
            get => encendido;
            set
            {
                if (encendido == value) return;
                encendido = value;
                if (value && grupo is not null) grupo.Encendido(this);
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        /// <summary>
        /// These are plain fields, so changing the range does not re-clamp value, unlike Unity's
        /// properties.
        /// </summary>
        public float minValue;
        public float maxValue = 1f;
        public bool wholeNumbers;
        float valor;
        public float value
        {
            get => valor;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.Round(v);
                if (v == valor) return;
                valor = v;
                if (gameObject is not null && !gameObject.esAsset) Motor.AvisarDeslizador(this);
                onValueChanged.Invoke(v);
            }
        }
        public float normalizedValue => maxValue > minValue ? (valor - minValue) / (maxValue - minValue) : 0f;
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }
        public ScrollEvent onValueChanged = new ScrollEvent();
        public float size = 0.2f;
        float valor;
        public float value { get => valor; set { float v = Mathf.Clamp01(value); if (v == valor) return; valor = v; onValueChanged.Invoke(v); } }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        /// <summary>
        /// Nothing in the stub invokes this, whereas Unity fires it when editing ends.
        /// </summary>
        public SubmitEvent onEndEdit = new SubmitEvent();
        public Text textComponent;
        public int characterLimit;
        string texto = "";
        public string text
        {
            get => texto;
            set
            {
                value ??= "";
                if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
                if (value == texto) return;
                texto = value;
                if (textComponent != null) textComponent.text = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class RectOffset { public int left, right, top, bottom; }
    /// <summary>
    /// The layout components hold settings only and nothing arranges children, unlike Unity.
    /// </summary>
    public abstract class LayoutGroup : UIBehaviour { public RectOffset padding = new RectOffset(); public TextAnchor childAlignment; }
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup { public float spacing; public bool childForceExpandWidth = true, childForceExpandHeight = true; }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup { public Vector2 cellSize = new Vector2(100, 100); public Vector2 spacing; }
    public class LayoutElement : UIBehaviour { public float minHeight = -1, minWidth = -1, preferredHeight = -1, preferredWidth = -1, flexibleHeight = -1, flexibleWidth = -1; }
    public class ContentSizeFitter : UIBehaviour { }
    public class Shadow : UIBehaviour { public Color effectColor = new Color(0, 0, 0, 0.5f); public Vector2 effectDistance = new Vector2(1, -1); }
    public class Outline : Shadow { }
    public class Mask : UIBehaviour { }
    /// <summary>
    /// Setting the position moves nothing here, unlike Unity, which scrolls the content.
    /// </summary>
    public class ScrollRect : UIBehaviour { public RectTransform content; public Scrollbar verticalScrollbar; public float verticalNormalizedPosition; }
    public class CanvasScaler : UIBehaviour { }
    public class GraphicRaycaster : UIBehaviour { }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { public int sortingOrder; }
    public class CanvasGroup : Component { public float alpha = 1f; public bool interactable = true; public bool blocksRaycasts = true; }

}

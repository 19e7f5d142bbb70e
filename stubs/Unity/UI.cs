/*
 * Stand-in for Unity's uGUI (UnityEngine.UI) and CanvasGroup: Selectable, Button, Graphic, Text,
 * Image, InputField and Canvas as plain data components. Nothing is drawn; the host "taps" a
 * button with Button.Tap and types into a field with InputField.Type.
 */
using System;
using UnityEngine.Events;

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool blocksRaycasts = true, interactable = true, ignoreParentGroups;
    }

    public class Canvas : Behaviour { public int sortingOrder; }
}

namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        public bool interactable = true;
        public Transition transition = Transition.ColorTint;

        /// <summary>Interactable itself and not switched off by a CanvasGroup on it or a parent (as Unity).</summary>
        public bool IsInteractable() { return interactable && Groups(g => g.interactable); }
        /// <summary>True when no CanvasGroup on it or a parent stops touches (blocksRaycasts off).</summary>
        internal bool Reachable() { return Groups(g => g.blocksRaycasts); }

        bool Groups(Func<CanvasGroup, bool> allow)
        {
            for (Transform t = transform; t != null; t = t.parent)
                foreach (CanvasGroup g in t.gameObject.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!allow(g)) return false;
                    if (g.ignoreParentGroups) return true;
                }
            return true;
        }

        /// <summary>Usable by a touch: active, enabled, interactable and reachable.</summary>
        internal bool Usable() { return this && gameObject.activeInHierarchy && enabled && IsInteractable() && Reachable(); }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        [NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>Host: a tap on the button of this object. Fires onClick only when the object is
        /// active in the hierarchy, the Button enabled and interactable, and no CanvasGroup on it or a
        /// parent has interactable or blocksRaycasts off. Returns whether it fired.</summary>
        public static bool Tap(GameObject go)
        {
            return go && Tap(go.GetComponent<Button>());
        }
        public static bool Tap(Button b)
        {
            if (!b || !b.Usable()) return false;
            b.onClick.Invoke();
            return true;
        }
        /// <summary>Host: taps the object found by GameObject.Find(path) or, failing that, any live object of that name.</summary>
        public static bool Tap(string path)
        {
            GameObject go = GameObject.Find(path);
            if (!go)
                foreach (GameObject g in Engine.AllLive())
                    if (g.name == path && g.activeInHierarchy) { go = g; break; }
            return Tap(go);
        }
    }

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        [NonSerialized] Sprite overrideValue;
        public Type type;
        public float fillAmount = 1;
        public bool preserveAspect;
        /// <summary>As Unity: the override when set, else the sprite.</summary>
        public Sprite overrideSprite { get { return overrideValue ? overrideValue : sprite; } set { overrideValue = value; } }
        /// <summary>There is no RectTransform here, so the native size is only noted.</summary>
        public bool nativeSize;
        public void SetNativeSize() { nativeSize = true; }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public string text = "";
        [NonSerialized] public SubmitEvent onEndEdit = new SubmitEvent();

        /// <summary>Host: types text into the field and ends the edit (onEndEdit fires) when it is usable.</summary>
        public static bool Type(GameObject go, string value)
        {
            InputField f = go ? go.GetComponent<InputField>() : null;
            if (!f || !f.Usable()) return false;
            f.text = value;
            f.onEndEdit.Invoke(value);
            return true;
        }
    }
}

// Stand-in for the Unity engine's UI: texts, sliders and buttons hold their data; nothing is drawn.
using System;

namespace UnityEngine.UI;

public class Text : Component
{
    public string text = "";
    public Color color = new Color(1, 1, 1, 1);
}

public class Slider : Component
{
    public float value;
}

public class Button : Component
{
    public ButtonClickedEvent onClick = new ButtonClickedEvent();

    public class ButtonClickedEvent
    {
        Action listeners;

        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

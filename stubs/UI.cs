// Stand-in for the Unity engine: UI elements.
namespace UnityEngine.UI;

public class Image : Component
{
    public Color color;
    /// <summary>
    /// Unity gives a RectTransform here.
    /// </summary>
    public Transform rectTransform => transform;
}

public class Text : Component
{
    public string text;
}

public class Slider : Component
{
    public float value;
}

// Stand-in for the Unity engine's UI components (UnityEngine.UI): Text, Slider and Toggle hold
// their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color;
    }

    public class Slider : MonoBehaviour
    {
        public float minValue, maxValue = 1;
        float current;
        // Kept between minValue and maxValue.
        public float value { get { return current; } set { current = value < minValue ? minValue : value > maxValue ? maxValue : value; } }
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }
}

// A stand-in for Unity, not the engine: the UI and text components hold what the scripts set.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.Tilemaps
{
    public class Tilemap : Behaviour
    {
    }
}

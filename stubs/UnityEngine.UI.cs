// Stand-in for the engine's UI components (UnityEngine.UI): plain components that draw nothing.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
    }

    public class Image : MonoBehaviour
    {
    }
}

// Stand-in for Unity's UI package (namespace UnityEngine.UI): the state of the buttons, texts and
// images that the game's scripts set. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

// Stand-in for Unity's UI text: its string, font size and colour, drawn nowhere.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text = "";
    public int fontSize = 14;
    public Color color;
}

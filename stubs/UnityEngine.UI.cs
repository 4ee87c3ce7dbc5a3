// Stand-in for Unity's UI components; a Text writes its label to the console, as the panel would show it.
namespace UnityEngine.UI;

public class Image : Component {
	public Sprite sprite;
}

public class Text : Component {
	string label;
	public string text { get => label; set => Debug.Log(label = value); }
}

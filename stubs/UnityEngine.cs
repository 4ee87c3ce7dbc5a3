// Plain stand-in for the Unity engine host: only the members that the project and its start call, no renderer.
// StartCoroutine runs the coroutine to its end at once.
using System.Reflection;
namespace UnityEngine;

public class Object {
	public static T Instantiate<T>(T original) where T : Object
	{
		// Unlike Unity, only a GameObject can be cloned here, and the cloned components are not
		// sent Awake.
		var prefab = (GameObject)(Object)original;
		var copy = new GameObject();
		foreach (var component in prefab.components)
		{
			var clone = (Component)component.MemberwiseClone();
			clone.gameObject = copy;
			copy.components.Add(clone);
		}
		foreach (var child in prefab.transform.children)
			Instantiate(child.gameObject).transform.SetParent(copy.transform);
		return (T)(Object)copy;
	}
}

public class GameObject : Object {
	internal List<Component> components = new();
	public Transform transform;
	public bool activeSelf = true;

	public GameObject() => transform = new Transform { gameObject = this };

	public void SetActive(bool value) => activeSelf = value;

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public T AddComponent<T>() where T : Component, new()
	{
		var component = new T { gameObject = this };
		components.Add(component);
		component.SendMessage("Awake");
		return component;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;

	/// <summary>
	/// Unlike Unity, this calls only this component's own method, returns that method's result and
	/// stays silent when no method exists.
	/// </summary>
	public object SendMessage(string methodName, object value = null) =>
		GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
			?.Invoke(this, value == null ? null : new[] { value });
}

public class Transform : Component {
	internal List<Transform> children = new();
	public Vector3 localScale;
	public int childCount => children.Count;

	public Transform GetChild(int index) => children[index];

	/// <summary>
	/// Unlike Unity, the child is not removed from its former parent.
	/// </summary>
	public void SetParent(Transform parent) => parent.children.Add(this);
}

public class MonoBehaviour : Component {
	public void StartCoroutine(string methodName, object value = null)
	{
		var routine = (System.Collections.IEnumerator)SendMessage(methodName, value);
		while (routine.MoveNext()) { }
	}
}

public class WWW {
	byte[] bytes;
	public string error;
	public bool isDone = true;

	public WWW(string url)
	{
		// Unlike Unity's WWW, the download finishes inside the constructor.
		try { bytes = new HttpClient().GetByteArrayAsync(url).GetAwaiter().GetResult(); }
		catch (Exception e) { error = e.Message; }
	}

	public string text => System.Text.Encoding.UTF8.GetString(bytes);
	public Texture2D texture => new(0, 0) { data = bytes ?? [] };

	public void Dispose() { }
}

public class Texture2D : Object {
	internal byte[] data;

	public Texture2D(int width, int height) { }

	public void LoadImage(byte[] data) => this.data = data;

	public byte[] EncodeToPNG() => data;
}

public class Sprite : Object {
	public Texture2D texture;

	public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new() { texture = texture };
}

public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

public static class Application {
	public static RuntimePlatform platform;
	public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MoreGame")).FullName;
}

public static class PlayerPrefs {
	static string PathOf(string key) => Path.Combine(Application.persistentDataPath, key);

	public static bool HasKey(string key) => File.Exists(PathOf(key));

	public static int GetInt(string key, int defaultValue) => HasKey(key) ? int.Parse(GetString(key)) : defaultValue;

	public static void SetInt(string key, int value) => SetString(key, value.ToString());

	/// <summary>
	/// A missing key throws here, whereas Unity returns an empty string.
	/// </summary>
	public static string GetString(string key) => File.ReadAllText(PathOf(key));

	public static void SetString(string key, string value) => File.WriteAllText(PathOf(key), value);
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z) {
	public static Vector3 one => new(1, 1, 1);
}

public record struct Rect(float x, float y, float width, float height);

// The start: does Unity's part, building the scene, starting the scripts and pressing their buttons.
using UnityEngine;
using UnityEngine.UI;

public static class Example {
	public static MoreGameDataController Start()
	{
		// The Image child is added before the Text, so GetChild(0) on a copy of this prefab is the
		// icon image that the tests read.
		var prefab = new GameObject();
		prefab.AddComponent<MoreGameButtonClick>();
		new GameObject().AddComponent<Image>().transform.SetParent(prefab.transform);
		new GameObject().AddComponent<Text>().transform.SetParent(prefab.transform);
		var controller = new GameObject().AddComponent<MoreGameDataController>();
		controller.MoreGamePanel = new GameObject();
		controller.GamePrefab = prefab;
		controller.parent = new GameObject();
		var api = new GameObject().AddComponent<MoreGameApi>();
		api.MoreGameButton = new GameObject();
		// There is no engine loop, so Start is called by name through the stub's reflection; a
		// component with no Start is skipped without error.
		controller.SendMessage("Start");
		api.SendMessage("Start");
		return controller;
	}

	static void Main()
	{
		// The server must start first because it sets the HttpClient proxy that every WWW download
		// goes through.
		MoreGamesServer.Start();
		var controller = Start();
		Debug.Log("More Games button shown: " + MoreGameApi.Instance.MoreGameButton.activeSelf);
		controller.click();
		controller.Close();
	}
}

/*
 * Runs the example scene against the local stub server and checks the More Games flow. The static
 * constructor starts the server once. Each test gets a fresh temporary persistentDataPath, so a
 * saved date, list or icon from one test cannot leak into another.
 */
using System.Net;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoreGameTests {
	static MoreGameTests() => MoreGamesServer.Start();

	public MoreGameTests() => Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;

	[Fact]
	public void FirstStartOfTheDayFetchesAndShowsTheList()
	{
		var controller = Example.Start();
		Assert.True(MoreGameApi.Instance.MoreGameButton.activeSelf);
		Assert.Equal("com.example.skyjumper~Sky Jumper", controller.parent.transform.GetChild(1).gameObject.GetComponent<MoreGameButtonClick>().PackageName);
		Assert.True(File.Exists(controller.DataPath + "1.png"));
	}

	[Fact]
	public void LaterStartTheSameDayShowsTheSavedListAndKeptIcon()
	{
		// A stored day of year equal to today's, plus a saved list, marks this start as a repeat
		// within the same day. The test expects entry 0's kept icon bytes to be reused and no icon
		// file to be fetched for entry 1.
		PlayerPrefs.SetInt("Date", DateTime.Today.DayOfYear);
		Prefs.SaveJson("MoreGameList", new List<Details> { new(0, "Saved", "com.example.saved", ""), new(1, "Lost", "", "") });
		var icons = Directory.CreateDirectory(Application.persistentDataPath + "/MoreGame/").FullName;
		File.WriteAllBytes(icons + "0.png", new byte[] { 7 });
		var entry = Example.Start().parent.transform.GetChild(0);
		Assert.Equal("com.example.saved~Saved", entry.gameObject.GetComponent<MoreGameButtonClick>().PackageName);
		Assert.Equal(new byte[] { 7 }, entry.GetChild(0).gameObject.GetComponent<Image>().sprite.texture.EncodeToPNG());
		Assert.False(File.Exists(icons + "1.png"));
	}

	[Fact]
	public void FailedCallHidesTheButton()
	{
		var proxy = HttpClient.DefaultProxy;
		// Using loopback port 1 as the proxy makes every request fail. The finally block restores
		// the proxy so that later tests can still reach the server.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:1");
		try { Example.Start(); }
		finally { HttpClient.DefaultProxy = proxy; }
		Assert.False(MoreGameApi.Instance.MoreGameButton.activeSelf);
	}

	[Fact]
	public void PanelOpensWithClickAndClosesWithClose()
	{
		var controller = Example.Start();
		controller.Close();
		Assert.False(controller.MoreGamePanel.activeSelf);
		controller.click();
		Assert.True(controller.MoreGamePanel.activeSelf);
	}
}

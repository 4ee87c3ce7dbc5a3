/*
 * Builds the more-games panel from MoreGameApi.Instance.AppDetails, creating one prefab row under
 * parent for each entry. For each entry it then starts a coroutine that loads the icon from a PNG
 * cache in persistentDataPath, or downloads the icon and writes it to that cache. The coroutine
 * then fills the row's image, label and MoreGameButtonClick.PackageName.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;

public class MoreGameDataController : MonoBehaviour {
	public GameObject MoreGamePanel;
	public GameObject GamePrefab;
    public GameObject parent;
    public string DataPath;
    bool isClicked;
    public static MoreGameDataController instance;
    Sprite imgSprite;


    void Awake()
    {
        instance = this;
    }
    
    // Use this for initialization
	void Start ()
	{
        DataPath = Application.persistentDataPath + "/MoreGame/";
        Directory.CreateDirectory(DataPath);
    }
    public void click()
    {
		MoreGamePanel.SetActive (true);
		GoogleAnalytics.Client.SendScreenHit("MoreGame");
    }
    public void Close()
    {
        MoreGamePanel.SetActive(false);
	}

	public void DownloadData()
	{
		// Skipped when the list is empty or parent already has one child per entry, so repeated
		// calls do not duplicate rows.
		if (MoreGameApi.Instance.AppDetails.Count != 0 && parent.transform.childCount != MoreGameApi.Instance.AppDetails.Count) {
			
			for (int i = 0; i < MoreGameApi.Instance.AppDetails.Count; i++)
			{
                GameObject clone =	Instantiate(GamePrefab);
                clone.transform.SetParent(parent.transform);
                clone.transform.localScale = Vector3.one;
                // StartCoroutine by name passes a single argument, so the fields are packed as [0]
                // image link, [1] number, [2] name and [3] package name.
                string[] PassingData = new string[4] { MoreGameApi.Instance.AppDetails[i].imageLink, MoreGameApi.Instance.AppDetails[i].No.ToString(), MoreGameApi.Instance.AppDetails[i].Name,MoreGameApi.Instance.AppDetails[i].PackageName };
                StartCoroutine("DownloadImage",PassingData);
			}
		}
	}
	/// <summary>
	/// game[1] serves both as the cache file name and as the index of this entry's row under
	/// parent.
	/// </summary>
	IEnumerator DownloadImage(string[] game){
        if (File.Exists(Path.Combine(DataPath, game[1] + ".png")))
        {
            string filePath = Path.Combine(DataPath,game[1] + ".png");
            byte[] bytesRead = File.ReadAllBytes(filePath);
            Texture2D myTexture = new Texture2D(300, 300);
            myTexture.LoadImage(bytesRead);
            imgSprite = Sprite.Create(myTexture, new Rect(0, 0, 300, 300), new Vector2(150, 150));
        }
        else
        {
            WWW www = new WWW(game[0]);
            yield return www;
            Texture2D mTex = www.texture;
            if (www.error == null)
            {
                imgSprite = Sprite.Create(mTex, new Rect(0, 0, 300, 300), new Vector2(150, 150));
                byte[] bytes = mTex.EncodeToPNG();
                var path = Path.Combine(DataPath, game[1] + ".png");
                // The next run finds this file and reads the icon from disk instead of downloading
                // it.
                File.WriteAllBytes(path, bytes);
            }
            www.Dispose();
        }
        // Row i was instantiated i-th in DownloadData, so the entry number selects its row; child
        // 0 holds the icon and child 1 the label.
        parent.transform.GetChild(int.Parse(game[1])).GetChild(0).gameObject.GetComponent<Image>().sprite = imgSprite;
        parent.transform.GetChild(int.Parse(game[1])).GetChild(1).gameObject.GetComponent<Text>().text = game[2];
        // PackageName holds the package and display name joined by '~'.
        parent.transform.GetChild(int.Parse(game[1])).gameObject.GetComponent<MoreGameButtonClick>().PackageName = game[3] + "~" + game[2];
		
	}
}

/*
 * Fetches a list of games from a web service at most once per calendar day and caches it in
 * PlayerPrefs as JSON. On other days it reloads that cache. Either way it hands the list to
 * MoreGameDataController to build the panel and then shows the button. Start picks the endpoint
 * for the platform, then CheckDate decides between fetching and loading the cache; with no cache
 * it fetches anyway.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoreGameApi : MonoBehaviour {
    public List<Details> AppDetails;
    public static MoreGameApi Instance;
    public GameObject MoreGameButton;
    string[] data;
    bool InternetConnection;

    string url = "http://moregames.example/iosgameapi.php?groupId=fun";

    void Awake()
    {
        Instance = this;
    }

    void Start ()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            url  = "http://moregames.example/gameapi.php?groupId=fun";
        }
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            url = "http://moregames.example/iosgameapi.php?groupId=fun";
        }

        if (CheckDate())
            StartCoroutine("StartToCallApi");
        else if (PlayerPrefs.HasKey("MoreGameList"))
		{
			AppDetails	=	Prefs.LoadJson<List<Details>> ("MoreGameList");
			MoreGameDataController.instance.DownloadData ();
			MoreGameButton.SetActive (true);
		}
        else
			StartCoroutine ("StartToCallApi");
	}

	IEnumerator StartToCallApi()
	{
        WWW www = new WWW(url);		
		yield return www;
		// A null or empty error counts as success; any other error hides the button and leaves
		// AppDetails unchanged.
		if(www.error == string.Empty || www.error == null)
		{
			if(www.isDone)
			{
                Debug.Log("WEB service");
				// Entries are separated by '#' and fields by '|'. An entry with fewer than three
				// fields, such as "a|b", is skipped without advancing count, so the kept entries
				// are numbered 0..n-1 to match the row indices that DownloadImage uses.
				data =	www.text.Split('#');
				AppDetails = new List<Details>();
				int count = 0;
				foreach (string InnerGameData in data) 
				{
					string[] InnerData = InnerGameData.Split ('|');
					if (InnerData.Length < 3)
						continue;
					Details D = new Details (count, InnerData [0].Trim (), InnerData [1].Trim (),InnerData[2].Trim());
					AppDetails.Add (D);	
					count ++;
				}

                Prefs.SaveJson<List<Details>>("MoreGameList",AppDetails);
                MoreGameDataController.instance.DownloadData();
                MoreGameButton.SetActive(true);
			}
		}
		else
			MoreGameButton.SetActive(false);
	}

    bool CheckDate()
    {
        // The default is yesterday's day of the year, so the first run returns true. This call
        // also stores today, so later calls on the same day return false.
        if (PlayerPrefs.GetInt("Date", System.DateTime.Today.Date.DayOfYear - 1) != System.DateTime.Today.Date.DayOfYear)
        {
            PlayerPrefs.SetInt("Date", System.DateTime.Today.Date.DayOfYear);
            return true;
        }
        else
            return false;
    }
}

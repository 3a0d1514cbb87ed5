/*
 * Promotes another game in a popup. On start, if online, it reads one fixed MoreGames record from
 * LeanCloud. If that record's showId is above the locally stored one, it downloads the picture,
 * fills the text and opens the panel. Server fields are read in the task continuation, while local
 * storage and UI work run on the main thread via Loom.
 */
using UnityEngine;
using LeanCloud;
using System.Collections.Generic;
using UnityEngine.UI;

public class MoreGamesUI : MonoBehaviour
{
	public RectTransform MoreGamePanel;

	public Button CloseBtn;

	int moreGameID_local;

	int moreGameID_server;

	string moreGame_openUrl;

	string moreGame_pictureUrl;

	public RawImage PictureRawImage;

	public Text ContentText;

	void Start()
	{
		MoreGamePanel.gameObject.SetActive (false);
		// The picture acts as the link button, so its GameObject needs a Button component.
		PictureRawImage.GetComponent<Button>().onClick.AddListener(OpenURL);
		CloseBtn.onClick.AddListener(CloseMoreGamePanel);
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			IsShowMoreGame ();
		}
	}

	//从云端获取需要跳转的更多游戏的ID，下载图片
	void IsShowMoreGame()
	{
		AVQuery<AVObject> query = new AVQuery<AVObject>("MoreGames");
		query.GetAsync ("563c800060b2f42a3199827e").ContinueWith (t => {
			if(!t.IsCanceled && !t.IsFaulted){
				AVObject _moreGame = t.Result;
				moreGameID_server = _moreGame.Get<int>("showId");
				moreGame_openUrl = _moreGame.Get<string>("openUrl");
				AVFile _file = _moreGame.Get<AVFile>("picture");
				moreGame_pictureUrl = _file.Url.ToString();
				Loom.QueueOnMainThread (()=>{
					DateBase.Date _dates= DateBase.db.SelectKey<DateBase.Date>("dates","moreGames");
					moreGameID_local = (int)_dates["showId"];
					// Example: local 3 and server 5 show the panel and store 4, so the next launch
					// shows it again, unless clicking the picture has stored 5.
					if(moreGameID_local < moreGameID_server)
					{
					MonoSingleton<AsyncImageDownload>.Instance.SetAsyncImage (moreGame_pictureUrl, PictureRawImage);
					ContentText.text = _moreGame.Get<string>("showText");
					ShowMoreGamePanel();
					moreGameID_local ++;
					_dates["showId"] = moreGameID_local;
					DateBase.db.Update<DateBase.Date>("dates",_dates);
						//更多游戏界面被打开
						TalkingDataGA.OnEvent("打开", new Dictionary<string, object> () {{"界面","更多游戏(LeadCloud):"+_file.Name}});
				}
				});
			}
		});
	}
		
	void ShowMoreGamePanel()
	{
		MoreGamePanel.gameObject.SetActive (true);
	}
	void CloseMoreGamePanel()
	{
		MoreGamePanel.gameObject.SetActive (false);
	}

	void OpenURL()
	{
		Application.OpenURL (moreGame_openUrl);
		CloseMoreGamePanel ();
		//点击后，记录更多游戏的ID，避免重复显示
		DateBase.Date _dates= DateBase.db.SelectKey<DateBase.Date>("dates","moreGames");
		// Storing the server value stops further showings until the server's showId rises.
		_dates["showId"] = moreGameID_server;
		DateBase.db.Update<DateBase.Date>("dates",_dates);
	}
}

/*
 * Provides an on-screen test console that drives the KTPlay SDK: community view, accounts,
 * friendships, leaderboards, interstitial notices, group chat and tagging events. Unity calls
 * OnGUI repeatedly, and each call draws only the screen chosen by menuState with immediate-mode
 * GUI; pressing a button either moves menuState to another screen or calls an SDK method with text
 * typed into the shared tf fields. Results come back asynchronously as strings to the callback
 * methods registered in Start or passed with each request. Those callbacks parse the string into
 * the SDK's parameter object and write readable lines through KTInfoWindow.Info.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// MonoBehaviour that must be attached to a scene object, since Start and OnGUI are only invoked by
/// Unity on an active component. The component also passes itself to each SDK registration together
/// with a handler method.
/// </summary>
public class KTPlayTest : MonoBehaviour
{
	/// <summary>
	/// Screen identifiers for menuState. Each section takes a block of thousands, and its
	/// sub-screens take offsets inside that block. The values only need to be distinct, because
	/// OnGUI compares them with a switch and never does arithmetic on them.
	/// </summary>
	private const int MENU_MAIN = 0;
	private const int MENU_KTPLAY = 1000;
	private const int MENU_DATAAPI = 2000;
	private const int MENU_DATAAPI_USERPROFILE = 2010;
	private const int MENU_DATAAPI_REPORTSCORE = 2020;
	private const int MENU_DATAAPI_FRIEND_LEADERBOARD = 2030;
	private const int MENU_DATAAPI_LAST_FRIEND_LEADERBOARD = 2035;
	private const int MENU_DATAAPI_GAME_LEADERBOARD = 2040;
	private const int MENU_DATAAPI_LAST_GAME_LEADERBOARD = 2045;
	private const int MENU_DATAAPI_FRIENDLIST = 2050;
	private const int MENU_DATAAPI_LOGIN_WITH_GAMEUSER = 2051;
	private const int MENU_DATAAPI_SET_NICKNAME = 2052;
	private const int MENU_DATAAPI_ADD_FRIEND = 2060;
	private const int MENU_DATAAPI_SET_SCREENSHOTROTATION = 2070;
	private const int MENU_DATAAPI_SET_NOTIFICATION = 2090;
	private const int MENU_DATAAPI_SHAREIMAGETOKT = 2091;
	private const int MENU_SPECIFICAL = 3000;
	private const int MENU_INTERSTITAL = 4000;
	private const int MENU_GROUP_CHAT = 5000;
	private const int MENU_TAGGING = 6000;
	/// <summary>
	/// Tagging sub-screens: 6001 to 6009 sit under the tagging list at 6000, and each Return button
	/// on them goes back to MENU_TAGGING.
	/// </summary>
	private const int MENU_TAGGING_CHARGE_REQUEST = 6001;
	private const int MENU_TAGGING_CHARGE_SUCCESS = 6002;
	private const int MENU_TAGGING_STAGE_START = 6003;
	private const int MENU_TAGGING_STAGE_PASS = 6004;
	private const int MENU_TAGGING_STAGE_FAILED = 6005;
	private const int MENU_TAGGING_LEVEL_UP = 6006;
	private const int MENU_TAGGING_SET_USERPROFILE = 6007;
	private const int MENU_TAGGING_EVENT = 6008;
	private const int MENU_TAGGING_NUMBERICAL_EVENT = 6009;

	/// <summary>
	/// Current screen. It starts at 0, which is MENU_MAIN, so the first OnGUI call draws the main
	/// menu. Only button handlers change it, and each change takes effect on the next OnGUI call.
	/// </summary>
	private int menuState ;
	/// <summary>
	/// Shared text buffers for every input screen. The button that opens a screen seeds them with
	/// prompt text, and that text appears as the field's initial content. Each OnGUI call assigns
	/// GUI.TextField's return value back, and this is what keeps the user's edits from one call to
	/// the next.
	/// </summary>
	private string tf01;
	private string tf02;
	private string tf03;
	/// <summary>
	/// Only the charge-request screen uses tf04 to tf06, for its six inputs. No other screen reads
	/// or resets them.
	/// </summary>
	private string tf04;
	private string tf05;
	private string tf06;	


	//dismis count
	private int dismissTimes = 0 ;
	/// <summary>
	/// Drives the automatic show-then-dismiss sequence shared by the KTPlay and Specifical screens.
	/// While isCountDismiss is true, dismissTimes grows once per OnGUI call, not once per frame,
	/// because Unity can call OnGUI several times per frame for layout and repaint events.
	/// </summary>
	private bool isCountDismiss = false ;

	/// <summary>
	/// Runs once before the first OnGUI call. It subscribes to SDK events and sends a few startup
	/// requests, so output can arrive before any button is pressed.
	/// </summary>
	void Start ()
	{
		// Routes all seven KTPlay notifications (view appear and disappear, rewards, activity
		// status, availability, deep link, screenshot) to the single onKTPlay handler, which tells
		// them apart by the event field of the parsed parameters.
		KTPlay.SetViewDidAppearCallback(this,onKTPlay);
		KTPlay.SetViewDidDisappearCallback(this,onKTPlay);
		KTPlay.SetDidDispatchRewardsCallback(this,onKTPlay);
		KTPlay.SetActivityStatusChangedCallback(this,onKTPlay);
		KTPlay.SetAvailabilityChangedCallback(this,onKTPlay);
		KTPlay.SetDeepLinkCallback(this,onKTPlay);
		KTPlay.SetScreenshotCallback(this,onKTPlay);
		
		// Requests a profile for a fixed id string and subscribes to login-status changes. Both
		// replies go to onAccountManager, which distinguishes them by event type.
		KTAccountManager.UserProfile("10213403",this,onAccountManager);
		KTAccountManager.SetLoginStatusChange(this,onAccountManager);
		
		// Sends friend requests to several ids in one comma-separated string. This is the same
		// format onMenuDataAPIAddFriend passes through unchanged from its text field.
		KTFriendship.SendFriendRequests("20609440,20547104,20082777",this,onFriendShip);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Immediate-mode entry point. Each call redraws the whole current screen, and GUI.Button
	/// returns true only during the call in which the click is processed.
	/// </summary>
	void OnGUI() {
		// Exactly one screen method runs per call. A menuState value with no case here draws
		// nothing, and the user could then not return to a menu.
		switch(menuState)
		{
		case MENU_MAIN:             onMenuMain();           break;
		case MENU_KTPLAY:           onMenuKTPlay();         break;
			
		case MENU_DATAAPI:                 onMenuDataAPI();              break;
		case MENU_DATAAPI_USERPROFILE:      onMenuDataAPIUserProfile();     break;
		case MENU_DATAAPI_REPORTSCORE:       onMenuDataAPIReportScore();    break;
		case MENU_DATAAPI_FRIEND_LEADERBOARD:   onMenuDataAPIFriendLeaderboard(); break;
		case MENU_DATAAPI_GAME_LEADERBOARD:   onMenuDataAPIGameLeaderboard(); break;
		case MENU_DATAAPI_LAST_FRIEND_LEADERBOARD:   onMenuDataAPILastFriendLeaderboard(); break;
		case MENU_DATAAPI_LAST_GAME_LEADERBOARD:   onMenuDataAPILastGameLeaderboard();    break;
		case MENU_DATAAPI_ADD_FRIEND:   onMenuDataAPIAddFriend();   break;
		case MENU_DATAAPI_FRIENDLIST:      onMenuDataAPIFriendList();      break;
		case MENU_DATAAPI_LOGIN_WITH_GAMEUSER:      onMenuDataAPILoginWithGameUser();      break;
		case MENU_DATAAPI_SET_NICKNAME:      onMenuDataAPISetNickName();      break;
		case MENU_DATAAPI_SET_SCREENSHOTROTATION:   onMenuDataAPISetScreenshotRotation();   break;
		case MENU_DATAAPI_SET_NOTIFICATION: onMenuDataAPISetNotificationEnabled();   break;
		case MENU_DATAAPI_SHAREIMAGETOKT: onMenuDataAPIShareImageToKT();   break;

		case MENU_SPECIFICAL:              onMenuSpecifical();              break;
		case MENU_INTERSTITAL:			onMenuInterstital();											 break;
		case MENU_GROUP_CHAT:			onMenuGroupChat();											 break;
		case MENU_TAGGING:				onMenuTagging();											 break;
		case MENU_TAGGING_CHARGE_REQUEST:				onMenuChargeRequest();											 break;
		case MENU_TAGGING_CHARGE_SUCCESS:				onMenuChargeSuccess();											 break;
		case MENU_TAGGING_STAGE_START:				onMenuStageStart();											 break;
		case MENU_TAGGING_STAGE_PASS:				onMenuStagePass();											 break;
		case MENU_TAGGING_STAGE_FAILED:				onMenuStageFailed();											 break;
		case MENU_TAGGING_LEVEL_UP:				onMenuLevelUp();											 break;
		case MENU_TAGGING_SET_USERPROFILE:				onMenuSetUserProfile();											 break;
		// Two screens share one drawing method. The flag chooses whether the submitted value is
		// sent as text or parsed as an integer.
		case MENU_TAGGING_EVENT:				onMenuEvent(false);											 break;
		case MENU_TAGGING_NUMBERICAL_EVENT:				onMenuEvent(true);											 break;
		}
	}
	/// <summary>
	/// Top-level menu. Entering some screens also seeds tf01 with that screen's prompt, because
	/// those screens never seed it themselves.
	/// </summary>
	private void onMenuMain()
	{	
		// Returning to the main menu cancels any running show/dismiss sequence, so reopening
		// KTPlay or Specifical starts with a zero count.
		dismissTimes = 0 ;
		isCountDismiss = false ;	
		// Common layout used by every screen: buttons are half the screen wide and start at a
		// quarter of the width, which centres them. Row n has its top at paddingT + (paddingY + h)
		// * n. For a screen 1080 high, h = 54 and padding = 18, so rows begin at 18, 90, 162 and
		// so on, 72 pixels apart. Integer division discards remainders.
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"KTPlay"))
		{
			//Show kt
			menuState = MENU_KTPLAY;	
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*1,w,h),"DataAPI"))
		{
			menuState = MENU_DATAAPI;  
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"Specifical"))
		{
			menuState = MENU_SPECIFICAL;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*3,w,h),"Interstital Notice"))
		{
			// Seeds the interstitial screen's single field. onMenuInterstital does not reset tf01,
			// so this is its only initialisation.
			tf01 = "Input point";
			menuState = MENU_INTERSTITAL;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*4,w,h),"Group Chat"))
		{
			tf01 = "Input Group Id";
			menuState = MENU_GROUP_CHAT;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*5,w,h),"KTTagging"))
		{
			menuState = MENU_TAGGING;
		}
	}
	
	/// <summary>
	/// KTPlay screen: shows or dismisses the community view, shows the login view or current-user
	/// details, and opens the friend-request, redemption and image-sharing features.
	/// </summary>
	private void onMenuKTPlay()
	{
		// The increment happens at the top of every call while a sequence is active. This is why
		// the thresholds below are counts of OnGUI calls.
		if(isCountDismiss)
		{
			dismissTimes++ ;
		}

		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_MAIN;
		}
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*1,w,h),"Show"))
		{
			// Show is called only when the SDK reports itself enabled and its view is not already
			// on screen, so repeated clicks do not stack show requests.
			if(KTPlay.IsEnabled()&& !KTPlay.IsShowing())
			{
				KTPlay.Show();
			}
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"Dismiss"))
		{
			// Starts the sequence only. The thresholds below act on later calls as the counter
			// climbs.
			isCountDismiss = true ;
		}
		if(isCountDismiss)
		{
			// Worked sequence: after Dismiss is pressed, calls 1 to 50 do nothing; from call 51
			// the view is shown if it is hidden; from call 101, if it is showing, it is dismissed
			// and the counter and flag reset. If the view never reports showing, the counter keeps
			// growing and Show is retried on each call.
			if(KTPlay.IsEnabled() && !KTPlay.IsShowing() && dismissTimes >50)
			{
				KTPlay.Show();
			}
			// Resetting both fields here ends the sequence, so the next Dismiss click starts again
			// from zero.
			if(KTPlay.IsEnabled() && KTPlay.IsShowing() && dismissTimes >100)
			{
				dismissTimes = 0 ;
				KTPlay.Dismiss();
				isCountDismiss = false ;
			}
		}
		
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*3,w,h),"ShowLoginView"))
		{
			// A logged-out user gets the SDK login view, with the reply going to onAccountManager
			// as a login-view event. A logged-in user instead gets the current account's details
			// printed directly.
			if(!KTAccountManager.IsLoggedIn())
			{
				KTAccountManager.ShowLoginView(true,this,onAccountManager);
			}
			else
			{
				// Read synchronously here, with no callback. The string below uses the same field
				// order as the logged-in branch of the currentUser button and the account
				// callbacks.
				KTUser oneUser = KTAccountManager.CurrentAccount () ; 
				
				string info =  "[------Unity------]currentUser:" + oneUser.userId 
						+ "  headerUrl:" + oneUser.headerUrl
							+ "   nickname:" + oneUser.nickname
							+ "   gender:" + oneUser.gender
							+ "   score:" + oneUser.score
							+ "  rank:" + oneUser.rank
							+ "   snsUserId:" + oneUser.snsUserId
							+ "    loginType:" + oneUser.loginType
							+ " gameUserId:" + oneUser.gameUserId
							+ "   tag:" + oneUser.scoreTag
							+ "   originScore:" + oneUser.originScore;
				KTInfoWindow.Info(info);
			}
		}
		
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*4,w,h),"ShowRequestFriendView"))
		{
			//friendship
			KTFriendship.ShowFriendRequestsView();
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*5,w,h),"currentUser"))
		{
			// Does nothing when no user is logged in, so nothing is printed in that case.
			if(KTAccountManager.IsLoggedIn())
			{
				KTUser oneUser = KTAccountManager.CurrentAccount();
				string info =  "[------Unity------]currentUser:" + oneUser.userId 
						+ "  headerUrl:" + oneUser.headerUrl
							+ "   nickname:" + oneUser.nickname
							+ "   gender:" + oneUser.gender
							+ "   score:" + oneUser.score
							+ "  rank:" + oneUser.rank
							+ "   snsUserId:" + oneUser.snsUserId
							+ "    loginType:" + oneUser.loginType
							+ " gameUserId:" + oneUser.gameUserId
							+ "   tag:" + oneUser.scoreTag
							+ "   originScore:" + oneUser.originScore;
				KTInfoWindow.Info(info);
			}
		}
		// Row indices jump from 5 to 7 and then to 9, leaving empty rows 6 and 8 between these
		// buttons.
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*7,w,h),"ShowRedemptionView"))
		{
			//redemption
			if (KTPlay.IsEnabled())
			{
				KTPlay.ShowRedemptionView();
			}
		}
		
		if(GUI.Button(new Rect(Screen.width / 4,paddingT+ (paddingY + h) * 9, w, h),"ShareImageToKT"))
		{
			if(KTPlay.IsEnabled())
			{
				// Builds the image path under Unity's per-application temporary cache directory.
				// The SDK call receives this path string and a fixed caption.
				string imagePath = Application.temporaryCachePath + "/kt_captureScreenshot";  
				KTPlay.ShareImageToKT(imagePath, "This is my unity picture!");
			}
		}
	}
	

	/// <summary>
	/// Sends a friend request for whatever text is in tf01; onMenuDataAPI seeds it with a prompt.
	/// </summary>
	private void onMenuDataAPIAddFriend()
	{
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_DATAAPI;  
		}

		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"Commit AddFriend")) {
			// The text is passed as typed, with no trimming or splitting. A comma-separated list
			// such as the one used in Start is therefore handed over whole.
			KTFriendship.SendFriendRequests(tf01,this,onFriendShip);
		}
	}
	
	/// <summary>
	/// Requests the friend list. The reply reaches onFriendShip as a friend-list event, and each
	/// user in it is printed.
	/// </summary>
	private void onMenuDataAPIFriendList()
	{
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_DATAAPI;  
		}
		
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*1,w,h),"Commit FriendList"))
		{
			KTFriendship.FriendList(this,onFriendShip);
		}
	}
	
	
	/// <summary>
	/// Logs in as a game user identified by the typed text. The reply arrives in onAccountManager
	/// under the login-with-game-user event.
	/// </summary>
	private void onMenuDataAPILoginWithGameUser()
	{
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_DATAAPI;  
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"Commit LoginWithGameUser"))
		{
			KTAccountManager.loginWithGameUser(tf01,this,onAccountManager);
		}
	}
	
	/// <summary>
	/// Sets the nickname to the typed text. onAccountManager prints the returned user, or a no-user
	/// line if none comes back.
	/// </summary>
	private void onMenuDataAPISetNickName()
	{
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_DATAAPI;  
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"Commit SetNickName"))
		{
			KTAccountManager.setNickname(tf01,this,onAccountManager);
		}
	}
	
	/// <summary>
	/// Friend leaderboard query. tf01 is the leaderboard id, tf02 the start index and tf03 the
	/// count.
	/// </summary>
	private void onMenuDataAPIFriendLeaderboard()
	{
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_DATAAPI;  
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		tf02 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 2, w, h), tf02);
		tf03 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 3, w, h), tf03);
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*4,w,h),"Commit FriendLeaderboard"))
		{
			// tf02 and tf03 must hold integers at the moment of the click. int.Parse throws
			// FormatException on any other text, including the seeded prompt words, and then no
			// request is sent.
			KTPlayLeaderboard.FriendsLeaderboard(tf01,int.Parse(tf02),int.Parse(tf03),this,onLeaderboard);
		}
	}
	
	/// <summary>
	/// Same inputs as the friend leaderboard; the reply arrives as the global leaderboard event.
	/// </summary>
	private void onMenuDataAPIGameLeaderboard()
	{
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_DATAAPI;  
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		tf02 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 2, w, h), tf02);
		tf03 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 3, w, h), tf03);
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*4,w,h),"Commit GameLeaderboard"))
		{
			KTPlayLeaderboard.GlobalLeaderboard(tf01,int.Parse(tf02),int.Parse(tf03),this,onLeaderboard);
		}
	}
	
	/// <summary>
	/// Same three inputs. The reply fills lastFriendLeaderboardPaginator in onLeaderboard.
	/// </summary>
	private void onMenuDataAPILastFriendLeaderboard()
	{
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_DATAAPI;  
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		tf02 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 2, w, h), tf02);
		tf03 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 3, w, h), tf03);
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*4,w,h),"Commit LastFriendLeaderboard"))
		{
			KTPlayLeaderboard.LastFriendsLeaderboard(tf01,int.Parse(tf02),int.Parse(tf03),this,onLeaderboard);
		}
	}
	
	/// <summary>
	/// Same three inputs. The reply fills lastGlobalLeaderboardPaginator in onLeaderboard.
	/// </summary>
	private void onMenuDataAPILastGameLeaderboard()
	{
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_DATAAPI;  
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		tf02 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 2, w, h), tf02);
		tf03 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 3, w, h), tf03);
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*4,w,h),"Commit LastGameLeaderboard"))
		{
			KTPlayLeaderboard.LastGlobalLeaderboard(tf01,int.Parse(tf02),int.Parse(tf03),this,onLeaderboard);
		}
	}
	
	/// <summary>
	/// Fetches a profile for the typed user id. This is the same request Start makes with its fixed
	/// id.
	/// </summary>
	private void onMenuDataAPIUserProfile()
	{
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_DATAAPI;  
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"Commit UserProfile"))
		{
			KTAccountManager.UserProfile(tf01,this,onAccountManager);
		}
	}
	
	/// <summary>
	/// Reports a score. tf01 must parse as a long, while the leaderboard id in tf02 and the tag in
	/// tf03 go through as text.
	/// </summary>
	private void onMenuDataAPIReportScore(){
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_DATAAPI;  
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		tf02 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 2, w, h), tf02);
		tf03 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 3, w, h), tf03);
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*4,w,h),"Commit ReportScore"))
		{
			// long.Parse accepts values up to 9,223,372,036,854,775,807. Text that is not a
			// number, or is larger than that, throws before the SDK is called.
			KTPlayLeaderboard.ReportScore(long.Parse(tf01),tf02,tf03,this,onLeaderboard);
		}
	}
	
	private void onMenuDataAPISetScreenshotRotation()
	{    
	}
	
	/// <summary>
	/// Turns SDK notifications on or off from a single text field.
	/// </summary>
	private void onMenuDataAPISetNotificationEnabled()
	{
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_DATAAPI;  
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"Commit SetNotificationEnabled"))
		{
			// Any text containing the character 1 enables notifications: "1" and "10" give true,
			// "0" and an empty field give false. The seeded prompt "0 or 1" also contains 1, so
			// submitting it unchanged enables them.
			bool status = tf01.Contains("1") ;
			KTPlay.SetNotificationEnabled(status);
		}
	}
	
	private void onMenuDataAPIShareImageToKT()
	{
	}
	
	/// <summary>
	/// DataAPI menu. Each button chooses a sub-screen and resets tf01 to tf03 together, so no value
	/// typed on an earlier screen leaks into the next.
	/// </summary>
	private void onMenuDataAPI(){
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_MAIN;  
		}
		
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*1,w,h),"[FriendShip]Add Friend"))
		{
			// Screens with one input put its prompt in tf01 and clear tf02 and tf03 to empty
			// strings.
			menuState = MENU_DATAAPI_ADD_FRIEND;  
			tf01 = "Input userId";
			tf02 = string.Empty;
			tf03 = string.Empty;
		}
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"[FriendShip]FriendList"))
		{
			menuState = MENU_DATAAPI_FRIENDLIST;  
			tf01 = string.Empty;
			tf02 = string.Empty;
			tf03 = string.Empty;
		}
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*3,w,h),"[AccountManager]Login With Game User"))
		{
			menuState = MENU_DATAAPI_LOGIN_WITH_GAMEUSER;  
			tf01 = "Input userId";
			tf02 = string.Empty;
			tf03 = string.Empty;
		}
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*4,w,h),"[AccountManager]Set Nick Name"))
		{
			menuState = MENU_DATAAPI_SET_NICKNAME;   
			tf01 = "Input nickname";
			tf02 = string.Empty;
			tf03 = string.Empty;
		}
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*5,w,h),"[AccountManager]UserProfile"))
		{
			menuState = MENU_DATAAPI_USERPROFILE;  
			tf01 = "Input userId";
			tf02 = string.Empty;
			tf03 = string.Empty;
		}

		// The four leaderboard screens share this seed: the id prompt goes in tf01 and words
		// naming the numeric start index and count go in tf02 and tf03. Those words must be
		// replaced with digits before committing.
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*6,w,h),"[Leaderboard]FriendLeaderboard"))
		{
			menuState = MENU_DATAAPI_FRIEND_LEADERBOARD;     
			tf01 = "Input leaderboardID";
			tf02 = "StartIndex";
			tf03 = "Count";
		}
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*7,w,h),"[Leaderboard]GlobalLeaderboard"))
		{
			menuState = MENU_DATAAPI_GAME_LEADERBOARD;  
			tf01 = "Input leaderboardID";
			tf02 = "StartIndex";
			tf03 = "Count";
		}
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*8,w,h),"[Leaderboard]lastFriendLeaderboard"))
		{
			menuState = MENU_DATAAPI_LAST_FRIEND_LEADERBOARD;    
			tf01 = "Input leaderboardID";
			tf02 = "StartIndex";
			tf03 = "Count";
		}
		
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*9,w,h),"[Leaderboard]lastGlobalLeaderboard"))
		{
			menuState = MENU_DATAAPI_LAST_GAME_LEADERBOARD;   
			tf01 = "Input leaderboardID";
			tf02 = "StartIndex";
			tf03 = "Count";
		}
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*10,w,h),"[Leaderboard]ReportScore"))
		{
			menuState = MENU_DATAAPI_REPORTSCORE;        
			tf01 = "Input score";
			tf02 = "Input leaderboardID";
			tf03 = "Input tag";
		}
		
		// The seed is the prompt read by the Contains("1") check in
		// onMenuDataAPISetNotificationEnabled.
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*11,w,h),"SetNotificationEnabled"))
		{
			menuState = MENU_DATAAPI_SET_NOTIFICATION;  
			tf01 = "0 or 1";
			tf02 = string.Empty;
			tf03 = string.Empty;
		}
	}
	
	/// <summary>
	/// Diagnostic screen. It prints whether the SDK is enabled and whether a user is logged in, and
	/// it runs the same timed show/dismiss sequence as the KTPlay screen, reporting IsShowing after
	/// each step.
	/// </summary>
	private void onMenuSpecifical()
	{
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		
		// Shares dismissTimes and isCountDismiss with onMenuKTPlay. Only one of the two screens is
		// drawn per call, so the counter never advances twice in one call.
		if(isCountDismiss)
		{
			dismissTimes++ ;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_MAIN;
		}
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*1,w,h),"KTIsEnable"))
		{
			string info = "[------Unity------]KTIsEnable:" + KTPlay.IsEnabled() ;
			KTInfoWindow.Info(info);
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"IsKTPlayViewShowing"))
		{
			// The button labelled IsKTPlayViewShowing prints nothing itself. It starts the counted
			// sequence, and the output comes from the threshold steps below.
			isCountDismiss = true ;
		}
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*3,w,h),"IsLoggedIn"))
		{
			string info = "[------Unity------]isLogin:" + KTAccountManager.IsLoggedIn() ;
			KTInfoWindow.Info(info);
		}
		
		if(isCountDismiss)
		{
			// The thresholds are 50 and 100 calls, as on the KTPlay screen. The printed IsShowing
			// value is read immediately after Show or Dismiss returns.
			if(KTPlay.IsEnabled() && !KTPlay.IsShowing() && dismissTimes >50 )
			{
				KTPlay.Show();
				string info = "[------Unity------]KT_IsKTPlayViewShowing:" + KTPlay.IsShowing() ;
				KTInfoWindow.Info(info);
			}
			if(KTPlay.IsEnabled() && KTPlay.IsShowing() && dismissTimes > 100 )
			{
				dismissTimes=0;
				KTPlay.Dismiss();
				string info = "[------Unity------]KT_IsKTPlayViewShowing:" + KTPlay.IsShowing() ;
				KTInfoWindow.Info(info);
				isCountDismiss =false ;
			}
		}
	}
	/// <summary>
	/// Interstitial notice screen. The typed text is passed as the placement argument, and progress
	/// is reported to onInterstitialState.
	/// </summary>
	private void onMenuInterstital()
	{
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_MAIN;
		}
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"Interstitial Notice"))
		{
			// Passes this component and onInterstitialState as the callback. The text from tf01 is
			// the final argument.
			KTPlay.ShowInterstitialNotification(this,onInterstitialState,tf01);
		}
	}
	
	/// <summary>
	/// Opens the SDK group chat view for the group id typed in tf01. No callback is registered for
	/// this call.
	/// </summary>
	private void onMenuGroupChat() {
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_MAIN;
		}
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"GroupChat"))
		{
			KTChat.ShowGroupChatView(tf01);
		}
	}
	
	/// <summary>
	/// Tagging menu. Each button seeds only the tf fields its target screen reads, using prompts
	/// that mark which inputs must be numeric.
	/// </summary>
	private void onMenuTagging() {
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_MAIN;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*1,w,h),"OnChargeRequest"))
		{
			// Six prompts for the six charge-request inputs. "(number)" marks the fields that are
			// parsed at commit.
			tf01 = "orderId";
			tf02 = "currencyType";
			tf03 = "currencyAmount(number)";
			tf04 = "productId";
			tf05 = "productAmount(number)";
			tf06 = "paymentChannel";
			menuState = MENU_TAGGING_CHARGE_REQUEST;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"OnChargeSuccess"))
		{
			tf01 = "orderId";
			menuState = MENU_TAGGING_CHARGE_SUCCESS;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*3,w,h),"OnStageStart"))
		{
			tf01 = "stage(number)";
			menuState = MENU_TAGGING_STAGE_START;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*4,w,h),"OnStagePass"))
		{
			tf01 = "stage(number)";
			tf02 = "duration(number)";
			menuState = MENU_TAGGING_STAGE_PASS;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*5,w,h),"OnStageFailed"))
		{
			tf01 = "stage(number)";
			tf02 = "duration(number)";
			menuState = MENU_TAGGING_STAGE_FAILED;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*6,w,h),"OnLevelUp"))
		{
			tf01 = "newLevel(number)";
			tf02 = "duration(number)";
			menuState = MENU_TAGGING_LEVEL_UP;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*7,w,h),"SetUserProfile"))
		{
			tf01 = "username";
			tf02 = "age(number)";
			tf03 = "gender(number)";
			menuState = MENU_TAGGING_SET_USERPROFILE;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*8,w,h),"OnEvent"))
		{
			tf01 = "key";
			tf02 = "value";
			menuState = MENU_TAGGING_EVENT;
		}
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*9,w,h),"OnNumericalEvent"))
		{
			tf01 = "key";
			tf02 = "value(number)";
			menuState = MENU_TAGGING_NUMBERICAL_EVENT;
		}
	}
	
	/// <summary>
	/// Charge request screen. Like every tagging screen, it reports the SDK's boolean result at
	/// once instead of waiting for a callback.
	/// </summary>
	private void onMenuChargeRequest() {
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_TAGGING;
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		tf02 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 2, w, h), tf02);
		tf03 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 3, w, h), tf03);
		tf04 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 4, w, h), tf04);
		tf05 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 5, w, h), tf05);
		tf06 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 6, w, h), tf06);
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*7,w,h),"Commit ChargeRequest"))
		{
			// tf03 is parsed as an int for the currency amount and tf05 as a long for the product
			// amount; the other four fields are sent as text. Either parse throws on text that is
			// not a number, and then nothing is reported.
			bool isOk = KTTagging.OnChargeRequest(tf01,tf02,int.Parse(tf03),tf04,long.Parse(tf05),tf06) ;
			if(isOk)
			{
				KTInfoWindow.Info("[------Unity------] onMenuChargeRequest is TRUE");
			}
			else
			{
				KTInfoWindow.Info("[------Unity------] onMenuChargeRequest is FALSE");
			}
		}
	}
	/// <summary>
	/// Reports a successful charge for the order id typed in tf01.
	/// </summary>
	private void onMenuChargeSuccess() {
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_TAGGING;
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"Commit ChargeSuccess"))
		{
			bool isOk = KTTagging.OnChargeSuccess(tf01) ;
			if(isOk)
			{
				KTInfoWindow.Info("[------Unity------] onMenuChargeSuccess is TRUE");
			}
			else
			{
				KTInfoWindow.Info("[------Unity------] onMenuChargeSuccess is FALSE");
			}
		}
	}
	/// <summary>
	/// Sends the stage number from tf01 after int.Parse, which throws on text that is not a number.
	/// </summary>
	private void onMenuStageStart() {
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_TAGGING;
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*2,w,h),"Commit StageStart"))
		{
			bool isOk = KTTagging.OnStageStart(int.Parse(tf01)) ;
			if(isOk)
			{
				KTInfoWindow.Info("[------Unity------] onMenuStageStart is TRUE");
			}
			else
			{
				KTInfoWindow.Info("[------Unity------] onMenuStageStart is FALSE");
			}
		}
	}
	/// <summary>
	/// Stage pass: tf01 is the stage as an int and tf02 the duration as a long. Both must be
	/// numeric.
	/// </summary>
	private void onMenuStagePass() {
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_TAGGING;
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		tf02 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 2, w, h), tf02);
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*3,w,h),"Commit StagePass"))
		{
			// The returned boolean is only displayed; it is neither stored nor retried.
			bool isOk = KTTagging.OnStagePass(int.Parse(tf01),long.Parse(tf02)) ;
			if(isOk)
			{
				KTInfoWindow.Info("[------Unity------] onMenuStagePass is TRUE");
			}
			else
			{
				KTInfoWindow.Info("[------Unity------] onMenuStagePass is FALSE");
			}
		}
	}
	/// <summary>
	/// Same inputs and parsing as stage pass, sent to OnStageFailed.
	/// </summary>
	private void onMenuStageFailed() {
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_TAGGING;
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		tf02 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 2, w, h), tf02);
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*3,w,h),"Commit StageFailed"))
		{
			bool isOk = KTTagging.OnStageFailed(int.Parse(tf01),long.Parse(tf02)) ;
			if(isOk)
			{
				KTInfoWindow.Info("[------Unity------] onMenuStageFailed is TRUE");
			}
			else
			{
				KTInfoWindow.Info("[------Unity------] onMenuStageFailed is FALSE");
			}
		}
	}
	/// <summary>
	/// Level-up event: tf01 is the new level as an int and tf02 the duration as a long.
	/// </summary>
	private void onMenuLevelUp() {
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_TAGGING;
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		tf02 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 2, w, h), tf02);
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*3,w,h),"Commit newLevel"))
		{
			bool isOk = KTTagging.OnLevelUp(int.Parse(tf01),long.Parse(tf02)) ;
			if(isOk)
			{
				KTInfoWindow.Info("[------Unity------] onMenuLevelUp is TRUE");
			}
			else
			{
				KTInfoWindow.Info("[------Unity------] onMenuLevelUp is FALSE");
			}
		}
	}
	/// <summary>
	/// Tagging user profile: the name in tf01 is text, and tf02 and tf03 are parsed as ints for age
	/// and gender.
	/// </summary>
	private void onMenuSetUserProfile() {
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_TAGGING;
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		tf02 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 2, w, h), tf02);
		tf03 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 3, w, h), tf03);
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*4,w,h),"Commit SetUserProfile"))
		{
			bool isOk = KTTagging.SetUserProfile(tf01,int.Parse(tf02),int.Parse(tf03)) ;
			if(isOk)
			{
				KTInfoWindow.Info("[------Unity------] onMenuSetUserProfile is TRUE");
			}
			else
			{
				KTInfoWindow.Info("[------Unity------] onMenuSetUserProfile is FALSE");
			}
		}
	}
	/// <summary>
	/// Draws both the text and the numeric event screens. The two differ only in how tf02 is
	/// submitted and in the label printed with the result.
	/// </summary>
	private void onMenuEvent(bool isNumberical) {
		
		int h = Screen.height / 20;
		int w = Screen.width / 2;
		int paddingY = h/3;
		int paddingT = h/3;
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*0,w,h),"Return"))
		{
			menuState = MENU_TAGGING;
		}
		
		tf01 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 1, w, h), tf01);
		tf02 = GUI.TextField (new Rect (Screen.width / 4, paddingT + (paddingY + h) * 2, w, h), tf02);
		
		if(GUI.Button(new Rect(Screen.width/4,paddingT+(paddingY+h)*3,w,h),"Commit Event"))
		{
			// The numeric path calls int.Parse on tf02 and sends it with SetNumericalValue. The
			// other path sends tf02 unchanged through SetValue.
			if(isNumberical)
			{
				bool isOk = KTTagging.SetNumericalValue(tf01,int.Parse(tf02)) ;
				if(isOk)
				{
					KTInfoWindow.Info("[------Unity------] OnNumericalEvent is TRUE");
				}
				else
				{
					KTInfoWindow.Info("[------Unity------] OnNumericalEvent is FALSE");
				}
			}
			else
			{
				bool isOk = KTTagging.SetValue(tf01,tf02);
				if(isOk)
				{
					KTInfoWindow.Info("[------Unity------] OnEvent is TRUE");
				}
				else
				{
					KTInfoWindow.Info("[------Unity------] OnEvent is FALSE");
				}
			}
		}
		
	}

	

	
	/// <summary>
	/// Receives every KTPlay notification registered in Start and prints one line per event. Event
	/// kinds with no case here are ignored silently.
	/// </summary>
	void onKTPlay(string param){
		// The whole payload arrives as one string. The SDK's parameter class parses it and exposes
		// the event kind plus the fields for that kind.
		KTPlay.KTPlayCallbackParams KTCallbackParam = new KTPlay.KTPlayCallbackParams(param);
		switch(KTCallbackParam.KTPlayEventResult)
		{
		case KTPlay.KTPlayCallbackParams.KTPlayEvent.OnAppear:
		{
			string info = "[------Unity------]KTPlay callback,KTPlay status = DidAppear";
			KTInfoWindow.Info(info);
			break;
		}
		case KTPlay.KTPlayCallbackParams.KTPlayEvent.OnDisappear:
		{
			string info = "[------Unity------]KTPlay callback,KTPlay status = DidDisappear";
			KTInfoWindow.Info(info);
			break;
		}
		case KTPlay.KTPlayCallbackParams.KTPlayEvent.OnActivityStatusChanged:
		{
			string info = "[------Unity------]KTPlay callback,KTPlay status = ActivityStatusChanged" + KTCallbackParam.hasNewActivity;
			KTInfoWindow.Info(info);
			break;
		}
		// This case prints a summary line and then one line per reward item.
		case KTPlay.KTPlayCallbackParams.KTPlayEvent.OnDispatchRewards:
			KTInfoWindow.Info("[------Unity------]KTPlay callback,KTPlay status = DidDispatchReward");
			
			IList theRewards=KTCallbackParam.rewards ;
			int tRewardCount = theRewards.Count ;
			// Each element of the non-generic list is cast to KTPlayRewardsItem. An empty list
			// prints only the summary line.
			for(int i=0;i<tRewardCount;i++)
			{
				KTPlay.KTPlayRewardsItem tempReward = (KTPlay.KTPlayRewardsItem)theRewards[i] ;
				KTInfoWindow.Info ("[------Unity------]KTPlay OnDispatchRewoards:::::   callback, DispatchRewoards  = " + tempReward.name + ", TypeId = " + tempReward.typeId + ", Value = " + tempReward.value);
			}
			break ;
		case KTPlay.KTPlayCallbackParams.KTPlayEvent.OnAvailabilityChanged:
		{
			string info = "[------Unity------]KTPlay callback,KTPlay status = OnAvailabilityChanged " + KTCallbackParam.isEnabled;
			KTInfoWindow.Info(info);
			break;
		}
		case KTPlay.KTPlayCallbackParams.KTPlayEvent.OnDeepLink:
		{
			string info = "[------Unity------]KTPlay callback,KTPlay DeepLink = " + KTCallbackParam.linkScheme;
			KTInfoWindow.Info(info);
			break;
		}
		case KTPlay.KTPlayCallbackParams.KTPlayEvent.OnScreenshot:
		{
			string info = "[------Unity------]KTPlay callback,KTPlay OScreenshot";
			KTInfoWindow.Info(info);
			break;
		}
		// Prints the SDK error code and description carried in playError.
		case KTPlay.KTPlayCallbackParams.KTPlayEvent.OnKTError:
		{
			KTError error = KTCallbackParam.playError;
			string info = "[------Unity------]KTPlay KTPlayParams.OnKTPlayError::::" + "   code:" + error.code + "    description:" + error.description;
			KTInfoWindow.Info (info);
			break;
		}
		}
	}
	
	/// <summary>
	/// Single handler for every account reply: profile lookups, login status changes, the login
	/// view, game-user login, nickname changes and errors. It switches on the event kind from the
	/// parsed parameters.
	/// </summary>
	void onAccountManager(string param)
	{
		KTAccountManager.KTAccountManagerCallbackParams callbackParam = new KTAccountManager.KTAccountManagerCallbackParams(param);
		
		switch(callbackParam.accountManagerEventResult)
		{
			
		// A profile reply prints the user's fields and then the requested userId. A null user
		// prints nothing.
		case KTAccountManager.KTAccountManagerCallbackParams.KTAccountManagerEvent.KTPlayAccountEventUserProfile:
		{
			KTUser oneUser = callbackParam.oneUser;
			if(oneUser != null)
			{
				KTInfoWindow.Info("[------Unity------] AccountManager.UserProfile(): success ! currentUser:" + oneUser.userId 
						+ "  headerUrl:" + oneUser.headerUrl
							+ "   nickname:" + oneUser.nickname
							+ "   gender:" + oneUser.gender
							+ "   score:" + oneUser.score
							+ "  rank:" + oneUser.rank
							+ "   snsUserId:" + oneUser.snsUserId
							+ "    loginType:" + oneUser.loginType
							+ " gameUserId:" + oneUser.gameUserId
							+ "   tag:" + oneUser.scoreTag
							+ "   originScore:"+oneUser.originScore);
				KTInfoWindow.Info("[------Unity------] AccountManager.UserProfile(): userId = " + callbackParam.userId);
			}
			break;
		}
		// The status-change event carries statusUser rather than oneUser. When it is null, only
		// the isLogin flag is printed.
		case KTAccountManager.KTAccountManagerCallbackParams.KTAccountManagerEvent.KTPlayAccountEventStatusChange:
		{
			KTUser oneUser = callbackParam.statusUser;
			if(oneUser != null)
			{
				KTInfoWindow.Info("[------Unity------] AccountManager KTPlayAccountEventStatusChange:::   islogin:" + callbackParam.isLogin + "   currentUser:" + oneUser.userId 
						+ "  headerUrl:" + oneUser.headerUrl
							+ "   nickname:" + oneUser.nickname
							+ "   gender:" + oneUser.gender
							+ "   score:" + oneUser.score
							+ "  rank:" + oneUser.rank
							+ "   snsUserId:" + oneUser.snsUserId
							+ "    loginType:" + oneUser.loginType
							+ " gameUserId:" + oneUser.gameUserId
							+ "   tag:" + oneUser.scoreTag
							+ "   originScore:"+oneUser.originScore);
			}
			else{
				KTInfoWindow.Info ("[------Unity------] AccountManager KTPlayAccountEventStatusChange:::   islogin:" + callbackParam.isLogin );
			}
			break;
		}
		// A null user here is reported as a login failure line.
		case KTAccountManager.KTAccountManagerCallbackParams.KTAccountManagerEvent.KTPlayAccountEventLoginViewLogin:
		{
			KTUser oneUser = callbackParam.oneUser;
			if(oneUser != null)
			{
				KTInfoWindow.Info("[------Unity------] AccountManager KTPlayAccountEventLoginViewLogin:::   currentUser:" + oneUser.userId 
						+ "  headerUrl:" + oneUser.headerUrl
							+ "   nickname:" + oneUser.nickname
							+ "   gender:" + oneUser.gender
							+ "   score:" + oneUser.score
							+ "  rank:" + oneUser.rank
							+ "   snsUserId:" + oneUser.snsUserId
							+ "    loginType:" + oneUser.loginType
							+ " gameUserId:" + oneUser.gameUserId
							+ "   tag:" + oneUser.scoreTag
							+ "   originScore:"+oneUser.originScore);
			}
			else{
				KTInfoWindow.Info ("[------Unity------] AccountManager KTPlayAccountEventLoginViewLogin:::loginfailer");
			}
			break;
		}
		// This case has no else branch, so a null user produces no output.
		case KTAccountManager.KTAccountManagerCallbackParams.KTAccountManagerEvent.KTPlayAccountEventLoginWhithGameUser:
		{
			KTUser oneUser = callbackParam.oneUser;
			if(oneUser != null)
			{
				KTInfoWindow.Info("[------Unity------] AccountManager KTPlayAccountEventLoginWhithGameUser:::   currentUser:" + oneUser.userId 
						+ "  headerUrl:" + oneUser.headerUrl
							+ "   nickname:" + oneUser.nickname
							+ "   gender:" + oneUser.gender
							+ "   score:" + oneUser.score
							+ "  rank:" + oneUser.rank
							+ "   snsUserId:" + oneUser.snsUserId
							+ "    loginType:" + oneUser.loginType
							+ " gameUserId:" + oneUser.gameUserId
							+ "   tag:" + oneUser.scoreTag
							+ "   originScore:"+oneUser.originScore);
			}
			break;
			
		}
		case KTAccountManager.KTAccountManagerCallbackParams.KTAccountManagerEvent.KTPlayAccountEventSetNickName:
		{
			KTUser oneUser = callbackParam.oneUser;
			if(oneUser != null)
			{
				KTInfoWindow.Info("[------Unity------] AccountManager KTPlayAccountEventSetNickName:::   currentUser:" + oneUser.userId 
						+ "  headerUrl:" + oneUser.headerUrl
							+ "   nickname:" + oneUser.nickname
							+ "   gender:" + oneUser.gender
							+ "   score:" + oneUser.score
							+ "  rank:" + oneUser.rank
							+ "   snsUserId:" + oneUser.snsUserId
							+ "    loginType:" + oneUser.loginType
							+ " gameUserId:" + oneUser.gameUserId
							+ "   tag:" + oneUser.scoreTag
							+ "   originScore:"+oneUser.originScore);
			}
			else{
				KTInfoWindow.Info ("[------Unity------] AccountManager KTPlayAccountEventSetNickName::: no user " );
			}
			break;
		}
		// Along with the error, this prints the gameUserId, nickName and userId fields carried in
		// the same callback.
		case KTAccountManager.KTAccountManagerCallbackParams.KTAccountManagerEvent.OnKTError:
		{
			KTError error = callbackParam.playError;
			KTInfoWindow.Info ("[------Unity------] AccountManager KTPlayParams.OnKTPlayError::::" + "   code:" + error.code + "    description:" + error.description
			                   + "  gameUserId:" + callbackParam.gameUserId
			                   + "  nickName:" + callbackParam.nickName
			                   + "  userId:" + callbackParam.userId);
			break;
		}
		}
	}
	
	/// <summary>
	/// Handles friend-request and friend-list replies and errors, all from KTFriendship calls.
	/// </summary>
	void onFriendShip(string param)
	{
		KTFriendship.KTFriendShipCallbackParams callbackParam = new KTFriendship.KTFriendShipCallbackParams(param);
		
		switch(callbackParam.friendshipEventResult) 
		{
		// Prints only the count field from the callback parameters.
		case KTFriendship.KTFriendShipCallbackParams.KTFriendshipEvent.KTPlayFriendShipEventFriendRequest:
		{
			
			KTInfoWindow.Info("[------Unity------] FriendShip KTPlayParams.friendRequestCount::::" + callbackParam.friendRequestCount);
			break;
		}
		case KTFriendship.KTFriendShipCallbackParams.KTFriendshipEvent.KTPlayFriendShipEventFriendList:
		{
			// Each element is cast to KTUser and printed with the same field order used elsewhere.
			// An empty list prints nothing.
			ArrayList mFriendList = callbackParam.friendList;
			
			int resulCount = mFriendList.Count;
			for(int i=0; i < resulCount; i++ )
			{
				KTUser oneUser = (KTUser)mFriendList[i];
				KTInfoWindow.Info("[------Unity------] FriendShip KTPlayFriendShipEventFriendList:::   currentUser:" + oneUser.userId 
						+ "  headerUrl:" + oneUser.headerUrl
							+ "   nickname:" + oneUser.nickname
							+ "   gender:" + oneUser.gender
							+ "   score:" + oneUser.score
							+ "  rank:" + oneUser.rank
							+ "   snsUserId:" + oneUser.snsUserId
							+ "    loginType:" + oneUser.loginType
							+ " gameUserId:" + oneUser.gameUserId
							+ "   tag:" + oneUser.scoreTag
							+ "   originScore:"+oneUser.originScore);
			}
			break;
		}
		case KTFriendship.KTFriendShipCallbackParams.KTFriendshipEvent.OnKTError:
		{
			KTError error = callbackParam.playError;
			KTInfoWindow.Info ("[------Unity------] FriendShip KTPlayParams.OnKTPlayError::::" + "   code:" + error.code + "    description:" + error.description);
			break;
		}
		}
	}
	
	/// <summary>
	/// Handles the four leaderboard queries, score reports and errors. Each query kind reads its
	/// own paginator field from the parsed parameters.
	/// </summary>
	void onLeaderboard(string param)
	{
		
		KTPlayLeaderboard.KTLeaderboardCallbackParams callbackParam = new KTPlayLeaderboard.KTLeaderboardCallbackParams (param);
		switch(callbackParam.leaderboardEventResult) 
		{
		// Prints the paginator summary (total, next cursor and the player's rank, score, tag and
		// original score) and then one line per ranked user.
		case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.KTPlayLeaderboardEventFriendsLeaderboard:
		{
			
			KTPlayLeaderboard.KTLeaderboardPaginator mPaginator = callbackParam.friendLeaderboardPaginator ;
			
			KTInfoWindow.Info("[------Unity------] Leaderboard KTPlayParams.KTPlayLeaderboardEventFriendsLeaderboard::::" 
			                  
			                  + "  total:" + mPaginator.total
			                  
			                  + "   nextCursor" + mPaginator.nextCursor 
			                  
			                  + " myRank:" + mPaginator.myRank
			                  + " myScore:" + mPaginator.myScore
			                  + "   myScoreTag:"+ mPaginator.myScoreTag
			                  + "   myOriginScore:"+mPaginator.myOriginScore );
			
			
			// The items are KTUser entries, cast one by one. The loop reads the count once before
			// it starts.
			ArrayList mItemsRanks = mPaginator.items;
			
			
			
			int resulCount = mItemsRanks.Count;
			for(int i=0; i < resulCount; i++ )
			{
				KTUser oneItem = (KTUser)mItemsRanks[i];
				KTInfoWindow.Info("[------Unity------] Leaderboard KTPlayLeaderboardEventFriendsLeaderboard:::   currentUser:" + oneItem.userId 
						+ "  headerUrl:" + oneItem.headerUrl
							+ "   nickname:" + oneItem.nickname
							+ "   gender:" + oneItem.gender
							+ "   score:" + oneItem.score
							+ "  rank:" + oneItem.rank
							+ "   snsUserId:" + oneItem.snsUserId
							+ "    loginType:" + oneItem.loginType
							+ " gameUserId:" + oneItem.gameUserId
							+ "   tag:" + oneItem.scoreTag
							+ "   originScore:"+oneItem.originScore);
				
				
			}
			
			break;
		}
		// Same output as the friends case, read from globalLeaderboardPaginator.
		case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.KTPlayLeaderboardEventGlobalLeaderboard:
		{
			
			KTPlayLeaderboard.KTLeaderboardPaginator mPaginator = callbackParam.globalLeaderboardPaginator ;
			KTInfoWindow.Info("[------Unity------] Leaderboard KTPlayParams.KTPlayLeaderboardEventGlobalLeaderboard::::" 
			                  + "  total:" + mPaginator.total
			                  
			                  + "   nextCursor" + mPaginator.nextCursor 
			                  
			                  + " myRank:" + mPaginator.myRank
			                  + " myScore:" + mPaginator.myScore
			                  + "   myScoreTag:"+ mPaginator.myScoreTag
			                  + "   myOriginScore:"+mPaginator.myOriginScore );
			
			ArrayList mItemsRanks = mPaginator.items;
			
			
			int resulCount = mItemsRanks.Count;
			for(int i=0; i < resulCount; i++ )
			{
				KTUser oneItem = (KTUser) mItemsRanks[i];
				KTInfoWindow.Info("[------Unity------] Leaderboard KTPlayLeaderboardEventGlobaleaderboard:::   currentUser:" + oneItem.userId 
						+ "  headerUrl:" + oneItem.headerUrl
							+ "   nickname:" + oneItem.nickname
							+ "   gender:" + oneItem.gender
							+ "   score:" + oneItem.score
							+ "  rank:" + oneItem.rank
							+ "   snsUserId:" + oneItem.snsUserId
							+ "    loginType:" + oneItem.loginType
							+ " gameUserId:" + oneItem.gameUserId
							+ "   tag:" + oneItem.scoreTag
							+ "   originScore:"+oneItem.originScore);
				
				
			}
			break;
			
		}
		// Same output again, read from lastFriendLeaderboardPaginator.
		case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.KTPlayLeaderboardEventLastFriendsLeaderboard:
		{
			
			KTPlayLeaderboard.KTLeaderboardPaginator mPaginator = callbackParam.lastFriendLeaderboardPaginator ;
			KTInfoWindow.Info("[------Unity------] Leaderboard KTPlayParams.KTPlayLeaderboardEventLastFriendsLeaderboard::::" 
			                  
			                  + "  total:" + mPaginator.total
			                  
			                  + "   nextCursor" + mPaginator.nextCursor 
			                  
			                  + " myRank:" + mPaginator.myRank
			                  + " myScore:" + mPaginator.myScore
			                  + "   myScoreTag:"+ mPaginator.myScoreTag
			                  + "   myOriginScore:"+mPaginator.myOriginScore );
			
			
			ArrayList mItemsRanks = mPaginator.items;
			
			
			int resulCount = mItemsRanks.Count;
			for(int i=0; i < resulCount; i++ )
			{
				KTUser oneItem = (KTUser)mItemsRanks[i];
				KTInfoWindow.Info("[------Unity------] Leaderboard KTPlayLeaderboardEventLastFriendsLeaderboard:::   currentUser:" + oneItem.userId 
						+ "  headerUrl:" + oneItem.headerUrl
							+ "   nickname:" + oneItem.nickname
							+ "   gender:" + oneItem.gender
							+ "   score:" + oneItem.score
							+ "  rank:" + oneItem.rank
							+ "   snsUserId:" + oneItem.snsUserId
							+ "    loginType:" + oneItem.loginType
							+ " gameUserId:" + oneItem.gameUserId
							+ "   tag:" + oneItem.scoreTag
							+ "   originScore:"+oneItem.originScore);
				
				
			}
			
			break;
		}
		// Same output again, read from lastGlobalLeaderboardPaginator.
		case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.KTPlayLeaderboardEventLastGlobalLeaderboard:
		{
			
			KTPlayLeaderboard.KTLeaderboardPaginator mPaginator = callbackParam.lastGlobalLeaderboardPaginator ;
			KTInfoWindow.Info("[------Unity------] Leaderboard KTPlayParams.KTPlayLeaderboardEventLastGlobalLeaderboard::::" 
			                  + "  total:" + mPaginator.total
			                  
			                  + "   nextCursor" + mPaginator.nextCursor 
			                  
			                  + " myRank:" + mPaginator.myRank
			                  + " myScore:" + mPaginator.myScore
			                  + "   myScoreTag:"+ mPaginator.myScoreTag
			                  + "   myOriginScore:"+mPaginator.myOriginScore );
			
			
			ArrayList mItemsRanks = mPaginator.items;
			
			int resulCount = mItemsRanks.Count;
			for(int i=0; i < resulCount; i++ )
			{
				KTUser oneItem = (KTUser) mItemsRanks[i];
				KTInfoWindow.Info("[------Unity------] Leaderboard KTPlayLeaderboardEventLastGlobalLeaderboard:::   currentUser:" + oneItem.userId 
						+ "  headerUrl:" + oneItem.headerUrl
							+ "   nickname:" + oneItem.nickname
							+ "   gender:" + oneItem.gender
							+ "   score:" + oneItem.score
							+ "  rank:" + oneItem.rank
							+ "   snsUserId:" + oneItem.snsUserId
							+ "    loginType:" + oneItem.loginType
							+ " gameUserId:" + oneItem.gameUserId
							+ "   tag:" + oneItem.scoreTag
							+ "   originScore:"+oneItem.originScore);
				
				
			}
			break;
		}
		// A success line is printed first, then the leaderboard id, score and tag echoed in the
		// callback.
		case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.KTPlayLeaderboardEventReportScore:
			
			KTInfoWindow.Info("[------Unity------] Leaderboard KTPlayParams.KTPlayLeaderboardEventReportScore:::: success!");
			KTInfoWindow.Info("[------Unity------] Leaderboard KTPlayParams.KTPlayLeaderboardEventReportScore:::: LeaderboardID:" + callbackParam.leaderboardId
			                  + "   Score:" + callbackParam.score
			                  + "   ScoreTag:"    + callbackParam.scoreTag);
			break;
			
		// The error line includes the leaderboardId and score from the same callback.
		case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.OnKTError:
		{
			KTError error = callbackParam.playError;
			KTInfoWindow.Info ("[------Unity------] Leaderboard KTPlayParams.OnKTPlayError::::" + "   code:" + error.code + "    description:" + error.description 
			                   + " leaderboardId:" + callbackParam.leaderboardId 
			                   + " score:"+callbackParam.score);
			break;
		}
		}
		
	}
	
	/// <summary>
	/// Callback handed to ShowInterstitialNotification. It is public, unlike the other handlers,
	/// and parses the same KTPlay parameter type as onKTPlay.
	/// </summary>
	public void onInterstitialState(string param){
		KTPlay.KTPlayCallbackParams KTCallbackParam = new KTPlay.KTPlayCallbackParams(param);
		switch(KTCallbackParam.KTPlayEventResult) 
		{
			
			
		case KTPlay.KTPlayCallbackParams.KTPlayEvent.OnInterstitialShow:
			// Inside the interstitial-show event, a second switch on interstitialState picks one
			// of three lifecycle lines. Other states print nothing.
			switch(KTCallbackParam.interstitialState)
			{
			case KTPlay.KTPlayCallbackParams.KTInterstitialState.OnInterstitialNotificationWillAppear:
			{
				string info = "[------Unity------]KTPlay callback,KTPlay InterstitialState = OnInterstitialNotificationWillAppear";
				KTInfoWindow.Info(info);
				break;
			}
			case KTPlay.KTPlayCallbackParams.KTInterstitialState.OnInterstitialNotificationDidFinish:
			{
				string info = "[------Unity------]KTPlay callback,KTPlay InterstitialState = OnInterstitialNotificationDidFinish";
				KTInfoWindow.Info(info);
				break;
			}
			case KTPlay.KTPlayCallbackParams.KTInterstitialState.OnInterstitialNotificationDidCancel:
			{
				string info = "[------Unity------]KTPlay callback,KTPlay InterstitialState = OnInterstitialNotificationDidCancel";
				KTInfoWindow.Info(info);
				break;
			}
				
			}
			// Leaves the outer switch. The inner switch's breaks exit only the inner switch.
			break ;
		}
	}
}

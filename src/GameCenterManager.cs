/*
 * Keeps one lasting component that signs the local user in through Unity's Social API, reports
 * high scores to a single leaderboard, and keeps per-user state in PlayerPrefs. Login starts
 * authentication, and on success OnAuthenticated resends a stored best score if the last report
 * for that same user did not go through. PostScore acts only on scores above the stored best. It
 * saves the score locally first, then reports it or flags it as unsent, and DidPostingScoreSucceed
 * clears or sets that flag. Resuming the app calls Login again.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;

public class GameCenterManager : MonoBehaviour
{
	private const string LeaderBoardName = "st_leaderboard";
	
	private static GameCenterManager m_instance;
	
	/// <summary>
	/// If no instance exists yet, reading this creates one on a new GameObject, so callers never
	/// get null.
	/// </summary>
	public static GameCenterManager _instance {
		get {
			if (m_instance == null) {
				m_instance = new GameObject ("GameCenterManager").AddComponent<GameCenterManager> ();
			}
			
			return m_instance;
		}
	}
	
	/// <summary>
	/// The first instance to wake becomes the shared one, and any later copy destroys its own
	/// GameObject.
	/// </summary>
	void Awake ()
	{
		if (m_instance == null) {
			m_instance = this;
		} else if (m_instance != this) {
			Destroy (gameObject);
		}
		
		DontDestroyOnLoad (gameObject);
	}
	
	void Update ()
	{
	
	}
	
	public void Login ()
	{
		Social.localUser.Authenticate (
            (bool result) =>
            {
			OnAuthenticated (result);
		}
		);
	}
	
	private void OnAuthenticated (bool result)
	{
		// GKLocalPlayer is authenticated
		if (result) {
			Debug.Log ("Authentication Successful : Username = "+Social.localUser.userName);
			// Checking the last time score posting failed.
			if (Social.localUser.id == PlayerPrefs.GetString ("GameCenterUID") && PlayerPrefs.GetInt ("ScoreNotPostedLastTime_"+Social.localUser.id) == 1) {
				// The resend happens only when the id saved at the previous sign-in matches the
				// current user and that user's unsent flag is 1, so one user's score is not
				// reported under another account.
				Social.ReportScore (PlayerPrefs.GetInt ("GameCenterHiScore_"+Social.localUser.id), LeaderBoardName, (bool posted) => { DidPostingScoreSucceed(posted);});
			}
			// This is stored after the check above, so the comparison there sees the id from the
			// earlier session.
			PlayerPrefs.SetString ("GameCenterUID", Social.localUser.id);
			// The first sign-in for a user creates their stored best as 0.
			if (!PlayerPrefs.HasKey ("GameCenterHiScore_"+Social.localUser.id)) {
				PlayerPrefs.SetInt ("GameCenterHiScore_"+Social.localUser.id, 0);
			}
		} else {
			// log failed info
			Debug.Log ("Authentication Failed.");
		}
	}
	
	public void ShowLeaderBoard ()
	{
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI ();
		}
	}
	
	public void PostScore (long score)
	{
		
		// With a stored best of 120, a score of 150 is saved and reported, while a score of 100
		// does nothing.
		if (score > PlayerPrefs.GetInt ("GameCenterHiScore_"+Social.localUser.id)) {
			PlayerPrefs.SetInt ("GameCenterHiScore_"+Social.localUser.id, (int)score);
			if (Social.localUser.authenticated) {
				Social.ReportScore (score, LeaderBoardName, (bool result) => { DidPostingScoreSucceed(result);});
			} else {
				// OnAuthenticated picks up this flag at the next successful sign-in of the same
				// user and resends the stored best.
				PlayerPrefs.SetInt ("ScoreNotPostedLastTime_"+Social.localUser.id, 1);
			}
		}
	}
	
	public void DidPostingScoreSucceed (bool result)
	{
		if (result) {
			//Action if posting succeeded.		
			Debug.Log ("score posted successfully.");
			// With the key removed, GetInt returns 0, so the resend check in OnAuthenticated no
			// longer fires.
			PlayerPrefs.DeleteKey ("ScoreNotPostedLastTime_"+Social.localUser.id);
		} else {
			//Action if posting failed
			Debug.Log ("score posting failed.");
			// deal with posting fail user case.
			PlayerPrefs.SetInt ("ScoreNotPostedLastTime_"+Social.localUser.id, 1);
		}
	}
	
	private void OnApplicationPause (bool _pauseState)
	{
		if (_pauseState) {
			
		} else {
			// Coming back from pause signs in again, which also retries any unsent score.
			Login ();
		}
	}
	
	private void OnApplicationQuit ()
	{
		
	}
}

/*
 * Tests the HTTP-backed services against a local GameServer. The constructor starts the server,
 * points HttpBusiness at its url and registers the vars, and Dispose stops the server after each
 * test. Posts may arrive after the call that sends them returns, so tests poll GameServer.posts
 * through WaitForPosts before checking a post's path, url-decoded body and status.
 */
using System;
using System.Net;
using System.Threading;
using UnityEngine;
using Xunit;

public class ServicesTests : IDisposable
{
	public ServicesTests()
	{
		Engine.Reset();
		HttpBusiness.serverUrl = GameServer.Start();
		new InitVarsCommand().Execute();
	}

	public void Dispose()
	{
		GameServer.Stop();
	}

	/// <summary>Waits (at most 5 s) until the server has the number of posts, and returns them.</summary>
	static GameServer.Post[] WaitForPosts(int count)
	{
		// 100 rounds of 50 ms make the 5 second cap. What has arrived is returned even when it is
		// fewer than count, so the caller's indexing or asserts then fail.
		for (int i = 0; i < 100 && GameServer.posts.Length < count; i++)
		{
		Thread.Sleep(50);
		}
		return GameServer.posts;
	}

	[Fact]
	public void NewMaxScorePostsLogUtilsInfoToTheServer()
	{
		Singleton<VarManager>.Instance.SetVar("NEW_SCORE", 1234);
		// The info is saved into LogUtil first and then posted, which puts NEW_SCORE in the body
		// as new_score.
		Singleton<LogUtil>.Instance.SaveNewMaxScoreInfo();
		Singleton<HttpBusiness>.Instance.PostNewMaxScoreInfo();

		GameServer.Post post = WaitForPosts(1)[0];
		Assert.Equal("/new_max_score", post.path);
		Assert.Contains("\"new_score\":1234", WebUtility.UrlDecode(post.body));
	}

	[Fact]
	public void QuittingTheAppPostsTheLogoutWithItsTime()
	{
		// The scene holds LogUtil, which hears the quit.
		LogUtil log = Singleton<LogUtil>.Instance;
		Application.Quit();

		GameServer.Post post = WaitForPosts(1)[0];
		Assert.Equal("/logout", post.path);
		// The quit both posts /logout and stores a positive LogoutTimeStamp.
		Assert.True(Singleton<VarManager>.Instance.GetVar<int>("LogoutTimeStamp") > 0);
	}

	[Fact]
	public void ActivationCodeReachesTheServerAndIsRefused_AnEmptyOneSendsNothing()
	{
		GameObject go = new GameObject("ActivationCodeInputDialog");
		ActivationCodeInputDialog dialog = go.AddComponent<ActivationCodeInputDialog>();
		dialog.codeInput = go.AddComponent<UIInput>();
		dialog.codeLabel = new GameObject("Code").AddComponent<UILabel>();
		dialog.feedbackLabel = new GameObject("Feedback").AddComponent<UILabel>();
		dialog.submitButton = new GameObject("Submit").AddComponent<UIDialogButton>();
		dialog.Open();

		// This first click, with empty input, is expected to send nothing.
		dialog.submitButton.SendMessage("OnClick");
		dialog.codeInput.value = "ABCD-1234-EFGH";
		dialog.submitButton.SendMessage("OnClick");

		GameServer.Post[] posts = WaitForPosts(1);
		// The extra wait lets a late second post arrive, so Assert.Single would catch it.
		Thread.Sleep(200);
		Assert.Single(GameServer.posts);
		Assert.Equal("/activation", posts[0].path);
		Assert.Contains("\"key\":\"ABCD-1234-EFGH\"", WebUtility.UrlDecode(posts[0].body));
		// The test server refuses the code with status 403.
		Assert.Equal(403, posts[0].status);
	}

	[Fact]
	public void SyncLeaderboardsReportsALocalMaxScoreHigherThanTheLastSyncedOne()
	{
		for (int world = 1; world <= 6; world++)
		{
			// Registers the per-world max score vars, worlds 1 to 6, before the leaderboard
			// command runs.
			Singleton<VarManager>.Instance.RegisterVar(new VarData<float>("WORLD_" + world + "Score_MaxOverall", 0));
		}
		new InitLeaderboardCommand().Execute();
		Singleton<LeaderboardManager>.Instance.ReportScore("WORLD_1_TOWER_HEIGHT", 300);
		Singleton<VarManager>.Instance.SetVar("WORLD_1Score_MaxOverall", 512.7f);

		new SyncLeaderboardsCommand().Execute();

		// 512.7 is synced as 512, above the 300 reported before. WORLD_2's score of 0 stays at 0.
		Assert.Equal(512, Singleton<LeaderboardManager>.Instance.GetLastSynchedScore("WORLD_1_TOWER_HEIGHT"));
		Assert.Equal(0, Singleton<LeaderboardManager>.Instance.GetLastSynchedScore("WORLD_2_TOWER_HEIGHT"));
	}

	[Fact]
	public void NicknameSubmittedInTheDialogIsStoredInNICKNAME()
	{
		GameObject go = new GameObject("NicknameInputDialog");
		NicknameInputDialog dialog = go.AddComponent<NicknameInputDialog>();
		dialog.nickInput = go.AddComponent<UIInput>();
		dialog.submitBtn = new GameObject("Submit").AddComponent<UIDialogButton>();
		dialog.Open();

		dialog.nickInput.value = "Bricky";
		dialog.submitBtn.SendMessage("OnClick");

		Assert.Equal("Bricky", Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"));
	}
}

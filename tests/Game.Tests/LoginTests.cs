/*
 * Drives the login scene through its own buttons and fields, addressed by scene path, and checks
 * the lobby's top bar, the message label, the server's user data and the ID saved in PlayerPrefs.
 * Tests that span runs call Restart between logins, then check what the next run shows and logs in
 * as.
 */
using UnityEngine;
using Xunit;

/// <summary>Logging in from the first scene, through the login screen's own buttons.</summary>
public class LoginTests : LobbyTest
{
	[Fact]
	public void CreatingAnAccountShowsItsCurrencyOnTheTopBar()
	{
		CreateAccount("alice1", "secret1", "secret1");
		WaitForLobby();
		// A new account's starting balances; gold is shown with a thousands separator.
		Assert.Equal("50", Label(TopBar + "Cash/Value"));
		Assert.Equal("5,000", Label(TopBar + "Gold/Value"));
		Assert.Equal("30", Label(TopBar + "Stamina/Value"));
		Assert.Equal("Lv.1", Label(TopBar + "Profile/Rank"));
	}

	[Fact]
	public void ShortIDAndMismatchedPasswordAreRefusedWithTheirMessages()
	{
		CreateAccount("abc", "secret1", "secret1");
		// Both passwords match here, so this refusal is the ID's own message.
		Assert.Equal(StringRow(190148), Label(Message));
		// The creation panel stays open after a refusal. Only the ID and the repeat field are
		// retyped, and the repeat no longer matches secret1.
		Type(Create + "idBase/id", "alice1");
		Type(Create + "rpwBase/pw", "secret2");
		Tap(Create + "newIDCreateBtn");
		Assert.Equal(StringRow(190150), Label(Message));
		// Neither refused attempt created an account.
		Assert.Equal(0, host.Rules.AccountCount);
	}

	[Fact]
	public void TheSavedAccountLogsInOnTheNextRunEvenAfterACancelledOtherIDPanel()
	{
		CreateAccount("alice1", "secret1", "secret1");
		WaitForLobby();
		Restart();
		Tap(Menu + "OtherIDBtn");
		Type(Create + "idBase/id", "bobby1");
		// Cancelling the other-ID panel must leave the saved ID in place, so the login button
		// still logs in as alice1.
		Tap(Create + "CancelBtn");
		Tap("Login/bg/loginBase/CenterAnchor/login");
		WaitForLobby();
		Restart();
		Assert.Equal("alice1", Label("Login/bg/loginBase/CenterAnchor/login/Label"));
		Tap("Login/bg/loginBase/CenterAnchor/login");
		WaitForLobby();
		Assert.Equal("alice1", Server.UserData.User.NickName);
	}

	[Fact]
	public void AnotherIDLogsInAndIsSavedInItsPlace()
	{
		CreateAccount("alice1", "secret1", "secret1");
		WaitForLobby();
		Restart();
		CreateAccount("bobby1", "secret2", "secret2");
		WaitForLobby();
		Restart();
		LoginWithOtherID("alice1", "secret1");
		WaitForLobby();
		Assert.Equal("alice1", Server.UserData.User.NickName);
		// Logging in with another ID replaces the saved one.
		Assert.Equal("alice1", PlayerPrefs.GetString("UserID"));
	}

	[Fact]
	public void AWrongPasswordShowsTheServersError()
	{
		CreateAccount("alice1", "secret1", "secret1");
		WaitForLobby();
		Restart();
		LoginWithOtherID("alice1", "wrong99");
		RunUntil(() => Label(Message) == StringRow(190150));
		// Two more seconds of frames show that the lobby never opened.
		Engine.RunSeconds(2f);
		Assert.False(Shown(TopBar + "Cash/Value"));
	}
}

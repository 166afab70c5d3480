/*
 * Lobby shop tests tap a fresh account's lobby through its UI paths and check both the labels
 * shown and the server-side user data each reply updates. LobbyShopTest creates and logs in the
 * account in its constructor and restores the platform setting on dispose. It also has helpers to
 * log in again, count held items and run a store buy popup through to its reply. Prices are traced
 * from the new account's 5,000 gold and 50 cash.
 */
using UnityEngine;
using Xunit;

/// <summary>A new account in the lobby; its buttons tapped as the player taps them.</summary>
public abstract class LobbyShopTest : LobbyTest
{
	protected const string Root = "Lobby/MenuUIRoot/";
	protected const string Bottom = Root + "MainMenu/BottomMenu/";
	protected const string Shop = Root + "WeaponShop/";
	protected const string Slots = Shop + "WeaponInfo/Bottom/WeaponLists/";
	protected const string Store = Root + "StoreWindow/";
	protected const string Popup = Root + "ItemBuyPopup/";

	/// <summary>
	/// Holds the platform as it was when the test began; the Android test overrides
	/// Application.platform, and Dispose puts this value back before the base teardown.
	/// </summary>
	readonly RuntimePlatform platform = Application.platform;

	protected LobbyShopTest()
	{
		CreateAccount("alice1", "secret1", "secret1");
		WaitForLobby();
	}

	public override void Dispose()
	{
		Application.platform = platform;
		base.Dispose();
	}

	/// <summary>
	/// Restarts and taps login without entering anything, so it relies on the account created in
	/// the constructor still being filled in on the login screen.
	/// </summary>
	protected static void LogInAgain()
	{
		Restart();
		Tap("Login/bg/loginBase/CenterAnchor/login");
		WaitForLobby();
	}

	/// <summary>
	/// The item must be in the player's item list, because Array.Find yields null when no entry
	/// matches the ItemID.
	/// </summary>
	protected static int ItemCount(int itemID)
	{
		ServerDataItem item = System.Array.Find(Server.UserData.ItemList, i => i.ItemID == itemID);
		return item.Count;
	}

	// A store slot's buy popup: count packs (the popup starts at one), the balance after if given, then yes, and the reply.
	protected static void Buy(string slot, int count, string after = null)
	{
		Tap(slot + "/BuyBtn");
		for (int i = 1; i < count; i++) Tap(Popup + "Plus");
		Assert.Equal(count.ToString(), Label(Popup + "Count"));
		if (after != null) Assert.Equal(after, Label(Popup + "After"));
		// Both balances are recorded before Yes, so the wait below ends on the server's reply
		// whichever currency the pack costs.
		int gold = Server.UserData.Currency.Gold, cash = Server.UserData.Currency.Cash;
		Tap(Popup + "Yes");
		RunUntil(() => Server.UserData.Currency.Gold != gold || Server.UserData.Currency.Cash != cash);
		// The reply leaves a message up; its cancel button closes it, and the wait makes sure it
		// is gone before the next tap.
		Press(Popup + "CancelBtn");
		RunUntil(() => !Shown(Message));
	}
}

public class LobbyShopTests : LobbyShopTest
{
	[Fact]
	public void ABoughtWeaponIsPaidInGoldShownOwnedAndEquippedToSlotTwo()
	{
		Press(Bottom + "WeaponShop");
		Tap(Slots + "100400");
		Assert.Equal("UZ SMG", Label(Shop + "WeaponInfo/Top/topBg/WeaponName"));
		Assert.Equal("2,000", Label(Shop + "WeaponBuy/Label"));
		Assert.Equal("0/1", Label(Shop + "ItemList/1/Value"));

		Tap(Shop + "WeaponBuy/WeaponBuyBtn");
		RunUntil(() => Shown(Slots + "100400/Owned"));
		// The starting 5,000 gold less the 2,000 price leaves the 3,000 the top bar waits for.
		RunUntil(() => Label(TopBar + "Gold/Value") == "3,000");
		Assert.True(Shown(Shop + "WeaponUprade"));
		Assert.Equal("32/320", Label(Shop + "WeaponInfo/Top/Bullet/Label"));

		// Equipping to slot two changes only the left weapon: the right stays 100100, and 100300,
		// the former left weapon, is shown as merely owned.
		Tap(Shop + "2Equip");
		RunUntil(() => Server.UserData.User.EquipWeaponL == 100400);
		Assert.Equal(100100, Server.UserData.User.EquipWeaponR);
		Assert.True(Shown(Slots + "100400/Equip"));
		Assert.True(Shown(Slots + "100300/Owned"));
	}

	[Fact]
	public void ItemsAreBoughtByTheCountChosenInThePopupAndTheTopBarFollows()
	{
		Press(TopBar + "Shop");
		Tap(Store + "Grenade/500101/BuyBtn");
		// One grenade pack at 850 takes 5,000 to 4,150; two Plus taps and one Minus leave two
		// packs, 1,700 in all, so 3,300.
		Assert.Equal("4,150", Label(Popup + "After"));
		Tap(Popup + "Plus");
		Tap(Popup + "Plus");
		Tap(Popup + "Minus");
		Assert.Equal("2", Label(Popup + "Count"));
		Assert.Equal("3,300", Label(Popup + "After"));
		Tap(Popup + "Yes");
		RunUntil(() => Label(TopBar + "Gold/Value") == "3,300");
		// The three grenades held before, plus three for each of the two packs.
		Assert.Equal(3 + 6, ItemCount(700003));
		Press(Popup + "CancelBtn");

		Assert.Equal(StringRow(190119) + 2, Label(Store + "Health/500106/Health2Name"));
		Buy(Store + "Health/500105", 1, "3,000");
		Assert.Equal(4, ItemCount(700004));
		Buy(Store + "Booster/500113", 2);
		// Two booster packs are paid in cash, taking the 50 held down to 40.
		Assert.Equal(40, Server.UserData.Currency.Cash);
		Assert.Equal(3, ItemCount(700008));
		Press(TopBar + "BackBtn");
		Assert.False(Shown(Store));
		Assert.True(Shown(TopBar + "Shop"));
	}

	[Fact]
	public void AWeaponIsUpgradedWithPartsBoughtFromItsPartsList()
	{
		Press(Bottom + "WeaponShop");
		// Level 1 of weapon 100100 costs 500 gold to upgrade, and the parts entry opens the store
		// on its parts tab.
		Assert.Equal("500", Label(Shop + "WeaponUprade/Gold"));
		Tap(Shop + "ItemList/1/PartsItemStore");
		Engine.Frame();
		Assert.True(Find(Store + "Tab/PartsItemStore").GetComponent<UIToggle>().value);
		Buy(Store + "Parts/500900", 1);
		Buy(Store + "Parts/500905", 1);
		Assert.Equal("1/1", Label(Shop + "ItemList/2/Value"));
		Press(TopBar + "BackBtn");

		Tap(Shop + "WeaponUprade/UpradeBtn");
		RunUntil(() => Shown(Slots + "100100/level/1"));
		// The upgrade takes the weapon to level 2 and uses up part 700011; the list and the cost
		// then show the next level's needs, two of a part and 1,000 gold.
		Assert.Equal(2, System.Array.Find(Server.UserData.WeaponList, w => w.ID == 100100).LV);
		Assert.Equal(0, ItemCount(700011));
		RunUntil(() => Label(TopBar + "Gold/Value") == "3,900");
		Assert.Equal("0/2", Label(Shop + "ItemList/1/Value"));
		Assert.Equal("1,000", Label(Shop + "WeaponUprade/Gold"));

		// One of the two parts the next level needs: the upgrade button's collider is off and a tap sends nothing.
		Tap(Shop + "ItemList/1/PartsItemStore");
		Engine.Frame();
		Buy(Store + "Parts/500901", 1);
		Press(TopBar + "BackBtn");
		Tap(Shop + "WeaponUprade/UpradeBtn");
		Assert.False(Shown(Message));

		// Both parts of the level-2 row: the button takes the tap, also after another weapon was looked at.
		Tap(Shop + "ItemList/1/PartsItemStore");
		Engine.Frame();
		Buy(Store + "Parts/500901", 1);
		Buy(Store + "Parts/500906", 2);
		Press(TopBar + "BackBtn");
		Tap(Slots + "100300");
		Tap(Slots + "100100");
		Tap(Shop + "WeaponUprade/UpradeBtn");
		RunUntil(() => System.Array.Find(Server.UserData.WeaponList, w => w.ID == 100100).LV == 3);
	}

	[Fact]
	public void GoldSpentToTheLastCoinShowsZeroOnTheTopBar()
	{
		Press(Bottom + "WeaponShop");
		Tap(Slots + "100400");
		Tap(Shop + "WeaponBuy/WeaponBuyBtn");
		// Buying the weapon leaves exactly the 3,000 that the four armor upgrades below cost, so
		// the last upgrade brings the balance to zero.
		RunUntil(() => Label(TopBar + "Gold/Value") == "3,000");
		Press(Shop + "CloseBtn");
		Tap("Lobby/MapUIRoot/main/World/Small/Actor/1/prefSicon_8");
		Engine.RunSeconds(0.3f);
		Press("Lobby/MenuUIRoot/MissionWindow/GameReady");
		// Armor levels 2 to 5 cost 300 + 600 + 900 + 1,200.
		for (int level = 2; level <= 5; level++)
		{
			Tap("Lobby/MenuUIRoot/ReadyWindow/ArmorUpgrade");
			// Each upgrade waits for the server's armor level before the next tap, so every tap
			// pays for one level.
			RunUntil(() => Server.UserData.User.ArmorLV == level);
		}
		Engine.RunSeconds(0.3f);
		Assert.Equal("0", Label(TopBar + "Gold/Value"));
	}

	[Fact]
	public void WhatTheBalanceCannotPayIsRefusedWithItsMessage()
	{
		Press(TopBar + "Shop");
		// The first purchase spends enough gold that the next grenade pack can't be paid; the
		// message shows and no popup opens.
		Buy(Store + "Grenade/500104", 1);
		Tap(Store + "Grenade/500100/BuyBtn");
		Assert.Equal("금액이 부족합니다", Label(Message));
		Assert.False(Shown(Popup));

		Buy(Store + "Booster/500118", 2);
		Tap(Store + "Booster/500113/BuyBtn");
		Assert.Equal("금액이 부족합니다", Label(Message));

		// None of the parts an upgrade needs: the upgrade button's collider is off and a tap sends nothing.
		Press(TopBar + "BackBtn");
		Press(Bottom + "WeaponShop");
		// The refusal message must be gone first, so the check after the tap sees only what the
		// tap itself brings up.
		RunUntil(() => !Shown(Message));
		Tap(Shop + "WeaponUprade/UpradeBtn");
		Assert.False(Shown(Message));
	}

	[Fact]
	public void CashIsExchangedForGoldAndForStaminaWithTheBalancesAfterShown()
	{
		// A gift coin makes the cash 55: five packs of 10 at most.
		const string Gold = Root + "MoneyExChangeWindow/", Stamina = Root + "StaminaBuyWindow/";
		Tap("Lobby/MapUIRoot/main/GameMoney/710004");
		RunUntil(() => Label(TopBar + "Cash/Value") == "55");
		Press(TopBar + "Gold/MoneyBuyWindow");
		Press(Root + "MoneyBuyWindow/MoneyExChangeWindow");
		// Starting from one pack, five Plus taps stop at the five-pack cap and three Minus taps
		// leave two: 20 cash buys 2,000 gold, leaving 35 cash and 7,000 gold.
		for (int i = 0; i < 5; i++) Tap(Gold + "Plus");
		for (int i = 0; i < 3; i++) Tap(Gold + "Minus");
		Assert.Equal(new[] { "20", "2,000", "35", "7,000" },
			new[] { Label(Gold + "Before/Cash"), Label(Gold + "Before/Gold"), Label(Gold + "After/Cash"), Label(Gold + "After/Gold") });
		Tap(Gold + "Yes");
		RunUntil(() => Label(TopBar + "Gold/Value") == "7,000");
		Assert.Equal("35", Label(TopBar + "Cash/Value"));
		Press(Gold + "CloseBtn");
		Press(TopBar + "BackBtn");

		Press(TopBar + "Stamina/StaminaStore");
		// Three packs trade 30 cash for 30 stamina, so 35 cash becomes 5 and 30 stamina becomes
		// 60.
		for (int i = 0; i < 3; i++) Tap(Stamina + "Plus");
		Assert.Equal(new[] { "30", "30", "5", "60" },
			new[] { Label(Stamina + "Before/Cash"), Label(Stamina + "Before/Stamina"), Label(Stamina + "After/Cash"), Label(Stamina + "After/Stamina") });
		Tap(Stamina + "Yes");
		RunUntil(() => Label(TopBar + "Stamina/Value") == "60");
		RunUntil(() => Label(TopBar + "Cash/Value") == "5");
	}

	[Fact]
	public void ACashPackIsLeftUnpaidByBillingAndAReceiptIsRefusedByTheServer()
	{
		// The billing plug-in is reached on Android, from the game's next start.
		Application.platform = RuntimePlatform.Android;
		LogInAgain();
		Press(TopBar + "Cash/CashStore");
		Assert.Equal("100", Label(Root + "CashBuyWindow/1/Info/Quantity"));
		Tap(Root + "CashBuyWindow/1/BuyBtn");
		// With no billing success queued, the first pack goes unpaid; a message shows and cash
		// stays at 50.
		RunUntil(() => Label(Message) == StringRow(190156));
		Assert.Equal(50, Server.UserData.Currency.Cash);
		Assert.Equal("50", Label(TopBar + "Cash/Value"));

		// The next billing call succeeds with this receipt and signature, but the server refuses
		// it, so cash still doesn't change.
		AndroidJavaObject.BillingSucceedsNext("receipt", "signature");
		Tap(Root + "CashBuyWindow/2/BuyBtn");
		RunUntil(() => Label(Message) == StringRow(190188));
		Assert.Equal(50, Server.UserData.Currency.Cash);
	}

	[Fact]
	public void FreeGoldWithoutAnAdShowsItsFailureAndGivesNothing()
	{
		Press(Bottom + "FreeCash");
		Press(Root + "GetGoldWindow/AdsGold");
		// With no ad to show, the failure message appears and gold stays at the starting 5,000.
		RunUntil(() => Label(Message) == "무료골드 획득 실패");
		Assert.True(Shown(Message));
		Assert.Equal("5,000", Label(TopBar + "Gold/Value"));
	}

	[Fact]
	public void ADueGiftCoinIsOnTheMapUntilATapClaimsIt()
	{
		const string Coins = "Lobby/MapUIRoot/main/GameMoney/";
		Tap(Coins + "710000");
		Tap(Coins + "710004");
		// Coin 710000 adds 100 gold and 710004 adds 5 cash; a claimed coin leaves the map and
		// stays hidden after the next login.
		RunUntil(() => Label(TopBar + "Gold/Value") == "5,100" && Label(TopBar + "Cash/Value") == "55");
		Assert.False(Shown(Coins + "710000"));

		LogInAgain();
		Assert.False(Shown(Coins + "710000"));
		Assert.False(Shown(Coins + "710004"));
		Assert.True(Shown(Coins + "710001"));
	}

	[Fact]
	public void AFinishedDayQuestAndAchievementAreClaimedOnceForTheirRewards()
	{
		const string Quests = Root + "QuestWindow/Quest_List/Grid/", Achievements = Root + "QuestWindow/Achievement_List/Grid/";
		Press(Bottom + "WeaponShop");
		Tap(Slots + "100400");
		Tap(Shop + "WeaponBuy/WeaponBuyBtn");
		// Buying a weapon and exchanging one cash pack, 50 down to 40, happen before logging in
		// again, after which quest 350004 is listed with a different button label from 350000.
		RunUntil(() => Server.UserData.WeaponList.Length == 3);
		Press(Shop + "CloseBtn");
		Press(TopBar + "Gold/MoneyBuyWindow");
		Press(Root + "MoneyBuyWindow/MoneyExChangeWindow");
		Tap(Root + "MoneyExChangeWindow/Yes");
		RunUntil(() => Server.UserData.Currency.Cash == 40);

		LogInAgain();
		Press(Bottom + "Quest");
		Assert.Equal(StringRow(370004), Label(Quests + "350004/questName"));
		Assert.Equal(StringRow(190156), Label(Quests + "350004/button/GetRewardButton"));
		Assert.Equal(StringRow(190102), Label(Quests + "350000/button/GetRewardButton"));
		Tap(Quests + "350004/button");
		// The quest's reward takes gold from 4,000 (3,000 after the weapon plus 1,000 for the
		// pack) to 4,500; the achievement adds three of item 700003 to the three already held.
		RunUntil(() => Label(TopBar + "Gold/Value") == "4,500");
		Tap(Achievements + "300004/button");
		RunUntil(() => ItemCount(700003) == 3 + 3);
		Assert.Equal(StringRow(190102), Label(Achievements + "300004/button/GetRewardButton"));

		// A second claim of the same quest brings a message and leaves gold at 4,500.
		Tap(Quests + "350004/button");
		RunUntil(() => Label(Message) == StringRow(190186));
		Assert.Equal(4500, Server.UserData.Currency.Gold);
	}
}

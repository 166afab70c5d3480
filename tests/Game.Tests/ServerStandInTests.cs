using System;
using UnityEngine;
using Xunit;

/// <summary>The game's own requests (ServerExtern -> Server -> WWW) against the server stand-in on a free loopback port.</summary>
public class ServerStandInTests : ServerStandInTest
{
	public ServerStandInTests()
	{
		new GameObject("Server").AddComponent<Server>();
		Engine.Frame();
	}

	int Call(Action<ServerConnect.dgCallback> request)
	{
		int got = 0, error = 0;
		ServerExtern.SetErrCallback(code => error = code);
		request(seq => got = seq);
		RunUntil(() => got != 0 || error != 0);
		return got != 0 ? got : -error;
	}

	[Fact]
	public void CreatedAccountLogsInWithItsData()
	{
		Assert.Equal(10000, Call(cb => ServerExtern.ServerUserCreate(1, "hunter1", "secret1", cb)));
		Server.UserData = new ServerUserData();
		Assert.Equal(10001, Call(cb => ServerExtern.ServerUserLogin(1, "hunter1", "secret1", cb)));
		Assert.Equal(5000, Server.UserData.Currency.Gold);
		Assert.Equal(100100, Server.UserData.User.EquipWeaponR);
		Assert.Equal(2, Server.UserData.WeaponList.Length);
	}

	[Fact]
	public void WrongPasswordReachesTheErrorCallback()
	{
		Call(cb => ServerExtern.ServerUserCreate(1, "hunter1", "secret1", cb));
		Assert.Equal(-1012, Call(cb => ServerExtern.ServerUserLogin(1, "hunter1", "wrong11", cb)));
	}

	[Fact]
	public void BuyingItemsTakesTheStorePriceTimesTheCount()
	{
		Call(cb => ServerExtern.ServerUserCreate(1, "hunter1", "secret1", cb));
		Call(cb => ServerExtern.ServerDataTable(cb));
		int gold = Server.UserData.Currency.Gold;
		int price = Array.Find(Server.DataTable.Store, s => s.StoreID == 500100).Price;
		Assert.Equal(60001, Call(cb => ServerExtern.ServerBuyItem(500100, 2, cb)));
		Assert.Equal(gold - 2 * price, Server.UserData.Currency.Gold);
		Assert.Equal(5, Array.Find(Server.UserData.ItemList, i => i.ItemID == 700003).Count);
	}
}

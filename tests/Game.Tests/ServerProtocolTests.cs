/*
 * Queues requests through ServerExtern, then hands Server.Callback gzip JSON replies built by
 * hand, and checks which callback fires: the request's own, with the reply's CTR, or the error
 * callback, with a code. A reply with CODE 1000 and an object DATA fills Server.UserData. CODE
 * 1005 goes to the error callback only. Bytes that are not gzip, or a DATA that is not an object,
 * give 1004. The last class lets two requests run through frames and checks that each gets its own
 * reply.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;
using Xunit;

public class ServerProtocolTests : EngineTest
{
	static byte[] Gzip(string json)
	{
		MemoryStream ms = new MemoryStream();
		// Disposing the GZipStream writes the gzip footer. leaveOpen keeps ms usable, so ToArray
		// gets the whole stream.
		using (GZipStream gz = new GZipStream(ms, CompressionLevel.Fastest, true))
		{
			byte[] b = Encoding.UTF8.GetBytes(json);
			gz.Write(b, 0, b.Length);
		}
		return ms.ToArray();
	}

	static Server StartServer()
	{
		Server server = new GameObject("Server").AddComponent<Server>();
		// One frame lets the new component start before any request is made.
		Engine.Frame();
		return server;
	}

	[Fact]
	public void GzipReplyFillsUserDataAndCallsBackWithSeq()
	{
		Server server = StartServer();
		int got = -1;
		ServerExtern.ServerUserLogin(1, "hunter1", "secret1", seq => got = seq);
		server.Callback(Gzip("{\"CTR\":10001,\"CODE\":1000,\"DATA\":{\"User\":{\"NickName\":\"hunter1\",\"UserLV\":3,\"EquipWeaponR\":100100},"
			+ "\"Currency\":{\"Cash\":20,\"Gold\":1500},\"Stamina\":{\"Stamina\":30}}}"));
		// The request's callback receives the reply's CTR.
		Assert.Equal(10001, got);
		Assert.Equal("hunter1", Server.UserData.User.NickName);
		Assert.Equal(3, Server.UserData.User.UserLV);
		Assert.Equal(1500, Server.UserData.Currency.Gold);
		Assert.Equal(30, Server.UserData.Stamina.Stamina);
	}

	[Fact]
	public void ErrorCodeReachesErrorCallbackAndNotTheRequestCallback()
	{
		Server server = StartServer();
		int error = 0, called = 0;
		ServerExtern.SetErrCallback(code => error = code);
		ServerExtern.ServerUserCreate(1, "hunter1", "secret1", seq => called++);
		server.Callback(Gzip("{\"CTR\":10000,\"CODE\":1005,\"DATA\":[\"taken\"]}"));
		Assert.Equal(1005, error);
		// An error reply never reaches the request's own callback.
		Assert.Equal(0, called);
	}

	[Fact]
	public void UnreadableRepliesReachTheErrorCallback()
	{
		Server server = StartServer();
		int error = 0;
		ServerExtern.SetErrCallback(code => error = code);
		ServerExtern.ServerUserLogin(1, "hunter1", "secret1");
		server.Callback(Encoding.UTF8.GetBytes("<html>Bad Gateway</html>"));
		Assert.Equal(1004, error);
		error = 0;
		// Even a valid gzip JSON reply with CODE 1000 is refused with 1004 when DATA is a string.
		server.Callback(Gzip("{\"CTR\":10001,\"CODE\":1000,\"DATA\":\"busy\"}"));
		Assert.Equal(1004, error);
	}

	[Fact]
	public void UnreachableServerReportsNetworkError()
	{
		StartServer();
		int error = 0;
		ServerExtern.SetErrCallback(code => error = code);
		ServerExtern.ServerUserLogin(1, "hunter1", "secret1");
		// Up to 300 frames, with about 1.5 s of sleeps, for the failed connection to report.
		for (int i = 0; i < 300 && error == 0; i++)
		{
			Engine.Frame();
			System.Threading.Thread.Sleep(5);
		}
		Assert.Equal(1004, error);
	}
}

public class ServerProtocolStandInTests : ServerStandInTest
{
	[Fact]
	public void TwoCallsInFlightEachGetTheirOwnReply()
	{
		new GameObject("Server").AddComponent<Server>();
		Engine.Frame();
		int table = 0, created = 0;
		ServerExtern.ServerDataTable(seq => table = seq);
		ServerExtern.ServerUserCreate(1, "alice1", "secret1", seq => created = seq);
		RunUntil(() => table != 0 && created != 0);
		// Each call's callback gets its own CTR, 11000 for the table and 10000 for the creation.
		Assert.Equal(11000, table);
		Assert.Equal(10000, created);
		Assert.Equal("alice1", Server.UserData.User.NickName);
	}
}

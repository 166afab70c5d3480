// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJNI). No device is reached: calls
// do nothing and return default, except what the game's in-app billing needs: UnityPlayer.currentActivity is an
// activity object, and on it "InAppBuyItem" answers the way the billing plug-in reports an unpaid purchase: after the
// frame, the GameObject named MessageTarget receives "Log" with the plug-in's purchase-failed text. Only a test's own
// call (BillingSucceedsNext) makes the next purchase answer "ConsumeComplete" with its receipt instead.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public partial class AndroidJavaObject : IDisposable
	{
		/// <summary>Name of the GameObject that receives the billing plug-in's messages (UnitySendMessage).</summary>
		public static string MessageTarget = "Google";
		const string PurchaseFailed = "결제실패";	// the plug-in's "purchase failed" log text

		static readonly Queue<KeyValuePair<string, string>> pending = new Queue<KeyValuePair<string, string>>();
		static string nextReceipt, nextSignature;

		readonly string className;
		readonly bool activity;
		protected AndroidJavaObject(string className) { this.className = className; }
		AndroidJavaObject() { activity = true; }

		public void Call(string methodName, params object[] args)
		{
			if (!activity) return;
			if (methodName == "InAppBuyItem") Buy(args.Length > 0 ? args[0] as string : null, args.Length > 1 ? args[1] as string : null);
		}
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject();
			return default(T);
		}
		public void Dispose() { }

		/// <summary>Test hook: the next purchase is paid, answering ConsumeComplete with this receipt.</summary>
		public static void BillingSucceedsNext(string purchaseData, string signature)
		{
			nextReceipt = purchaseData ?? "";
			nextSignature = signature ?? "";
		}

		static void Buy(string sku, string payload)
		{
			if (nextReceipt == null) { Post("Log", PurchaseFailed); return; }
			var json = new StringBuilder("{");
			Field(json, "OrderId", "order." + Guid.NewGuid().ToString("N")); Field(json, "packageName", "");
			Field(json, "Sku", sku); Field(json, "PurchaseData", nextReceipt); Field(json, "Signature", nextSignature);
			Field(json, "Payload", payload); Field(json, "Token", "");
			json.Length--;
			nextReceipt = nextSignature = null;
			Post("ConsumeComplete", json.Append('}').ToString());
		}

		static void Field(StringBuilder sb, string key, string value)
		{
			sb.Append('"').Append(key).Append("\":\"");
			foreach (char c in value ?? "")
			{
				if (c == '"' || c == '\\') sb.Append('\\').Append(c);
				else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
				else sb.Append(c);
			}
			sb.Append("\",");
		}

		static void Post(string method, string message) { lock (pending) pending.Enqueue(new KeyValuePair<string, string>(method, message)); }

		/// <summary>Sends the plug-in's queued messages (Input.EndFrame calls it at the end of each frame).</summary>
		internal static void DeliverPending()
		{
			KeyValuePair<string, string>[] now;
			lock (pending) { now = pending.ToArray(); pending.Clear(); }
			foreach (var m in now)
			{
				GameObject target = GameObject.Find(MessageTarget);
				if (target == null) Debug.LogWarning("UnitySendMessage: no GameObject named " + MessageTarget);
				else target.SendMessage(m.Key, m.Value, SendMessageOptions.DontRequireReceiver);
			}
		}

		internal static void ResetDevice() { lock (pending) pending.Clear(); nextReceipt = nextSignature = null; }
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static partial class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
	}
}

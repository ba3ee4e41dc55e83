using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh player: the engine reset, the game's statics back to their
/// initial values (a fresh object where one was made), the store unpaid, and web requests sent to this machine.</summary>
public abstract class GameTest
{
	private static readonly FieldInfo[] _statics = typeof(LevelHandler).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
	private static readonly object[] _initial = _statics.Select(f => f.GetValue(null)).ToArray();

	protected GameTest()
	{
		_listener?.Stop();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
		Host.Reset();
		InAppPurchaseManager.Forget();
		for (int i = 0; i < _statics.Length; i++)
			_statics[i].SetValue(null, _initial[i] == null || _initial[i] is string || _initial[i].GetType().IsValueType ? _initial[i] : Activator.CreateInstance(_statics[i].FieldType));
	}

	protected static LevelHandler Levels { get { return LevelHandler.getHandler(); } }

	protected static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null) { return Scenes.Make(name, x, y, parent); }

	protected static T Add<T>(string name, float x = 0, float y = 0) where T : Component, new() { return Make(name, x, y).AddComponent<T>(); }

	protected static void Tap(float x, float y) { Program.Tap(x, y); }

	/// <summary>Presses at one point, moves the held mouse to another and lets go there.</summary>
	protected static void Drag(Vector3 from, Vector3 to)
	{
		Host.SetMouse(from.x, from.y, true);
		Host.Step();
		Host.SetMouse(to.x, to.y, true);
		Host.Step();
		Host.SetMouse(to.x, to.y, false);
		Host.Step();
	}

	protected static string Sprite(GameObject go) { return go.GetComponent<tk2dSprite>().CurrentSprite.name; }

	protected static string[] Drawn() { return Host.drawn.Select(d => d.texture != null ? d.texture.name : d.text).ToArray(); }

	protected static object Field(object target, string name)
	{
		Type type = target as Type ?? target.GetType();
		return type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).GetValue(target is Type ? null : target);
	}

	/// <summary>The pause panel that InterfaceHandler loaded.</summary>
	protected static GameObject PauseView() { return (GameObject)Field(typeof(InterfaceHandler), "_UIControlls"); }

	/// <summary>Steps frames (giving web requests time) until the condition holds.</summary>
	protected static void StepUntil(Func<bool> done)
	{
		for (int i = 0; i < 400 && !done(); i++)
		{
			Host.Step();
			Thread.Sleep(5);
		}
		Assert.True(done(), string.Join("\n", Host.log));
	}

	private static TcpListener _listener;

	/// <summary>A web proxy on this machine that answers every request with the body, until the next test.</summary>
	protected static void Serve(string body)
	{
		_listener?.Stop();
		TcpListener listener = _listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		Task.Run(async () =>
		{
			while (true)
				_ = Answer(await listener.AcceptTcpClientAsync(), body);
		});
	}

	private static async Task Answer(TcpClient client, string body)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			string request = "";
			byte[] buffer = new byte[4096];
			int read;
			while (!request.Contains("\r\n\r\n") && (read = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
				request += Encoding.ASCII.GetString(buffer, 0, read);
			byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
			await stream.WriteAsync(reply, 0, reply.Length);
		}
	}
}

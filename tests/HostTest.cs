using System.Net;
using AudienceNetwork;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts and the stand-ins keep their state in statics: each test starts a fresh run, on a
// 1080x2160 screen, with the promotion server serving an empty folder.
public abstract class HostTest : IDisposable
{
	protected readonly string folder = Directory.CreateTempSubdirectory().FullName;
	protected readonly FileServer server;

	protected HostTest()
	{
		server = new FileServer(folder, 0);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.port);
		Program.objects.Clear();
		PlayerPrefs.DeleteAll();
		CurrentBottleSelector.CurrentBottle = 0;
		GlobalStateData.Instance.interstitialShown = false;
		SceneManager.loadRequested = false;
		Screen.width = 1080;
		Screen.height = 2160;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.deviceCalls.Clear();
		AdSettings.hasFill = false;
		AdSettings.log.Clear();
		admob.Admob.Reset();
		FB.IsInitialized = false;
		FB.log.Clear();
	}

	public void Dispose()
	{
		server.Dispose();
		Directory.Delete(folder, true);
	}

	protected static GameObject Find(string name)
	{
		return Program.objects.Find(o => o.name == name);
	}

	protected static void Click(string name)
	{
		Find(name).SendMessage("OnMouseDown");
	}
}

// The host: plays Unity's part for the scripts in src/. It builds each scene's objects in code, as the
// scene would hold them, sends them Unity's messages, runs one frame for each line of standard input
// and prints what the screen shows after it.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static readonly List<GameObject> objects = new List<GameObject>();
	// The objects that stand inside another one, such as the exit dialog's icons.
	static readonly Dictionary<GameObject, GameObject> parents = new Dictionary<GameObject, GameObject>();

	static void Main(string[] args)
	{
		// key=value: saved PlayerPrefs ints, such as the player's coins (money=300).
		foreach (string arg in args)
			PlayerPrefs.SetInt(arg.Split('=')[0], int.Parse(arg.Split('=')[1]));
		Screen.width = 1080;
		Screen.height = 2160;
		string proxy = Environment.GetEnvironmentVariable("http_proxy");
		using FileServer server = string.IsNullOrEmpty(proxy) ? null : new FileServer("stubs/www", new Uri(proxy).Port);

		SceneManager.LoadScene(0);
		Switch();
		Print();
		string line;
		while (!Application.deviceCalls.Contains("Quit") && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			string[] command = line.Trim().Split('.');
			GameObject target = objects.Find(o => o.name == command[0] && Shown(o));
			if (command[0] == "escape")
				Input.keyReleased = KeyCode.Escape;
			else if (target == null)
				Console.WriteLine("No object " + command[0] + " on the screen.");
			else
				target.SendMessage(command.Length > 1 ? command[1] : "OnMouseDown");
			Frame();
			Switch();
			Print();
		}
	}

	static bool Shown(GameObject o)
	{
		return o.activeSelf && (!parents.TryGetValue(o, out GameObject parent) || parent.activeSelf);
	}

	public static void SendToAll(string message)
	{
		foreach (GameObject o in objects.Where(Shown).ToArray())
			o.SendMessage(message);
	}

	public static void Frame()
	{
		SendToAll("Update");
		Input.keyReleased = KeyCode.None;
	}

	// Destroys the old scene's objects and starts the scene of that index.
	public static void Load(int scene)
	{
		SendToAll("OnDestroy");
		Build(scene);
		SendToAll("Awake");
		SendToAll("Start");
	}

	// Loads the scene that the scripts asked for after the frame, as Unity does, and runs its first frame.
	static void Switch()
	{
		while (SceneManager.loadRequested)
		{
			SceneManager.loadRequested = false;
			Load(SceneManager.GetActiveScene().buildIndex);
			Frame();
		}
	}

	static GameObject Add(string name, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		objects.Add(o);
		if (parent != null)
			parents[o] = parent;
		return o;
	}

	static T Icon<T>(string name, GameObject parent) where T : Component, new()
	{
		GameObject o = Add(name, parent);
		o.AddComponent<WebLauncher>();
		return o.AddComponent<T>();
	}

	// The objects of each scene, with the components and inspector values that the scene holds.
	public static void Build(int scene)
	{
		objects.Clear();
		parents.Clear();
		if (scene == 0)
		{
			GameObject camera = Add("Camera");
			camera.AddComponent<Camera>();
			camera.AddComponent<CameraAndroidFix>();
			LoadCrossadSystem splash = Add("Splash").AddComponent<LoadCrossadSystem>();
			splash.packageName = "com.example.bottles";
			splash.sceneNumber = 1;
			splash.icon1 = Icon<SpriteRenderer>("Icon1", null);
			splash.icon2 = Icon<SpriteRenderer>("Icon2", null);
			splash.icon3 = Icon<SpriteRenderer>("Icon3", null);
			splash.exitDialogWithIcons = Add("ExitDialog");
			splash.eIcon1 = Icon<Image>("ExitIcon1", splash.exitDialogWithIcons);
			splash.eIcon2 = Icon<Image>("ExitIcon2", splash.exitDialogWithIcons);
			splash.eIcon3 = Icon<Image>("ExitIcon3", splash.exitDialogWithIcons);
			splash.exitDialogWithoutIcons = Add("ExitDialogPlain");
			splash.startButton = Add("Start");
			splash.startButton.AddComponent<LoadScene>().sceneNumber = 1;
			Add("Ads").AddComponent<Banner>().useFacebookEventLogger = true;
		}
		else if (scene == 1)
		{
			GameObject bottle = Add("Bottle");
			bottle.AddComponent<SpriteRenderer>();
			CurrentBottleSelector selector = bottle.AddComponent<CurrentBottleSelector>();
			selector.prices = new int[] { 0, 0, 0, 0, 0, 100, 150, 200, 250, 300, 350, 400, 450, 500, 600 };
			// Blank placeholder art, named after its field.
			foreach (FieldInfo field in typeof(CurrentBottleSelector).GetFields().Where(f => f.FieldType == typeof(Sprite)))
				field.SetValue(selector, new Sprite { name = field.Name });
			selector.buyButton = Add("BuyButton");
			selector.priceTag = Add("PriceTag");
			selector.priceTagText = selector.priceTag.AddComponent<Text>();
			selector.walletAmount = Add("Wallet").AddComponent<Text>();
			Add("Next").AddComponent<SelectBottle>();
			Add("Previous").AddComponent<SelectBottleBackwards>();
			Add("Play").AddComponent<SelectBottleFromCurrent>();
		}
		else if (scene == 3)
		{
			Add("Reset").AddComponent<ResetGameOnClick>();
			Add("Menu").AddComponent<LoadScene>().sceneNumber = 1;
			Add("Ads").AddComponent<Banner>().showInterstitialOnLoad = true;
		}
	}

	static void Print()
	{
		Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + ":");
		foreach (GameObject o in objects.Where(Shown))
		{
			string line = "  " + o.name;
			Rect? rect = o.GetComponent<Camera>()?.rect;
			if (rect != null)
				line += $" rect ({rect.Value.x:0.###}, {rect.Value.y:0.###}, {rect.Value.width:0.###}, {rect.Value.height:0.###})";
			Sprite sprite = o.GetComponent<SpriteRenderer>()?.sprite ?? o.GetComponent<Image>()?.sprite;
			if (sprite != null)
				line += " sprite " + (sprite.name ?? sprite.texture.width + "x" + sprite.texture.height + " image");
			if (o.GetComponent<Text>() != null)
				line += " text \"" + o.GetComponent<Text>().text + "\"";
			if (o.GetComponent<WebLauncher>()?.URL != null)
				line += " url " + o.GetComponent<WebLauncher>().URL;
			Console.WriteLine(line);
		}
	}
}

// The host that the engine and the scene file would be: builds the game's scene in code, sends it
// the clicks, drags and frames of the typed commands, and prints the screen as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Host
{
	public const string Commands = "0-9, sure, back, random, reset, wheel, he, rules, close, drag DX DY X Y, wait S";

	public MainLogic Game;
	public UIZhuanPan Wheel;
	public SoundMgr Sound;
	public Camera Viewport;

	GameObject mRoot;

	public Host()
	{
		Engine.NewScene();
		Screen.width = 1280;
		Screen.height = 720;
		mRoot = new GameObject("Root");
		mRoot.SetActive(false);
		Make<Camera>("MainCamera", mRoot).orthographicSize = Screen.height / 2f;

		Game = Make<MainLogic>("MainLogic", mRoot);
		Game.lbMaxNum = Display("Max", "Hundreds");
		Game.lbMinNum = Display("Min");
		Game.lbTargetNum = Display("Target");
		Game.lbInput = Display("Input");
		Game.m_NumberItem = Enumerable.Range(0, 10).Select(digit => Key(digit)).ToArray();
		Game.goTitle = Make<Transform>("Title", mRoot).gameObject;
		Game.goBG = Make<Transform>("BG", mRoot).gameObject;
		Game.goResult = Panel("Result");
		Game.goGuiZe = Panel("GuiZe");
		Game.goHe = Panel("He");
		Game.HeBGWidget = Game.goHe.AddComponent<UIWidget>();
		Game.goJieSuan = Panel("JieSuan");
		Game.spJieSuanTouXiang = Make<UISprite>("TouXiang", Game.goJieSuan);
		Game.spJieSuanWenZi = Make<UISprite>("WenZi", Game.goJieSuan);
		Game.lbMsg = Enumerable.Range(0, 7).Select(row => Message(row)).ToArray();

		Game.goZhuanPan = Panel("ZhuanPan");
		Wheel = Game.goZhuanPan.AddComponent<UIZhuanPan>();
		Game.goZhuanPan.AddComponent<TweenRotation>();
		Game.goZhuanPan.AddComponent<BoxCollider>();
		Wheel.widZhuanPan = Game.goZhuanPan.AddComponent<UIWidget>();
		Wheel.ZhuanPanAudio = Game.goZhuanPan.AddComponent<AudioSource>();
		Wheel.SpriteArray = Enumerable.Range(0, 8).Select(sector => Make<UISprite>("Sector" + sector, Game.goZhuanPan)).ToArray();
		Wheel.TypeArray = Wheel.SpriteArray.Select(sprite => sprite.gameObject.AddComponent<ZhuanPanType>()).ToArray();
		Game.mZhuanPanItem = Wheel.TypeArray;

		Sound = Make<SoundMgr>("SoundMgr", mRoot);
		Sound.ac = Sound.gameObject.AddComponent<AudioSource>();
		Sound.jsac = Sound.gameObject.AddComponent<AudioSource>();

		Viewport = Make<Camera>("ViewportCamera", mRoot);
		UIViewport viewport = Viewport.gameObject.AddComponent<UIViewport>();
		viewport.topLeft = Make<Transform>("TopLeft", mRoot);
		viewport.topLeft.localPosition = new Vector3(-440f, 160f, 0f);
		viewport.bottomRight = Make<Transform>("BottomRight", mRoot);
		viewport.bottomRight.localPosition = new Vector3(-140f, -140f, 0f);

		mRoot.SetActive(true);
	}

	static T Make<T>(string name, GameObject parent) where T : Component, new()
	{
		GameObject item = new GameObject(name);
		item.transform.parent = parent.transform;
		return item.GetComponent<T>() ?? item.AddComponent<T>();
	}

	GameObject Panel(string name)
	{
		GameObject panel = Make<Transform>(name, mRoot).gameObject;
		panel.SetActive(false);
		return panel;
	}

	// Two digits for numbers up to 99; the maximum's display takes a third for its first value, 100.
	ShowNum Display(string name, params string[] more)
	{
		ShowNum display = Make<ShowNum>(name, mRoot);
		display.spNum = more.Concat(new[] { "Tens", "Ones" }).Select(digit => Make<UISprite>(digit, display.gameObject)).ToArray();
		return display;
	}

	NumberItem Key(int digit)
	{
		NumberItem key = Make<NumberItem>("Key" + digit, mRoot);
		Make<UISprite>("Sprite", key.gameObject);
		return key;
	}

	UILabel Message(int row)
	{
		UILabel label = Make<UILabel>("Msg" + row, mRoot);
		label.width = 200;
		label.transform.localPosition = new Vector3(500f, 150f - 50f * row, 0f);
		label.gameObject.AddComponent<TweenPosition>();
		return label;
	}

	public void Run(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
		{
			Engine.Frame(1f / 60f);
		}
	}

	public void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length == 0 ? "" : words[0];
		switch (command)
		{
			case "sure": Game.OnClickSure(); break;
			case "back": Game.OnClickBackSpace(); break;
			case "random": Game.RandomNum(); break;
			case "reset": Game.ResetGame(); break;
			case "wheel": Game.RandomResult(); break;
			case "he": Game.OpenHeUI(); break;
			case "rules": Game.OpenGuiZeUI(); break;
			case "close": Game.CloseGuiZeUI(); break;
			case "wait": Run(Number(words[1])); break;
			case "drag":
				Input.mousePosition = new Vector3(Number(words[3]), Number(words[4]), 0f);
				if (Wheel.GetComponent<BoxCollider>().enabled)
				{
					Wheel.gameObject.SendMessage("OnDrag", new Vector2(Number(words[1]), Number(words[2])));
				}
				break;
			default:
				int digit;
				if (command.Length != 1 || !int.TryParse(command, out digit))
				{
					throw new FormatException("commands: " + Commands);
				}
				Game.m_NumberItem[digit].gameObject.SendMessage("OnClick");
				break;
		}
		Run(1f);
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	public static string Shown(ShowNum display)
	{
		return string.Concat(display.spNum.Where(sprite => sprite.gameObject.activeSelf).Select(sprite => sprite.spriteName));
	}

	static string Clip(AudioSource source)
	{
		return source.clip == null ? "-" : source.clip.name;
	}

	public string Show()
	{
		GameObject[] panels = { Game.goTitle, Game.goBG, Game.goResult, Game.goZhuanPan, Game.goHe, Game.goGuiZe, Game.goJieSuan };
		Rect rect = Viewport.rect;
		return string.Format(CultureInfo.InvariantCulture,
			"max [{0}]  min [{1}]  target [{2}]  input [{3}]\npanels: {4}\nwheel: angle {5:0.#}  alpha {6}  sectors {7}\nsettlement: {8} {9}\n{10}\nsounds: laugh {11}, drink {12}, wheel {13}  timeScale {14:0.####}\nviewport rect: {15:0.###} {16:0.###} {17:0.###} {18:0.###}",
			Shown(Game.lbMaxNum), Shown(Game.lbMinNum), Shown(Game.lbTargetNum), Shown(Game.lbInput),
			string.Join(" ", panels.Where(panel => panel.activeSelf).Select(panel => panel.name)),
			Wheel.transform.localEulerAngles.z, Wheel.widZhuanPan.alpha, string.Join(" ", Wheel.SpriteArray.Select(sprite => sprite.spriteName)),
			Game.spJieSuanTouXiang.spriteName ?? "-", Game.spJieSuanWenZi.spriteName ?? "-",
			string.Join("\n", Game.lbMsg.Select(label => string.Format(CultureInfo.InvariantCulture, "  msg x {0,7:0.#}: {1}", label.transform.localPosition.x, label.text))),
			Clip(Sound.ac), Clip(Sound.jsac), Clip(Wheel.ZhuanPanAudio), Time.timeScale, rect.x, rect.y, rect.width, rect.height);
	}

	static void Main()
	{
		Host host = new Host();
		host.Run(1f);
		Console.WriteLine("commands: " + Commands + "; end of input quits");
		Console.WriteLine(host.Show());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				host.Command(line);
				Console.WriteLine(host.Show());
			}
			catch (Exception error) when (error is FormatException || error is IndexOutOfRangeException)
			{
				Console.WriteLine(error.Message);
			}
		}
	}
}

/* The start: it does the host's part that Unity does for the game. It registers the three scenes in
   build order, fills each script's public fields with the scene's objects of the fields' names, as
   the inspector would, runs frames of 1/60 s and reads one command a line from standard input. */

using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	const float FrameLength = 1f / 60;

	public static void Main()
	{
		Start();
		// Sixty frames, as round(1 × 60) = 60, run before the first command is read, so the
		// loading scene has already handed over to the menu.
		Run("wait 1");
		string line;
		// Reading stops once Application.Quit has set the flag, or at the end of standard input.
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				// Methods called through reflection throw TargetInvocationException, and its base
				// exception carries the script's own message. A bad command also ends up here,
				// such as a missing word or an unknown key name, and the loop goes on.
				Console.WriteLine("Error: " + e.GetBaseException().Message);
			}
		}
	}

	/// <summary>
	/// Registers the scenes in build order and loads scene 0; its first frame comes with the first
	/// command.
	/// </summary>
	public static void Start()
	{
		PlayerLoop.Start(LoadingScene, MenuScene, GameScene);
	}

	static void LoadingScene()
	{
		new GameObject("Loading").AddComponent<Loading>();
	}

	static void MenuScene()
	{
		new GameObject("MenuManager").AddComponent<MenuManager>();
		new GameObject("AllCars").AddComponent<MenuCarRotating>();
		Wire();
	}

	static void GameScene()
	{
		new GameObject("GameManager").AddComponent<GameManager>();
		new GameObject("Goal").AddComponent<StageClear>();
		new GameObject("TempCarTrigger").AddComponent<TempCarShow>();
		GameObject pausePanal = new GameObject("PausePanal");
		pausePanal.AddComponent<Animator>();
		pausePanal.AddComponent<PauseAnim>();
		for (int i = 1; i <= 5; i++)
		{
			GameObject car = new GameObject("Car" + i);
			car.tag = "Player";
			car.AddComponent<Rigidbody>();
			car.AddComponent<Collider>();
			car.AddComponent<RCC_CarControllerV3>();
			car.AddComponent<TimeBody>();
		}
		new GameObject("TempCar").AddComponent<Collider>();
		Wire();
	}

	/// <summary>
	/// Fills each script's public GameObject, Text and Image fields with the scene's object of the
	/// field's name, one object a name, made where the scene has none yet.
	/// </summary>
	static void Wire()
	{
		// ToArray is needed because new GameObject below adds to SceneManager.objects while this
		// loop runs.
		foreach (MonoBehaviour script in SceneManager.objects.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>()))
		{
			// DeclaredOnly leaves out inherited public fields, so Component.gameObject is never
			// replaced by an object of that name.
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				GameObject named = SceneManager.objects.FirstOrDefault(o => o.name == field.Name);
				if (field.FieldType == typeof(GameObject) || field.FieldType == typeof(Text) || field.FieldType == typeof(Image))
				{
					// Fields of any other type make no object and keep their value.
					named = named ?? new GameObject(field.Name);
				}
				if (field.FieldType == typeof(GameObject))
				{
					field.SetValue(script, named);
				}
				else if (field.FieldType == typeof(Text))
				{
					// An existing label is reused, so scripts with a field of the same name share
					// one Text.
					field.SetValue(script, named.GetComponent<Text>() ?? named.AddComponent<Text>());
				}
				else if (field.FieldType == typeof(Image))
				{
					field.SetValue(script, named.GetComponent<Image>() ?? named.AddComponent<Image>());
				}
			}
		}
	}

	/// <summary>
	/// Carries out one command; each but wait is followed by one frame.
	/// </summary>
	public static void Run(string line)
	{
		// An empty or blank line gives no words and falls through to the help text, with no frame.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0])
		{
			case "tap":
				// Every active object gets the message. ToArray is needed because a handler can
				// create objects.
				foreach (GameObject gameObject in SceneManager.objects.Where(o => o.activeSelf).ToArray())
				{
					gameObject.SendMessage(words[1]);
				}
				break;
			case "down":
				Input.Press(Enum.Parse<KeyCode>(words[1]));
				break;
			case "up":
				Input.Release(Enum.Parse<KeyCode>(words[1]));
				break;
			case "enter":
				// The active Player car enters, or the object named after the trigger.
				GameObject entering = words.Length > 2 ? GameObject.Find(words[2]) : SceneManager.objects.First(o => o.activeSelf && o.tag == "Player");
				GameObject.Find(words[1]).SendMessage("OnTriggerEnter", entering.GetComponent<Collider>());
				break;
			case "move":
				GameObject.Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
				break;
			case "wait":
				// The frame count is rounded: wait 0.02 runs round(1.2) = 1 frame, and wait 2.9
				// runs 174. A quit stops the count early.
				for (int i = (int)Math.Round(Number(words[1]) / FrameLength); i > 0 && !PlayerLoop.quit; i--)
				{
					PlayerLoop.Frame(FrameLength);
				}
				// A wait runs its own frames, so no extra frame follows it.
				return;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("Commands: tap METHOD, down KEY, up KEY, enter NAME [OBJECT], move NAME x y z, wait SECONDS, show");
				return;
		}
		PlayerLoop.Frame(FrameLength);
	}

	static float Number(string word)
	{
		// The invariant culture makes 0.5 parse the same under any system locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Show()
	{
		Console.WriteLine("Scene " + SceneManager.buildIndex + ", time scale " + Time.timeScale);
		Console.WriteLine("PlayerPrefs: " + string.Join(" ", PlayerPrefs.Entries));
		foreach (GameObject gameObject in SceneManager.objects.Where(o => o.activeSelf))
		{
			string line = "  " + gameObject.name + " " + gameObject.transform.position;
			if (!gameObject.transform.rotation.Equals(Quaternion.identity))
			{
				line += " rotation " + gameObject.transform.rotation;
			}
			foreach (Component component in gameObject.GetComponents<Component>())
			{
				Text text = component as Text;
				Image image = component as Image;
				Behaviour behaviour = component as Behaviour;
				Rigidbody body = component as Rigidbody;
				Animator animator = component as Animator;
				line += text != null ? " text " + text.text : "";
				line += image != null ? " fill " + image.fillAmount : "";
				line += behaviour != null && !behaviour.enabled ? " " + behaviour.GetType().Name + " off" : "";
				line += body != null && body.isKinematic ? " kinematic" : "";
				line += animator != null && animator.played != null ? " played " + animator.played : "";
			}
			Console.WriteLine(line);
		}
	}
}

/*
 * Runs the game's management screens as a text console. Build creates every object inactive, fills
 * its empty public fields through reflection, then activates managers and boards in an order where
 * each Awake finds the tables and saved values it reads. Main then reads commands, and Run either
 * advances frames, switches the shown object or invokes a public method by name through Tap. After
 * each command it prints the current object's fields and the currencies. The objects dictionary is
 * shared by every lookup, and Quit sends OnApplicationQuit at end of input so GM saves.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays Unity's part: builds the scene of the management screens, reads lines from standard
/// input (taps, show, wait, quit), runs a frame after each and prints what the object shows.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Seconds per frame step; a wait of 0.25 runs frames of 0.1, 0.1 and about 0.05.
	/// </summary>
	public const float FrameTime = 0.1f;
	/// <summary>
	/// Field types for which Fill makes a new child object carrying a component of that type.
	/// </summary>
	private static readonly Type[] widgets = { typeof(UILabel), typeof(UISprite), typeof(UIButtonExtended), typeof(AudioSource) };
	/// <summary>
	/// One component per type, taken from objects made with manager true; Fill hands it to any
	/// empty field of that type, and a later registration of the same type replaces an earlier one.
	/// </summary>
	private static readonly Dictionary<Type, Component> managers = new Dictionary<Type, Component>();
	/// <summary>
	/// Object name to its components in the order added; element 0's gameObject is used as the
	/// object in Run, Print and Quit.
	/// </summary>
	private static readonly Dictionary<string, Component[]> objects = new Dictionary<string, Component[]>();
	/// <summary>
	/// Printed after each command; both show and a tap set it.
	/// </summary>
	private static GameObject current;
	/// <summary>
	/// Only this object receives OnBecameInvisible when another is shown.
	/// </summary>
	private static GameObject shown;

	public static void Main()
	{
		Build();
		Console.WriteLine("Scene ready: " + string.Join(" ", objects.Keys));
		string line;
		// End of input and a "quit" line both fall through to Quit, so the save handlers run.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim() != string.Empty)
			{
				try
				{
					Console.WriteLine(Run(line));
				}
				catch (Exception e)
				{
					// Any exception, including one thrown inside an invoked game method, is
					// printed and the loop goes on with the same scene.
					Console.WriteLine("Error: " + e);
				}
			}
		}
		Quit();
	}

	/// <summary>
	/// Objects are built inactive and their fields filled; then IM and GM are activated, the
	/// boards are built from the loaded tables, and the boards are activated. The popup stays
	/// hidden.
	/// </summary>
	public static void Build()
	{
		// Clearing every registry lets Build start again from nothing.
		EngineLoop.Clear();
		managers.Clear();
		objects.Clear();
		current = shown = null;
		// Make leaves objects inactive, so no Awake runs until Fill below has set the references
		// each component reads.
		GameObject im = Make("IM", true, typeof(IM), typeof(Soldiers), typeof(Minerals), typeof(Menu_Char), typeof(ItemStatData));
		GameObject gm = Make("GM", true, typeof(LngScr), typeof(DailyQuests), typeof(Quests), typeof(AOM), typeof(AdMediation), typeof(GoogleAnalyticsTracker), typeof(GM));
		// Id 13 lets UIWindow.GetWindow find the popup; it stays inactive, which Status reads as
		// closed.
		Make("Popup", true, typeof(BuyCashTemScr), typeof(UIWindow)).GetComponent<UIWindow>().id = 13;
		Make("WM6", true, typeof(WM));
		Make("MnrList", true, typeof(MnrList));
		GM g = gm.GetComponent<GM>();
		// Set before Fill, which keeps non-null fields; SfxPlay(0) plays "Button".
		g._sfx = new[] { "Button", "Buy", "Reward", "Sell" }.Select(clip => new AudioClip { name = clip }).ToArray();
		foreach (Component[] components in objects.Values)
		{
			Array.ForEach(components, Fill);
		}
		// IM goes first because GM's Awake reads Menu_Char's table, loaded in Menu_Char's Awake,
		// and the Minerals stock.
		im.SetActive(true);
		gm.SetActive(true);

		// Board names in creation order, used to fill and activate them and to split them between
		// WM6 and MnrList.
		List<string> boards = new List<string>();
		for (int i = 1; i <= 9; i++)
		{
			Board_Char board = Board<Board_Char>("Char" + i, boards);
			board._cID = i;
			// Made hidden and before Fill, so Fill keeps them and Pressable ignores Buy10 and
			// Buy100 until board code shows these buttons.
			board._Btn10Ex = Hidden(board, "_Btn10").AddComponent<UIButtonExtended>();
			board._Btn10 = board._Btn10Ex.gameObject;
			board._Btn100Ex = Hidden(board, "_Btn100").AddComponent<UIButtonExtended>();
			board._Btn100 = board._Btn100Ex.gameObject;
			// Rows 1 to 4 and 9 start unlocked; rows 5 to 8 need GameData.totalFloor, loaded by
			// GM's Awake above, to reach skillUnlockNum[i - 5], e.g. row 6 needs 20.
			board._unlockChk = i < 5 || i > 8 || GameData.totalFloor >= g.skillUnlockNum[i - 5];
		}
		for (int i = 0; i < 3; i++)
		{
			Board<Board_DQ>("DQ" + (i + 1), boards)._boardNum = i;
		}
		for (int i = 1; i <= 13; i++)
		{
			Board<Board_Mnr>("Mnr" + i, boards)._4ID = i;
		}
		int pickAx = 0;
		// One pickaxe board per craft row below 500, in the order Keys yields them; _userItemID
		// counts 0, 1, 2 in that order.
		foreach (int id in im.GetComponent<IM>().Item_CraftList.Keys.Where(id => id < 500))
		{
			Board_PickAx board = Board<Board_PickAx>("PickAx" + (pickAx + 1), boards);
			board._listID = id;
			board._userItemID = pickAx++;
		}
		List<int> quests = gm.GetComponent<Quests>().QuestHouseList.Keys.ToList();
		foreach (int id in quests)
		{
			Board<Board_Quest>("Quest" + id, boards)._iconName = new[] { "ManaStone", "Gem" };
		}
		for (int i = 1; i <= 18; i++)
		{
			Board<Board_Shop>("Shop" + i, boards)._ID = i;
		}
		Board<Board_Storage>("Storage", boards);
		Board<BossBuffManager>("BossBuff", boards);
		// Boards are filled only after all exist, and before any is active.
		foreach (string board in boards)
		{
			Array.ForEach(objects[board], Fill);
		}
		BuyCashTemScr popup = Get<BuyCashTemScr>("Popup");
		// Boards are not managers, so Fill cannot set these two references.
		popup._subStorBoard = Get<Board_Char>("Char9");
		popup._mStoneBoard = Get<Board_Char>("Char2");
		// StartsWith("Mnr") matches only Mnr boards, since MnrList is not in boards.
		Get<WM>("WM6")._boards = boards.Where(board => board.StartsWith("PickAx")).Select(board => objects[board][0].gameObject).ToArray();
		Get<MnrList>("MnrList")._boards = boards.Where(board => board.StartsWith("Mnr")).Select(board => objects[board][0].gameObject).ToArray();
		Get<WM>("WM6").gameObject.SetActive(true);
		Get<MnrList>("MnrList").gameObject.SetActive(true);
		foreach (string board in boards)
		{
			objects[board][0].gameObject.SetActive(true);
		}
		foreach (int id in quests)
		{
			// Runs after every board is active.
			Get<Board_Quest>("Quest" + id).BoardInit(id);
		}
		EngineLoop.Frame(FrameTime);
	}

	private static GameObject Make(string name, bool manager, params Type[] types)
	{
		GameObject gameObject = new GameObject(name);
		// Deactivated before components are added, so Unity defers their Awake until activation.
		gameObject.SetActive(false);
		// A repeated name replaces the earlier entry.
		objects[name] = types.Select(gameObject.AddComponent).ToArray();
		if (manager)
		{
			foreach (Component component in objects[name])
			{
				managers[component.GetType()] = component;
			}
		}
		return gameObject;
	}

	private static T Board<T>(string name, List<string> boards) where T : Component
	{
		boards.Add(name);
		return Make(name, false, typeof(T)).GetComponent<T>();
	}

	public static T Get<T>(string name) where T : Component
	{
		// Throws if the name is unknown or no component of type T is on it.
		return objects[name].OfType<T>().First();
	}

	/// <summary>
	/// Fills the empty public fields: the one instance of a manager type, a new child object for
	/// each widget and GameObject (the _btnObj child carries the button, which is also _Btn), and
	/// a mineral array for _needMnr. Children named _used... start hidden.
	/// </summary>
	private static void Fill(Component component)
	{
		// Handled before the loop, so _btnObj and _Btn are already set and skipped there; both
		// hold one button.
		FieldInfo btnObj = component.GetType().GetField("_btnObj");
		if (btnObj != null)
		{
			UIButtonExtended button = Child(component, "_btnObj").AddComponent<UIButtonExtended>();
			btnObj.SetValue(component, button.gameObject);
			component.GetType().GetField("_Btn")?.SetValue(component, button);
		}
		foreach (FieldInfo field in component.GetType().GetFields())
		{
			Type type = field.FieldType;
			Component manager;
			// Non-null values are kept, so fields set beforehand and every value-type field stay
			// as they are.
			if (field.GetValue(component) != null)
			{
				continue;
			}
			// A manager type wins over the child cases.
			if (managers.TryGetValue(type, out manager))
			{
				field.SetValue(component, manager);
			}
			else if (type == typeof(GameObject))
			{
				field.SetValue(component, Child(component, field.Name));
			}
			else if (widgets.Contains(type))
			{
				field.SetValue(component, Child(component, field.Name).AddComponent(type));
			}
			else if (type == typeof(float[]))
			{
				// Length 13, one slot per mineral as in Minerals.userMineral.
				field.SetValue(component, new float[13]);
			}
		}
	}

	private static GameObject Child(Component component, string field)
	{
		GameObject child = new GameObject(component.name + "/" + field);
		// Names starting with _used begin inactive, all others active.
		child.SetActive(!field.StartsWith("_used"));
		return child;
	}

	private static GameObject Hidden(Component component, string field)
	{
		GameObject child = Child(component, field);
		child.SetActive(false);
		return child;
	}

	/// <summary>
	/// One line: "OBJECT METHOD [ARGS]", "show OBJECT" or "wait SECONDS". Runs the frames and
	/// returns what the object shows.
	/// </summary>
	public static string Run(string line)
	{
		// Repeated spaces are dropped, so extra spacing between words does not matter.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string note = string.Empty;
		if (words[0] == "wait")
		{
			// Steps of FrameTime with a shorter last step; the 0.0001 margin keeps a
			// double-subtraction leftover from adding one more tiny frame.
			for (double left = double.Parse(words[1], CultureInfo.InvariantCulture); left > 0.0001; left -= FrameTime)
			{
				EngineLoop.Frame((float)Math.Min(FrameTime, left));
			}
		}
		else
		{
			if (words[0] == "show")
			{
				shown?.SendMessage("OnBecameInvisible");
				shown = objects[words[1]][0].gameObject;
				shown.SendMessage("OnBecameVisible");
				current = shown;
			}
			else
			{
				current = objects[words[0]][0].gameObject;
				note = Tap(objects[words[0]], words[1], words.Skip(2).ToArray());
			}
			EngineLoop.Frame(FrameTime);
		}
		// A wait before any show or tap prints only the status line.
		return note + (current != null ? Print(current) : string.Empty) + Status();
	}

	/// <summary>
	/// A call with arguments is what another screen does: it opens the object and calls. A tap
	/// goes through only while the object is shown and the button that carries it is shown and
	/// enabled.
	/// </summary>
	private static string Tap(Component[] components, string methodName, string[] args)
	{
		// The first component with a public method of that name takes the call; later components
		// are not tried.
		foreach (Component component in components)
		{
			MethodInfo method = component.GetType().GetMethod(methodName);
			if (method == null)
			{
				continue;
			}
			ParameterInfo[] parameters = method.GetParameters();
			if (parameters.Length > 0)
			{
				// A call with arguments activates the object first and skips the button check.
				component.gameObject.SetActive(true);
			}
			else if (!Pressable(component, methodName))
			{
				return "(tap ignored: " + component.name + " or its button is off)\n";
			}
			// Words are converted to the parameter types with invariant culture; fewer words than
			// parameters throws, extra words are ignored, and DoNotWrapExceptions lets the
			// method's own exception reach Main as it is.
			method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, parameters.Select((parameter, i) => Convert.ChangeType(args[i], parameter.ParameterType, CultureInfo.InvariantCulture)).ToArray(), null);
			return string.Empty;
		}
		return "(no method " + methodName + ")\n";
	}

	private static bool Pressable(Component component, string methodName)
	{
		// Buy10, Buy100 and BossBuffBuy have their own button fields; any other method checks
		// _Btn.
		string field = methodName == "Buy10" ? "_Btn10Ex" : methodName == "Buy100" ? "_Btn100Ex" : methodName == "BossBuffBuy" ? "_bossBuffBtn" : "_Btn";
		// Falls back to the button on _btnObj when the chosen field is missing or holds no button.
		UIButtonExtended button = Field(component, field) as UIButtonExtended ?? (Field(component, "_btnObj") as GameObject)?.GetComponent<UIButtonExtended>();
		// With no button found, the object's own active state alone decides.
		return component.gameObject.activeSelf && (button == null || button.gameObject.activeSelf && button.isEnabled);
	}

	private static object Field(Component component, string name)
	{
		return component.GetType().GetField(name)?.GetValue(component);
	}

	/// <summary>The object's shown labels, its sprites and its buttons (on, off or hidden).</summary>
	private static string Print(GameObject gameObject)
	{
		StringBuilder text = new StringBuilder("== " + gameObject.name + (gameObject.activeSelf ? string.Empty : " (hidden)") + "\n");
		HashSet<UIButtonExtended> buttons = new HashSet<UIButtonExtended>();
		foreach (Component component in objects[gameObject.name])
		{
			foreach (FieldInfo field in component.GetType().GetFields())
			{
				object value = field.GetValue(component);
				// A button held directly or through a GameObject field; the HashSet prints each
				// once, so _btnObj and _Btn give one line.
				UIButtonExtended button = value as UIButtonExtended ?? (value as GameObject)?.GetComponent<UIButtonExtended>();
				if (value is UILabel label && label.gameObject.activeSelf)
				{
					text.Append("  " + field.Name + ": " + label.text?.Replace("\n", " / ") + "\n");
				}
				else if (value is UISprite sprite && sprite.gameObject.activeSelf)
				{
					// Fill appears only below 1, e.g. "fill 0.25".
					text.Append("  " + field.Name + ": [" + sprite.spriteName + "]" + (sprite.fillAmount < 1f ? " fill " + sprite.fillAmount.ToString("0.###", CultureInfo.InvariantCulture) : string.Empty) + "\n");
				}
				else if (button != null && buttons.Add(button))
				{
					text.Append("  " + field.Name + ": " + (!button.gameObject.activeSelf ? "hidden" : button.isEnabled ? "on" : "off") + "\n");
				}
			}
		}
		return text.ToString();
	}

	private static string Status()
	{
		BuyCashTemScr popup = Get<BuyCashTemScr>("Popup");
		// Gold prints in BigNumber's N0 form; popup and reward parts appear only while the popup
		// is active or the text is set.
		return "gold " + GameData.goldCurrent + " | gems " + GameData.cashCurrent.ToString("N0") + " | mana stones " + GameData.manaStone.ToString("N0")
			+ (popup.gameObject.activeSelf ? " | popup open: " + popup._nameLabel.text + " for " + popup.cost + " gems" : string.Empty)
			+ (Get<GM>("GM")._rewText.text != null ? " | reward text: " + Get<GM>("GM")._rewText.text : string.Empty);
	}

	/// <summary>End of input: OnApplicationQuit to every object.</summary>
	public static void Quit()
	{
		foreach (Component[] components in objects.Values)
		{
			// One message per object; GM's handler saves.
			components[0].gameObject.SendMessage("OnApplicationQuit");
		}
	}
}

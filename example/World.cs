// The start: a console program that does Unity's part. It builds a level's scene in code, runs Awake and
// Start, then reads commands, runs one frame after each and prints the screen.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Sfs2X;
using Sfs2X.Entities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one console scene; Main and the tests drive it through Run, one command and one frame at a
/// time.
/// </summary>
public class World {
	/// <summary>
	/// Shared with the scripts through SFS2X_Connection.Connection; its Sent list keeps every
	/// request.
	/// </summary>
	public readonly SmartFox sfs = new SmartFox();
	/// <summary>
	/// Set through Application.quitting; Main stops reading once it is true.
	/// </summary>
	public bool quit;
	/// <summary>
	/// Created before the constructor body runs, so the clearing loop there has to skip it; Screen
	/// also leaves out everything under it.
	/// </summary>
	private readonly GameObject ui = new GameObject("GlobalInterface");
	private readonly GameObject[] panels;
	/// <summary>
	/// The local player is user 1, so joining Bob then Alice gives them ids 2 and 3.
	/// </summary>
	private int next_user_id = 2;

	public static void Main(string[] args) {
		World _world = new World(args.Length > 0 ? args[0] : "", args.Skip(1).ToArray());
		Console.Write(_world.Screen());
		string _line;
		// Ends on quit or at the end of input, where ReadLine returns null.
		while (!_world.quit && (_line = Console.ReadLine()) != null) {
			Console.Write(_world.Run(_line));
		}
	}

	// Build the scene of the level, logged in as me in room 1, with every menu switch on but those named,
	// then run Awake and Start.
	public World(string levelCode, params string[] switches_off) {
		// Destroys the objects of an earlier World, inactive ones included, so each World starts
		// from an empty scene.
		foreach (GameObject _go in UnityEngine.Object.FindObjectsOfType<GameObject>(true).Where(go => go != ui)) {
			UnityEngine.Object.Destroy(_go);
		}
		// These statics outlive a World, so they are reset here.
		StaticSwitches.levelCode = levelCode;
		StaticSwitches.LinkedToRobot = false;
		Application.quitting += () => quit = true;
		sfs.MySelf = new User { Id = 1, Name = "Player", IsItMe = true };
		sfs.JoinedRooms.Add(new Room { Id = 1, UserList = { sfs.MySelf } });
		SFS2X_Connection.Connection = sfs;

		GlobalInterfaceController _global = ui.AddComponent<GlobalInterfaceController>();
		_global.Panel_interface_PC_WebGL = Child("Panel_PC", ui);
		_global.Panel_interface_Android = Child("Panel_Android", ui);
		InterfaceMenuController _menu = _global.contr_PC = _global.Panel_interface_PC_WebGL.AddComponent<InterfaceMenuController>();
		// Each public menu field ending in _actif is set by reflection: true unless its name is in
		// switches_off, such as "Menu_Anims_actif".
		foreach (FieldInfo _switch in typeof(InterfaceMenuController).GetFields().Where(f => f.Name.EndsWith("_actif"))) {
			_switch.SetValue(_menu, !switches_off.Contains(_switch.Name));
		}
		// Each panel gets one button template whose Text child holds the label.
		_menu.Panel_MenuMain = Child("Panel_MenuMain", _global.Panel_interface_PC_WebGL);
		_menu.Button_Template_MenuMain = Template(_menu, _menu.Panel_MenuMain);
		_menu.Panel_MenuAnims = Child("Panel_MenuAnims", _global.Panel_interface_PC_WebGL);
		_menu.MenuAnims_title = Child("Title", _menu.Panel_MenuAnims).AddComponent<Text>();
		_menu.Button_Template_MenuAnims = Template(_menu, _menu.Panel_MenuAnims);
		_menu.Panel_MenuCentralize = Child("Panel_MenuCentralize", _global.Panel_interface_PC_WebGL);
		_menu.panel_centralize_list = Child("List", _menu.Panel_MenuCentralize);
		_menu.panel_centralize_list.AddComponent<RectTransform>();
		_menu.Button_Template_MenuCentralize = Template(_menu, _menu.panel_centralize_list);
		_menu.Panel_Chat = Child("Panel_Chat", _global.Panel_interface_PC_WebGL);
		_menu.Panel_Confirm = Child("Panel_Confirm", _global.Panel_interface_PC_WebGL);
		_menu.Button_Template_MenuConfirm = Template(_menu, _menu.Panel_Confirm);
		panels = new[] { _menu.Panel_MenuMain, _menu.Panel_MenuAnims, _menu.Panel_MenuCentralize, _menu.Panel_Chat, _menu.Panel_Confirm };

		// The chat sits outside ui, so its Chat message pop-up shows in the object list.
		GameObject _chat = new GameObject("Chat");
		_menu.controler_chat = _chat.AddComponent<ChatController>();
		_menu.controler_chat.msg_chat = Child("Chat message", _chat);

		_menu.local_player = Avatar("Player");
		_menu.local_player.tag = "Player";
		_menu.local_player.AddComponent<AmISit>();
		_menu.local_player.AddComponent<AnimsController>();
		_menu.local_player.AddComponent<obe>().ether = Child("Ether", _menu.local_player, false);
		DB_PersonalSpells_03 _spells = _menu.local_player.AddComponent<DB_PersonalSpells_03>();
		// The prefabs are deactivated, so only the copies that launch_vessel activates show as
		// active, and Call skips the prefabs.
		_spells.robot_prefab = new GameObject("Robot");
		_spells.robot_prefab.AddComponent<Animation>();
		GameObject _chair = Child("Chair", _spells.robot_prefab);
		_chair.tag = "chair";
		Child("RobotSeat", _chair).AddComponent<DB_SeatOnMyOwnRobot>();
		_spells.robot_prefab.SetActive(false);
		_spells.shuttle_prefab = new GameObject("Shuttle");
		Child("ShuttleSeat", _spells.shuttle_prefab).AddComponent<DB_SeatOnMyOwnShuttle>();
		_spells.shuttle_prefab.SetActive(false);
		_spells.ray = Child("Ray", _menu.local_player, false);
		_spells.aura = Child("Aura", _menu.local_player, false);
		// The player starts at (10, 0, 10), so launch_home shows as a move to the origin.
		_menu.local_player.AddComponent<PierreDeFoyer>().home = new Vector3(0f, 0f, 0f);
		_menu.local_player.transform.position = new Vector3(10f, 0f, 10f);
		_menu.local_player.AddComponent<DB_Centralize>();

		_menu.main_camera = new GameObject("Main Camera");
		SkyboxSwitch _sky = _menu.main_camera.AddComponent<SkyboxSwitch>();
		// launch_time goes from Day, index 0, to (0 + 1) % 2 = 1, Night, then to (1 + 1) % 2 = 0,
		// Day.
		_sky.skyboxes = new[] { new Material("Day"), new Material("Night") };
		RenderSettings.skybox = _sky.skyboxes[0];
		_menu.main_camera.AddComponent<WowCamera_003>().target = _menu.local_player.transform;

		GameObject _great_shuttle = new GameObject("GreatShuttle");
		_great_shuttle.AddComponent<DB_VesselSeatsManagement_02>();
		// The great shuttle's seats are its children, tried first to last.
		Child("Seat 1", _great_shuttle);
		Child("Seat 2", _great_shuttle);
		GameObject _other = Avatar("other_player");

		// All Awake calls end before the first Start; inactive objects get neither.
		Call("Awake");
		Call("Start");
		_other.GetComponent<AnimationSynchronizer_02>().StartReceiving();
	}

	// An avatar: its animation, its moves and its synchroniser.
	private static GameObject Avatar(string name) {
		GameObject _avatar = new GameObject(name);
		_avatar.AddComponent<Animation>();
		_avatar.AddComponent<SimpleMove06_Anims>();
		_avatar.AddComponent<AnimationSynchronizer_02>();
		return _avatar;
	}

	private static GameObject Child(string name, GameObject parent, bool active = true) {
		GameObject _child = new GameObject(name);
		_child.transform.SetParent(parent.transform);
		_child.SetActive(active);
		return _child;
	}

	// A button template: the button's script, its text in a child.
	private static GameObject Template(InterfaceMenuController menu, GameObject panel) {
		GameObject _button = Child("Button", panel);
		_button.AddComponent<ButtonMenuController>().controleur_menu = menu;
		Child("Text", _button).AddComponent<Text>();
		return _button;
	}

	// Call a Unity message on every enabled script of the active objects.
	private static void Call(string message) {
		// Public and non-public instance methods are searched, so private messages such as Update
		// are found; scripts without the method are skipped.
		foreach (MonoBehaviour _script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(false).Where(s => s.enabled)) {
			_script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(_script, null);
		}
	}

	// Do one command, run one frame and give the screen.
	public string Run(string command) {
		string[] _words = command.Split(' ');
		// Everything after the first space: "click Player Anims" gives "Player Anims"; with no
		// space IndexOf is -1 and _rest is the whole command.
		string _rest = command.Substring(command.IndexOf(' ') + 1);
		switch (_words[0]) {
			case "click":
				// The text must match exactly; if no button matches, OnMouseDown goes to the
				// object of that name, and if neither exists nothing happens.
				ButtonMenuController _button = UnityEngine.Object.FindObjectsOfType<ButtonMenuController>(false).FirstOrDefault(b => b.ButtonText.text == _rest);
				if (_button != null) _button.Button_clicked();
				else GameObject.Find(_rest)?.SendMessage("OnMouseDown");
				break;
			case "send":
				// Words after the third are joined into one string argument, else the argument is
				// null, as in "send other_player PlayAnimation Wave".
				GameObject.Find(_words[1])?.SendMessage(_words[2], _words.Length > 3 ? string.Join(" ", _words.Skip(3)) : null);
				break;
			case "join":
				// join name room: the room must be an integer, and it is added to JoinedRooms if
				// absent.
				int _room_id = int.Parse(_words[2]);
				Room _room = sfs.JoinedRooms.FirstOrDefault(r => r.Id == _room_id);
				if (_room == null) sfs.JoinedRooms.Add(_room = new Room { Id = _room_id });
				_room.UserList.Add(new User { Id = next_user_id++, Name = _words[1] });
				break;
		}
		// Every command, even an unknown or empty one, runs one Update frame.
		Call("Update");
		return Screen();
	}

	// Each active panel with its texts, each object of the level, and the sky.
	public string Screen() {
		StringBuilder _screen = new StringBuilder();
		// Each active panel lists the text of every active Text under it; a panel with no text
		// prints as "[name] ".
		foreach (GameObject _panel in panels.Where(p => p.activeInHierarchy)) {
			var _texts = UnityEngine.Object.FindObjectsOfType<Text>(false).Where(t => t.transform.IsChildOf(_panel.transform));
			_screen.AppendLine("[" + _panel.name + "] " + string.Join(" | ", _texts.Select(t => t.text)));
		}
		// Then each object not under ui, inactive ones too; an object without an Animation prints
		// an empty anim.
		foreach (GameObject _go in UnityEngine.Object.FindObjectsOfType<GameObject>(true).Where(go => go.transform.root != ui.transform)) {
			Transform _parent = _go.transform.parent;
			_screen.AppendLine(_go.name + ": parent " + (_parent ? _parent.gameObject.name : "-") + ", active " + _go.activeSelf
				+ ", anim " + _go.GetComponent<Animation>()?.playing + ", at " + _go.transform.position);
		}
		_screen.AppendLine("skybox " + RenderSettings.skybox.name);
		return _screen.ToString();
	}
}

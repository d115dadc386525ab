/*
 * Builds the in-game menus (main, animations, centralize player list, quit confirmation) as lists
 * of Button_menu records, then draws each list by cloning a template button for every active
 * record. Start reads the level code, caches the player and camera components, fills the main and
 * animation lists and draws them. Clicks come back through ButtonClicked as a menu type plus a
 * button name, which call the player scripts, show or hide panels and often redraw a list. Outside
 * callers such as MAJ_bt_seat, MAJ_bt_robot and Centralize_add_player_to_playerlist change the
 * records and then redraw, so the records are the state and the buttons on screen are rebuilt from
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;

public class InterfaceMenuController : MonoBehaviour
{
	
	
	
	public GameObject local_player;
	public GameObject main_camera;
	public ChatController controler_chat;

	
	/// <summary>
	/// Each flag is read only in init_Main_Menu during Start, so changing it later does not add or
	/// remove main menu buttons.
	/// </summary>
	public bool Menu_Centralize_actif = false;
	public bool Menu_Chat_actif = false;
	public bool Menu_OBE_actif = false;
	public bool Menu_Robot_actif = false;
	public bool Menu_Anims_actif = false;
	public bool Menu_Time_actif = false;
	public bool Menu_Shuttle_actif = false;
	public bool Menu_Ray_actif = false;
	public bool Menu_Aura_actif = false;
	public bool Menu_Home_actif = false;

	/// <summary>
	/// Cached once in Start; the click handlers use these directly, so each component must be on
	/// local_player or main_camera.
	/// </summary>
	private obe classe_obe;
	private AnimsController classe_Anims;
	private DB_PersonalSpells_03 classe_spells;
	private SkyboxSwitch classe_time;
	private PierreDeFoyer classe_home;
	private DB_Centralize classe_centralize;
	
	/// <summary>
	/// Stays null until setVesselScript is called; the Great Shuttle seat click then skips OffSeat.
	/// </summary>
	private DB_VesselSeatsManagement_02 vessel_script;
	
	
	
	public GameObject Panel_MenuMain;
	public GameObject Button_Template_MenuMain;
	public GameObject Panel_MenuAnims;
	public Text MenuAnims_title;
	public GameObject Button_Template_MenuAnims;
	public GameObject Panel_MenuCentralize;
	public GameObject panel_centralize_list;
	public GameObject Button_Template_MenuCentralize;
	public GameObject Panel_Chat;
	public GameObject Panel_Confirm;
	public GameObject Button_Template_MenuConfirm;

	// Buttons names declaration
	public const string Menu_Main_bt_Centralize="Centralize";
	/// <summary>
	/// These names are the Name of each record and also the case labels in ButtonClicked, so
	/// renaming one changes both the lookup and the dispatch.
	/// </summary>
	public const string Menu_Main_bt_Chat="Chat";
	public const string Menu_Main_bt_OBE="OBE";
	public const string Menu_Main_bt_Robot="Robot";
	public const string Menu_Main_bt_Robot_seat="Robot seat";
	public const string Menu_Main_bt_Player_Anims="Player Anims";
	public const string Menu_Main_bt_Robot_Anims="Robot Anims";
	public const string Menu_Main_bt_Time="Time";
	public const string Menu_Main_bt_Shuttle="Shuttle";
	public const string Menu_Main_bt_Shuttle_seat="Shuttle seat";
	public const string Menu_Main_bt_Great_Shuttle_seat="GreatShuttle seat";
	public const string Menu_Main_bt_Ray="Ray";
	public const string Menu_Main_bt_Aura="Aura";
	public const string Menu_Main_bt_Home="Home";
	public const string Menu_Main_bt_Quit="Quit";
	public const string Menu_Anims_bt_Cercle="Cercle";
	public const string Menu_Anims_bt_Connect="Connect";
	public const string Menu_Anims_bt_Dance_1="Dance 1";
	public const string Menu_Anims_bt_Dance_2="Dance 2";
	public const string Menu_Anims_bt_Danse_3="Dance 3";
	public const string Menu_Anims_bt_Double_Flip="Double Flip";
	public const string Menu_Anims_bt_Lotus="Lotus";
	public const string Menu_Anims_bt_Jump="Jump";
	public const string Menu_Anims_bt_Sleep="Sleep";
	public const string Menu_Anims_bt_Transat="Transat";
	public const string Menu_Anims_bt_Turn="Turn";
	public const string Menu_Anims_bt_Wave="Wave";
	public const string Menu_Confirm_Quit_bt_Cancel="Cancel";
	public const string Menu_Confirm_Quit_bt_Confirm="Confirm";

	//Lists
	private List<Player> playerList =new List<Player>();
	/// <summary>
	/// Must be set before init_Main_Menu runs, because check_player_rights compares against it.
	/// </summary>
	string levelCod;
	List_bt_menu Menu_main=new List_bt_menu();
	List_bt_menu Menu_anims=new List_bt_menu();
	List_bt_menu Menu_centralize=new List_bt_menu();
	List_bt_menu Menu_Quit_Confirm=new List_bt_menu();
	
	/// <summary>
	/// A list of buttons with some usefull methods.
	/// </summary>
	private class List_bt_menu : List<Button_menu>
	{
		/// <summary>
		/// These values are also the menu_parent codes handled by ButtonClicked and Display_Menu;
		/// there is no constant for 3, which init_Main_Menu passes for some buttons.
		/// </summary>
		public const int type_Menu_main=1;
		public const int type_Menu_anims=2;
		public const int type_Menu_centralize=4;
		public const int type_Menu_quit_confirm=5;
		
		int type_menu;
		string title=string.Empty;

		// Add a button to the list.
		public void Add_bt_menu(string name, int type)
		{
			// Create the text on the button.
			string _texte=name;
			// Only main-type buttons get the " On" suffix; a record added with type 3 or
			// type_Menu_anims shows its bare name.
			if (type==type_Menu_main) _texte=_texte+" On";

			// Add the button to the list.
			this.Add(new Button_menu{ 
				Name=name, Text=_texte,
				IsOn=false,
				Type=type,
				Actif=true,
				Text_origine=string.Empty}
			);
		}
		
		// Add a button to the list.
		public void Add_bt_menu(string name, int type, bool actif)
		{
			// Create the text on the button.
			string _texte=name;
			if (type==type_Menu_main) _texte=_texte+" On";

			// Add the button to the list.
			this.Add(new Button_menu{ 
				Name=name, Text=_texte,
				IsOn=false,
				Type=type,
				Actif=actif,
				Text_origine=string.Empty}
			);
		}

		// Add a button to the list.
		public void Add_bt_menu(string name,string txt_origine, bool ison, int type, bool actif)
		{
			// Create the text on the button.
			string _texte=name;
			
			// Add the button to the list.
			var a_bt_menu = new Button_menu{ 
				Name=name, Text=_texte,
				IsOn=ison,
				Type=type,
				Actif=actif,
				Text_origine=txt_origine
			};
			// Unlike the other two overloads, the text is the bare name even for main-type
			// buttons, and Text_origine keeps the supplied alternative text.
			a_bt_menu.SetIsOn(ison);
			this.Add( a_bt_menu);
		}

		/// <summary>
		/// Returns false both when the button is off and when no button has that name, so callers
		/// need no null check here.
		/// </summary>
		public bool Button_IsOn(string name)
		{
		  	bool res=false;//temporary variable.
				
			// Get the button.
			Button_menu bt_menu=get_button(name);
			
			// Manage the values.
			if(bt_menu!=null)
			{
				if(bt_menu.IsOn){
					res=true;
				}
			}
			return res;
		}
		
		// Get a button from the list.
		public Button_menu get_button(string name)
		{
		  	// Linear search on the exact name; with duplicates the first match wins, and a missing
		  	// name returns null, which callers that dereference the result directly must rule out.
		  	foreach (Button_menu elem in this)
			{
				if (elem.Name.Equals(name))
				{
					return elem;
				}
			}
			return null;
		}
		
		public void setTitle(string text){
		   title=text;
		}
		
		public string getTitle(){
		   return title;
		}
		
		public void setTypeMenu(int t){
		   type_menu=t;
		}
		
		public int getTypeMenu(){
		   return type_menu;
		}
		
		public void clear_menu(){
		   this.Clear();
		}
		
	}
	
	
	
	
	
	
	// Start is called before the first frame update
	void Start()
	{
		// Get name of the level. the string "levelCod". i.e. 00Reg, demanio, demanioVilla...
		levelCod=StaticSwitches.levelCode;
		
		// Find the player scripts
		classe_obe=local_player.GetComponent<obe>();
		// Gathered before the menus are built, since the click handlers depend on them.
		classe_Anims=local_player.GetComponent<AnimsController>();
		classe_spells=local_player.GetComponent<DB_PersonalSpells_03>();
		classe_time=main_camera.GetComponent<SkyboxSwitch>();
		classe_home=local_player.GetComponent<PierreDeFoyer>();
		classe_centralize=local_player.GetComponent<DB_Centralize>();
		
		
		// Initialization of menus. 
		init_Main_Menu();
		// Centralize starts empty here and is only filled when its main button is switched on.
		init_Anims_Menu();
		init_Centralize_Menu();
		
		// Make the main menu visible
		Panel_MenuMain.SetActive(true);
		// Only the main panel is visible at first; the others open from button clicks.
		Panel_MenuAnims.SetActive(false);
		Panel_MenuCentralize.SetActive(false);
		Panel_Chat.SetActive(false);
		Panel_Confirm.SetActive(false);
		
		// Display Menu
		Display_Menu(List_bt_menu.type_Menu_main);
		Display_Menu(List_bt_menu.type_Menu_anims);
	}
	
	// Initialization of buttons of Menu "Animations" .
	private void init_Anims_Menu(){
		Menu_anims.setTitle(Menu_Main_bt_Player_Anims);
		Menu_anims.setTypeMenu(List_bt_menu.type_Menu_anims);
		Menu_anims.Add_bt_menu(Menu_Anims_bt_Cercle,List_bt_menu.type_Menu_anims);
		Menu_anims.Add_bt_menu(Menu_Anims_bt_Connect,List_bt_menu.type_Menu_anims);
		Menu_anims.Add_bt_menu(Menu_Anims_bt_Dance_1,List_bt_menu.type_Menu_anims);
		Menu_anims.Add_bt_menu(Menu_Anims_bt_Dance_2,List_bt_menu.type_Menu_anims);
		Menu_anims.Add_bt_menu(Menu_Anims_bt_Danse_3,List_bt_menu.type_Menu_anims);
		Menu_anims.Add_bt_menu(Menu_Anims_bt_Double_Flip,List_bt_menu.type_Menu_anims);
		Menu_anims.Add_bt_menu(Menu_Anims_bt_Lotus,List_bt_menu.type_Menu_anims);
		// Jump and Wave start hidden; MAJ_bt_robot and MAJ_anims show them only while
		// StaticSwitches.LinkedToRobot is true.
		Menu_anims.Add_bt_menu(Menu_Anims_bt_Jump,List_bt_menu.type_Menu_anims,false);
		Menu_anims.Add_bt_menu(Menu_Anims_bt_Sleep,List_bt_menu.type_Menu_anims);
		Menu_anims.Add_bt_menu(Menu_Anims_bt_Transat,List_bt_menu.type_Menu_anims);
		Menu_anims.Add_bt_menu(Menu_Anims_bt_Turn,List_bt_menu.type_Menu_anims);
		Menu_anims.Add_bt_menu(Menu_Anims_bt_Wave,List_bt_menu.type_Menu_anims,false);
	}

	// Initialization of buttons of Menu "Main" .
	private void init_Main_Menu(){
	 Menu_main.setTitle("Menu");
	 Menu_main.setTypeMenu(List_bt_menu.type_Menu_main);
	 
	 // A button is added only when its inspector flag is set and, for Centralize, Robot and Ray,
	 // when check_player_rights also passes.
	 if(Menu_Centralize_actif && check_player_rights(Menu_Main_bt_Centralize)) { 
			Menu_main.Add_bt_menu(Menu_Main_bt_Centralize,3); 
	}
	 if(Menu_Chat_actif) { 
			Menu_main.Add_bt_menu(Menu_Main_bt_Chat,3); 
	}
	 if(Menu_Time_actif) { 
			Menu_main.Add_bt_menu(Menu_Main_bt_Time,List_bt_menu.type_Menu_anims); 
	}
	 if(Menu_Anims_actif) { 
			Menu_main.Add_bt_menu(Menu_Main_bt_Player_Anims,3); 
	}
	 if(Menu_Robot_actif && check_player_rights(Menu_Main_bt_Robot)) {
			Menu_main.Add_bt_menu(Menu_Main_bt_Robot,List_bt_menu.type_Menu_main);
			// Seat buttons are added inactive (not drawn) with IsOn true; MAJ_bt_seat makes them
			// visible once a seat is taken.
			Menu_main.Add_bt_menu(Menu_Main_bt_Robot_seat,"Seat",true,List_bt_menu.type_Menu_main,false);
		}
	 if(Menu_Shuttle_actif) { 
			Menu_main.Add_bt_menu(Menu_Main_bt_Shuttle,List_bt_menu.type_Menu_main);
			Menu_main.Add_bt_menu(Menu_Main_bt_Shuttle_seat,"Seat",true,List_bt_menu.type_Menu_main,false);
	 }
	 // Unlike the other seat buttons, this one is always added, with no flag check.
	 Menu_main.Add_bt_menu(Menu_Main_bt_Great_Shuttle_seat,"Seat",true,List_bt_menu.type_Menu_main,false);
	 if(Menu_OBE_actif) { 
			Menu_main.Add_bt_menu(Menu_Main_bt_OBE,List_bt_menu.type_Menu_main); 
	 }
	 if(Menu_Ray_actif && check_player_rights(Menu_Main_bt_Ray)) { 
			Menu_main.Add_bt_menu(Menu_Main_bt_Ray,List_bt_menu.type_Menu_main); 
	 }
	 if(Menu_Aura_actif) { 
			Menu_main.Add_bt_menu(Menu_Main_bt_Aura,List_bt_menu.type_Menu_main); 
	 }
	 if(Menu_Home_actif) { 
			Menu_main.Add_bt_menu(Menu_Main_bt_Home,List_bt_menu.type_Menu_anims); 
	 }
	// Quit is always present, whatever the flags.
	Menu_main.Add_bt_menu(Menu_Main_bt_Quit,List_bt_menu.type_Menu_anims);
  }
  
  // Initialization of buttons of Confirmation Quit.
  private void init_Menu_Quit(){
    // Cleared first so that reopening the confirmation does not append Cancel and Confirm a second
    // time.
    Menu_Quit_Confirm.Clear();
    Menu_Quit_Confirm.setTitle("Quit ?");
    Menu_Quit_Confirm.setTypeMenu(List_bt_menu.type_Menu_quit_confirm);
    Menu_Quit_Confirm.Add_bt_menu(Menu_Confirm_Quit_bt_Cancel, List_bt_menu.type_Menu_anims);
    Menu_Quit_Confirm.Add_bt_menu(Menu_Confirm_Quit_bt_Confirm, List_bt_menu.type_Menu_anims);
  }
  
  // Do we have enough rights to menu add a button ?
  private bool check_player_rights(string nom_bt){
    // Example: a levelCod of "x01Reg" allows Centralize only; "111111" allows Centralize, Robot
    // and Ray; any other button name is refused.
    switch (nom_bt)
		{
		case Menu_Main_bt_Centralize:
			if(levelCod=="111111" || levelCod.Contains("01Reg")){ 
				return true;
			}
			return false;
			
		case Menu_Main_bt_Robot:
			if(levelCod.Equals("111111")){ 
				return true;
			}
			return false;
			
		case Menu_Main_bt_Ray:
			if(levelCod.Equals("111111")){ 
				return true;
			}
			return false;
		default:
			return false;
		}
  }
  
  // Initialization of buttons of Menu "Centralize" .
	private void init_Centralize_Menu(){
		// Cleared so that a reopened list starts empty before the player replies arrive.
		Menu_centralize.Clear();
		Menu_centralize.setTitle (Menu_Main_bt_Centralize);
		Menu_centralize.setTypeMenu(List_bt_menu.type_Menu_centralize);
	}
	
	



	// Display the buttons of the menu.
	void Display_Menu(int type_menu){
		GameObject _button_template;
		List_bt_menu _menu;
		// Chooses the record list and the template whose parent will hold the clones; an unknown
		// type falls back to the main menu.
		switch (type_menu)
		{

		case List_bt_menu.type_Menu_main:
			_menu=Menu_main;
			_button_template=Button_Template_MenuMain;
			break;
			
		case List_bt_menu.type_Menu_anims:
			_menu=Menu_anims;
			_button_template=Button_Template_MenuAnims;
			break;
			
		case List_bt_menu.type_Menu_centralize:
			_menu=Menu_centralize;
			_button_template=Button_Template_MenuCentralize;
			int _nb_players=Menu_centralize.Count;
			RectTransform _rt=panel_centralize_list.GetComponent<RectTransform>();
			// With more than 15 players the list panel's height becomes 30 per entry, e.g. 20
			// players gives 600; at 15 or fewer the current height is kept.
			if(_nb_players>15){
				_rt.sizeDelta = new Vector2(_rt.sizeDelta.x, 30 * _nb_players);
			}
			break;
			
		case List_bt_menu.type_Menu_quit_confirm:
			_menu=Menu_Quit_Confirm;
			_button_template=Button_Template_MenuConfirm;
			break;

		default:
			_menu=Menu_main;
			_button_template=Button_Template_MenuMain;
			break;
		}

		// Désactivation des boutons du menu.
		Clear_Menu(_button_template.transform.parent.gameObject.transform);
		// The template is hidden so that only its clones show.
		_button_template.SetActive (false);
		
		// Affichage des boutons du menu.
		foreach (Button_menu _bt_menu in _menu) 	{
				// Inactive records stay in the list but get no button, which is how seat, Jump and
				// Wave buttons are hidden.
				if(_bt_menu.IsActif()){
					// Affichage des boutons du menu
					Add_button_to_menu(type_menu, _button_template,_bt_menu);
				}
		}
	}
	
	// Clear Menu Buttons From Unity.
	private void Clear_Menu(Transform parent)
	{
		// Walks the whole subtree beneath parent, not just its direct children.
		RemoveMenuButtonsInChilds(parent);
	}
	
	// Are there any buttons of menu in the childs of parent ?
	// Recursive function.
	private void RemoveMenuButtonsInChilds(Transform parent)
	{
			foreach(Transform child in parent)
	    {
	      // Children are searched before the tag test, so tagged buttons nested inside other
	      // objects are found as well.
	      RemoveMenuButtonsInChilds(child);
	      if(child.gameObject.tag=="Bouton_menu"){
		  	  Destroy(child.gameObject);
	      }
	    }
	}
	
	
	// Set Active and set the text.
	private void Add_button_to_menu(int type_menu, GameObject Button_Template, Button_menu button){
		// Instantiate a button
		GameObject _bt =Instantiate(Button_Template);
		_bt.SetActive(true);
		// The tag lets Clear_Menu find and remove this clone on the next redraw.
		_bt.tag="Bouton_menu";
		
		//Configuration du script attaché au bouton.
		ButtonMenuController _scptbt=_bt.GetComponent<ButtonMenuController>();
		// The clone's script gets the record and the menu type, so a click can report both back to
		// ButtonClicked.
		_scptbt.SetButtonMenu(button);
		_scptbt.SetMenuParent(type_menu);
		_scptbt.Update_Button_screen();
		
		if(button.Name.Equals(Menu_Main_bt_Chat))
		{
				// The chat controller keeps the Chat button's text so it can change it later.
				controler_chat.setBTChatText(_scptbt.ButtonText);
		}
		
		_bt.transform.SetParent(Button_Template.transform.parent);
		// Scale is reset to 1 because SetParent keeps the world scale by default, which can leave
		// the clone scaled by its new parent.
		_bt.transform.localScale = new Vector3 (1f, 1f, 1f); 
	}
	
	
	// STEP 2 :: When we push a button, this method is activated.
  public void ButtonClicked(int menu_parent, string nom)
  {
    Debug.Log (nom + " button clicked.");
   
    // Dispatch is by menu type first, then by button name matched against the constants.
    switch (menu_parent)
    {
    	case List_bt_menu.type_Menu_main:
		    switch (nom){
			    case Menu_Main_bt_Centralize:
			      // Opening the list clears and draws it empty, asks the server for players, and
			      // turns off the player camera while the list is shown.
			      if(Menu_main.get_button(Menu_Main_bt_Centralize).IsOn)
			      {//Fill the centralize menu
	                init_Centralize_Menu();
	                Display_Menu(List_bt_menu.type_Menu_centralize);
			         launch_menu_centralize();
			         unactivate_camera_player();
			         Panel_MenuCentralize.SetActive(true);
			      }
			      else
			      {
			        activate_camera_player();
			        Panel_MenuCentralize.SetActive(false);
			      }
			      break;
			      
			    case Menu_Main_bt_Chat:
			      // In both branches the chat button colour is reset; closing also calls
			      // desactiver_msg_chat.
			      if(Menu_main.get_button(Menu_Main_bt_Chat).IsOn)
			      {
			        Panel_Chat.SetActive(true);
			        this.controler_chat.initButtonChatColor();
			      }
			      else
			      {
			    	  Panel_Chat.SetActive(false);
			    	  this.controler_chat.initButtonChatColor();
			        this.controler_chat.desactiver_msg_chat();
			      }
			      break;
			      
			    case Menu_Main_bt_Player_Anims:
			      // MAJ_anims sets the title and Jump/Wave state before the panel is shown.
			      if(Menu_main.get_button(Menu_Main_bt_Player_Anims).IsOn){
					classe_Anims.launch_player_anims();
					MAJ_anims();
					Panel_MenuAnims.SetActive(true);
					
			      }else{
					Panel_MenuAnims.SetActive(false);
			      }
			      break;
			      
			   case Menu_Main_bt_OBE:
			      // Uses Button_IsOn, so a missing OBE record reads as off and calls EtherOff.
			      if (Menu_main.Button_IsOn(Menu_Main_bt_OBE))
			      {
			        classe_obe.EtherOn ();
			      }
			      else
			      {
			        classe_obe.EtherOff () ;
			      }
			      // Do not close the menu.
			      break;
			      
			     case Menu_Main_bt_Robot:
			      // After the robot spell, a visible robot seat button is hidden and the main menu
			      // redrawn, then MAJ_bt_robot updates the animation labels.
			      classe_spells.launch_robot();
			      if(Menu_main.get_button(Menu_Main_bt_Robot_seat).IsActif()){
			        Menu_main.get_button(Menu_Main_bt_Robot_seat).SetActif(false);
			        Display_Menu(List_bt_menu.type_Menu_main);
			      }
			      // Check if panel Anims robot rename Anims Player and Jump/Wave.
			      MAJ_bt_robot();
			      break;
			      
			    case Menu_Main_bt_Robot_seat:
			      // Leaves the seat only when an object tagged "myRobot" exists; the button is
			      // updated either way.
			      GameObject _myRobot=GameObject.FindWithTag("myRobot");
			      if (_myRobot != null)
			      {
			        DB_SeatOnMyOwnRobot _seatonmyrobot=_myRobot.GetComponentInChildren<DB_SeatOnMyOwnRobot>();
			        _seatonmyrobot.OffSeat();
			      }
				  MAJ_bt_robot();
			      // Passing true flips IsOn as well as hiding the seat button again.
			      MAJ_bt_seat (Menu_Main_bt_Robot_seat,true); 
			      break;
			      
			    case Menu_Main_bt_Time:
			      classe_time.launch_time();
			      break;
			      
			case Menu_Main_bt_Shuttle:
			      classe_spells.launch_shuttle();
				  // Same pattern as the robot: a visible shuttle seat button is hidden after the
				  // spell.
				  if(Menu_main.get_button(Menu_Main_bt_Shuttle_seat).IsActif()){
			        Menu_main.get_button(Menu_Main_bt_Shuttle_seat).SetActif(false);
			        Display_Menu(List_bt_menu.type_Menu_main);
			      }
			      break;
			      
			    case Menu_Main_bt_Shuttle_seat:
			      GameObject _myShuttle=GameObject.FindWithTag("myShuttle");
			      if (_myShuttle != null)
			      {
			        DB_SeatOnMyOwnShuttle _seatonmyShuttle=_myShuttle.GetComponentInChildren<DB_SeatOnMyOwnShuttle>();
			        _seatonmyShuttle.OffSeat();
			      }
			      MAJ_bt_seat(Menu_Main_bt_Shuttle_seat,true);
			      break;
			      
			    case Menu_Main_bt_Ray:
			      classe_spells.launch_ray();
			      break;
			      
			    case Menu_Main_bt_Aura:
			      classe_spells.launch_aura();
			      break;
			      
			    case Menu_Main_bt_Home:
			      classe_home.launch_home();
			      break;
			      
			    case Menu_Main_bt_Great_Shuttle_seat:
			      if(vessel_script != null)
			      {
			        vessel_script.OffSeat();
			      }
			      MAJ_bt_seat(Menu_Main_bt_Great_Shuttle_seat,true);
			      break;
			      
			    case Menu_Main_bt_Quit:
			    	// Ignored while the confirmation panel is already open, so repeated clicks do
			    	// not rebuild it.
			    	if(!Panel_Confirm.activeSelf){
						init_Menu_Quit();
			        	Display_Menu(List_bt_menu.type_Menu_quit_confirm);
			      		Panel_Confirm.SetActive(true);
			    	}
			      break;
		    }
      		break;
      		
      	case List_bt_menu.type_Menu_anims:
  	        // The button name is passed as the animation name, so anim button names must match
  	        // what launch_anim expects.
  	        classe_Anims.launch_anim(nom);
	        //Do not close the menu
	        break;
      		
      	case List_bt_menu.type_Menu_centralize:
	        // The button name is the username; if no player matches, null is passed on to
	        // PrepareTransfert.
	        Player _centralized_player_info=get_player_in_list(nom);
	        classe_centralize.PrepareTransfert(_centralized_player_info);
	        break;
	        
	    case List_bt_menu.type_Menu_quit_confirm:
	    		switch(nom){
	    			case Menu_Confirm_Quit_bt_Cancel:
			      		Panel_Confirm.SetActive(false);
			      		break;
			  		case Menu_Confirm_Quit_bt_Confirm:
			  			// Application.Quit has no effect in the editor or on WebGL builds.
			  			Application.Quit();
						break;
	    		}
	    		break;	
    }
    
  }
  
  
  
  // Update Anims Menu if we have / lost a robot.
	public void MAJ_bt_robot()
	{
		// Can be null when the animation button was not added because its flag was off, hence the
		// checks below.
		Button_menu _bt_menu=Menu_main.get_button(Menu_Main_bt_Player_Anims);
		if (StaticSwitches.LinkedToRobot) {
			// Change form player anims -> robot anims
			if(_bt_menu!=null) _bt_menu.SetText(Menu_Main_bt_Robot_Anims);
			// Jump and Wave always exist because init_Anims_Menu adds them unconditionally.
			Menu_anims.get_button(Menu_Anims_bt_Jump).SetActif(true);
			Menu_anims.get_button(Menu_Anims_bt_Wave).SetActif(true);
			// Both lists are redrawn because the main button's label and the anim buttons'
			// visibility can both change.
			Display_Menu(List_bt_menu.type_Menu_anims);
			Display_Menu(List_bt_menu.type_Menu_main);
		} 
		else {
			// Change form robot anims -> player anims.
			if(_bt_menu!=null) _bt_menu.SetText(Menu_Main_bt_Player_Anims);
			Menu_anims.get_button(Menu_Anims_bt_Jump).SetActif(false);
			Menu_anims.get_button(Menu_Anims_bt_Wave).SetActif(false);
			Display_Menu(List_bt_menu.type_Menu_anims);
			Display_Menu(List_bt_menu.type_Menu_main);
		}
	}
  
  // Update Anims Menu if we have / lost a robot.
	public void MAJ_anims()
	{
		// Same switch as MAJ_bt_robot but it also updates the panel title and does not redraw;
		// callers show or redraw afterwards.
		Button_menu _bt_jump=Menu_anims.get_button(Menu_Anims_bt_Jump);
		Button_menu _bt_wave=Menu_anims.get_button(Menu_Anims_bt_Wave);
		if (StaticSwitches.LinkedToRobot) {
			// Change form player anims -> robot anims
			Menu_anims.setTitle(Menu_Main_bt_Robot_Anims);
			MenuAnims_title.text=Menu_Main_bt_Robot_Anims;
			_bt_jump.SetActif(true);
			_bt_wave.SetActif(true);
		} 
		else {
			// Change form robot anims -> player anims.
			Menu_anims.setTitle(Menu_Main_bt_Player_Anims);
			MenuAnims_title.text=Menu_Main_bt_Player_Anims;
			_bt_jump.SetActif(false);
			_bt_wave.SetActif(false);
		}
	}
	
	// Update Menu if we have / lost a seat.
	public void MAJ_bt_seat(string name,bool changer_etat )
	{
		// Récupérer le bouton.
		Button_menu _bt=Menu_main.get_button(name);
		
		// Update the seat free or not.
		_bt.SetActif(!_bt.IsActif());
		
		// Update the state.
		if(changer_etat){
			// Example: after a click on a visible seat button with IsOn true, it ends hidden with
			// IsOn false.
			_bt.SetIsOn(!_bt.IsOn);
		}
		
		// Refresh de Menu.
		Display_Menu(List_bt_menu.type_Menu_main);
	}
	
	/// <summary>
	/// Stored so the Great Shuttle seat click can call OffSeat on this vessel.
	/// </summary>
	public void setVesselScript(DB_VesselSeatsManagement_02 vessel_script){
		this.vessel_script=vessel_script;
	}
	
	// Methods to manage the menu of centralization.
	// ----------------------------------------------
	
	// Action to do when we launch the centralize menu.
	private void launch_menu_centralize()
	{
	    // The list is emptied before the request so replies from this opening do not mix with
	    // earlier ones.
	    playerList.Clear();
	    classe_centralize.AskOnGamePlayers();
	}
	
	
	//DB_Centralize receive user list and call this
	public void Centralize_add_player_to_playerlist(string user, string sfs_id, string room_id)
	{
	    // Duplicates are not filtered, and the list is re-sorted after each add: adding "bob" to
	    // ["carl"] gives ["bob", "carl"].
	    playerList.Add (new Player{ username = user, sfs_ID = sfs_id, room_ID = room_id});
	    playerList = playerList.OrderBy(un_player => un_player.username).ToList();
	    // The whole centralize menu is rebuilt and redrawn for each player received.
	    MAJ_Menu_centralize();
	}
	
	
	private void MAJ_Menu_centralize(){
		Menu_centralize.Clear();
		foreach (Player _player in playerList){
			// type_Menu_anims here only keeps the text as the bare username, since type_Menu_main
			// would add " On".
			Menu_centralize.Add_bt_menu(_player.username,List_bt_menu.type_Menu_anims);
		}
		Display_Menu(List_bt_menu.type_Menu_centralize);
	}
	
	/// <summary>
	/// First exact username match, or null when none matches.
	/// </summary>
	private Player get_player_in_list(string nom){
		foreach (Player _player in playerList){
			if(nom.Equals(_player.username)){
				return _player;
			}
		}
		return null;
	}
	
	public void activate_camera_player(){
		// Re-enables the player camera script; WowCamera_003 must be on main_camera.
		main_camera.GetComponent<WowCamera_003>().enabled=true;
	}
	
	/// <summary>
	/// Disabled while the centralize list is open.
	/// </summary>
	public void unactivate_camera_player(){
		main_camera.GetComponent<WowCamera_003>().enabled=false;
	}
	
	
}

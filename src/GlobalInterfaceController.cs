using UnityEngine;

public class GlobalInterfaceController : MonoBehaviour {
	
	// Name of the scenes.
	private const string scene_login_PC_WebGL="login";
	private const string scene_login_Android="Login_Android";
	
	// Code to set the Interface, PC ( & WebGL) or Android. If none => PC   
	private bool Interface_PC_WebGL;
	private bool Interface_Android;
	
	// Panel of Interface PC
	public GameObject Panel_interface_PC_WebGL;
	public InterfaceMenuController contr_PC;
	
	// Panel of Interface Android
	public GameObject Panel_interface_Android;
	public InterfaceMenuController_Android contr_Android;


	/// <summary>
	/// Awake always selects the PC/WebGL panel and flag; the Android controller is used only when
	/// that flag is false.
	/// </summary>
	void Awake(){
		Panel_interface_PC_WebGL.SetActive(true);
		Panel_interface_Android.SetActive(false);
		Interface_PC_WebGL = true;
	}

	// Start is called before the first frame update
	private void Start()
	{
	}
	// Update is called once per frame
	private void Update()
	{
		
	}
	
	// Get the name of the login scene to reload.
	public string get_nom_scene_login(){
	  // Defaults to the PC/WebGL login scene; only the Android flag switches it.
	  string _nom_scene_login=scene_login_PC_WebGL;
      if(Interface_Android){
        _nom_scene_login=scene_login_Android;
      }
	  return _nom_scene_login;
	}
	
	// Update the parameter "Seat free" or not. (GameObject -> Action_Avatar_Any_Anims).
	public void MAJ_Seat_Robot()
	{
		if (Interface_PC_WebGL)
		{
			// False here toggles the seat button's visibility without flipping its On state.
			contr_PC.MAJ_bt_seat(InterfaceMenuController.Menu_Main_bt_Robot_seat,false );
			contr_PC.MAJ_bt_robot ();
		}
		else
		{
 			contr_Android.MAJ_bt_seat(InterfaceMenuController.Menu_Main_bt_Robot_seat,false );
		}
	}
	
	public void MAJ_Seat_Shuttle()
	{
		if (Interface_PC_WebGL)
		{
			contr_PC.MAJ_bt_seat(InterfaceMenuController.Menu_Main_bt_Shuttle_seat,false );
		}
		else
		{
			contr_Android.MAJ_bt_seat(InterfaceMenuController.Menu_Main_bt_Shuttle_seat,false );
		}
	}
	
	public void MAJ_Seat_Great_Shuttle(DB_VesselSeatsManagement_02 script)
	{
		if (Interface_PC_WebGL)
		{
			// The vessel script is stored first so a later click on the seat button can call its
			// OffSeat.
			contr_PC.setVesselScript(script);
			contr_PC.MAJ_bt_seat(InterfaceMenuController.Menu_Main_bt_Great_Shuttle_seat,false );
		}
		else
		{
			contr_Android.setVesselScript(script);
			contr_Android.MAJ_bt_seat(InterfaceMenuController.Menu_Main_bt_Great_Shuttle_seat,false );
		}
	}
	
	public void MAJ_Delete_Robot()
	{
		// Only the PC menu is refreshed; with the Android interface this does nothing.
		if (Interface_PC_WebGL)
		{
			contr_PC.MAJ_bt_robot ();
		 	contr_PC.MAJ_anims();
		}
	}
	
	public void Centralize_add_player_to_playerlist(string username, string sfsID, string roomID){
	  if (Interface_PC_WebGL){
		contr_PC.Centralize_add_player_to_playerlist(username, sfsID,roomID);  
      }else
      {
		contr_Android.Centralize_add_player_to_playerlist(username, sfsID,roomID);  
      }
    }
}

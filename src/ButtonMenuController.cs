using UnityEngine;
using UnityEngine.UI;

// The script on each button of the menus; its child holds the text of the button.
public class ButtonMenuController : MonoBehaviour {
	// The menu that takes the clicks, set on the template so that every copy has it.
	public InterfaceMenuController controleur_menu;
	private Button_menu button_menu;
	private int menu_parent;

	// The text of the button on screen.
	public Text ButtonText {
		get { return GetComponentInChildren<Text>(); }
	}

	// Set the button to show.
	public void SetButtonMenu(Button_menu button) {
		button_menu = button;
	}

	// Set the type of the menu holding the button.
	public void SetMenuParent(int type_menu) {
		menu_parent = type_menu;
	}

	// Write the text of the button on screen.
	public void Update_Button_screen() {
		ButtonText.text = button_menu.Text;
	}

	// STEP 1 :: the OnClick of the button. A switch of the main menu changes its state, then the menu acts.
	public void Button_clicked() {
		if (menu_parent == 1 && (button_menu.Type == 1 || button_menu.Type == 3)) {
			button_menu.SetIsOn(!button_menu.IsOn);
		}
		Update_Button_screen();
		controleur_menu.ButtonClicked(menu_parent, button_menu.Name);
	}
}

// The state of one button of a menu.
public class Button_menu {
	public string Name;
	public string Text;
	public bool IsOn;
	public int Type;
	public bool Actif;
	public string Text_origine;

	// Set the state; a button of the main menu (type 1) shows it in its text.
	public void SetIsOn(bool ison) {
		IsOn = ison;
		if (Type == 1) {
			string _texte = string.IsNullOrEmpty(Text_origine) ? Name : Text_origine;
			Text = _texte + (ison ? " Off" : " On");
		}
	}

	// Is the button shown ?
	public bool IsActif() {
		return Actif;
	}

	// Show or hide the button.
	public void SetActif(bool actif) {
		Actif = actif;
	}

	// Set the text of the button.
	public void SetText(string texte) {
		Text = texte;
	}
}

using UnityEngine;
using UnityEngine.UI;

// The chat of the interface.
public class ChatController : MonoBehaviour {
	// The pop-up that shows a new message.
	public GameObject msg_chat;
	private Text bt_chat_text;

	// Keep the text of the chat button.
	public void setBTChatText(Text texte) {
		bt_chat_text = texte;
	}

	// Set the color of the chat button back to white.
	public void initButtonChatColor() {
		bt_chat_text.color = Color.white;
	}

	// Hide the pop-up of a new message.
	public void desactiver_msg_chat() {
		msg_chat.SetActive(false);
	}
}

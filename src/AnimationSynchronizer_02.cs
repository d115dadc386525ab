using UnityEngine;
using Sfs2X;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

[ExecuteInEditMode]

public class AnimationSynchronizer_02 : MonoBehaviour {

	//To mode synchronization methods
	bool sendMode = false;
	bool receiveMode = false;

	//Smartfox client instance
	SmartFox smartFox;
	
	// Last state sent
	public string	lastState	=	"idle";
	
	public bool debug = false;

	private SimpleMove06_Anims simple06;

	// Use this for initialization
	void Awake () {
		// Reuses the shared connection when one exists; otherwise this component holds its own
		// separate client instance.
		if (SFS2X_Connection.IsInitialized == true)
		  {
		    smartFox = SFS2X_Connection.Connection;
		  }else{
		    smartFox=new SmartFox();
		  }
	}

	// Starts to send anims streams
	void StartSendingAnim()
	{
		// Send and receive modes exclude each other; until one is chosen, PlayAnimation ignores
		// every message.
		sendMode = true;
		receiveMode = false;
	}


	// Starts to receive ans replay anims streams
	public void StartReceiving()
	{
		sendMode = false;
		receiveMode = true;
		GetComponent<Animation>().Play(lastState);
	}
	

	// Manages the animation flow to trigger the animations
	void PlayAnimation(string message)
	{
		//send mode
		if (sendMode == true)
		{
			// Only changes are sent: repeating the current state, including the initial "idle",
			// produces no request.
			if(lastState != message)
			{
				lastState = message;
				SendAnimationMessage(message);
			}
		}else if (receiveMode == true)//receive mode
		{
            GameObject go = GameObject.FindGameObjectWithTag("myRobot");
		    if (go != null)
		    {
		      // When the tagged robot sits under this object's root, the robot animates instead of
		      // this object.
		      if (go.transform.IsChildOf(transform.root))
		      {
		          simple06 = go.GetComponent<SimpleMove06_Anims>();
		          simple06.GetComponent<Animation>().CrossFade(message);
		      }else{
		          simple06 = GetComponent<SimpleMove06_Anims>();
		          simple06.GetComponent<Animation>().CrossFade(message);
		      }
		    }else{  
		      simple06 = GetComponent<SimpleMove06_Anims>();
		      simple06.GetComponent<Animation>().CrossFade(message);
		    }
		}
	}

	// Sends a message with animation flows to the other users
	void SendAnimationMessage(string message)
	{
		int userId = smartFox.MySelf.Id;
		ISFSObject data = new SFSObject();
		data.PutUtfString("cmd", "an");
		data.PutUtfString("msg", message);
		smartFox.Send(new ExtensionRequest("an", data));
	}
}

using UnityEngine;

public class AmISit : MonoBehaviour {
	private SimpleMove06_Anims anim06;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (transform.parent != null)
		{
			if (transform.parent.parent != null)
			{
				// While the grandparent is tagged chair, Sit is sent every frame, so repeats must
				// be harmless.
				if (transform.parent.parent.CompareTag("chair"))
				{
					print ("dans AmISit, i am !!");
					this.SendMessage("Sit");
				}
				return;
			}else if (transform.Find("chair00")) print ("dans AmISit, i am on chair 00 !!");
		}
	}
}

using UnityEngine;

// The skies of the level, put in turn.
public class SkyboxSwitch : MonoBehaviour {
	public Material[] skyboxes;
	private int index_skybox;

	// Put the next sky.
	public void launch_time() {
		index_skybox = (index_skybox + 1) % skyboxes.Length;
		RenderSettings.skybox = skyboxes[index_skybox];
	}
}

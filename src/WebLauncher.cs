using UnityEngine;

/// <summary>
/// Sits on each splash icon and exit dialog icon; LoadCrossadSystem sets URL to the promoted app's
/// store page, which a click opens.
/// </summary>
public class WebLauncher : MonoBehaviour
{
	public string URL;

	void OnMouseDown(){
		Application.OpenURL(URL);
	}
}

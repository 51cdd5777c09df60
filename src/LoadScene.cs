/*
 * Loads build scene sceneNumber on the first Update after this object is clicked, provided
 * allowClick is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
	public int sceneNumber;

	public bool onClick;
	public bool allowClick;
	
	void Start(){
		onClick=false;
		allowClick=true;
	}

	void Update()
	{
		if(onClick && allowClick){
			SceneManager.LoadScene(sceneNumber);
		}
	}

	void OnMouseDown(){
		onClick=true;
	}
}

/*
 * Reloads the active scene by its build index on the first Update after this object is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetGameOnClick : MonoBehaviour
{
	public bool onClick;
	
	void Start(){
		onClick=false;
	}

	void Update()
	{
		if(onClick){
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		}
	}

	void OnMouseDown(){
		onClick=true;
	}
}

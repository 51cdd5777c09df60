using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Saves the current bottle and loads scene 3 only if the bottle is unlocked. These constants are
/// never read.
/// </summary>
public class SelectBottleFromCurrent : MonoBehaviour
{
	int AGUA = 3; //Agua
	int COLASEMI = 4; //Cola Semi
	int HEINEKEN = 5; //Heineken
	int MONSTER = 6; //Monster
	int COLAVACIA = 9; // Cola Vacia
	int FANTANARANJA = 10; // Fanta Naranja
	int DUFFBEER = 11; // Duff Beer
	int PEPSI = 12; // Pepsi
	int REDBULL = 13; // Redbull
	int JAGGERMEISTER = 14; // Jaggermeister
	int FANTAMORADA = 15; // Fanta Morada
	int KETCHUP = 16; // Ketchup
	int JACKDANIELS = 17; // Jack Daniels
	int LEGENDARIO = 18; //Legendario
	int ABSOLUT = 19; //Absolut

	void Start(){

	}

	void Update()
	{

	}

    void OnMouseDown(){
        Debug.Log("CurrentBottle: " + CurrentBottleSelector.CurrentBottle);
        if (CurrentBottleSelector.isUnlocked()==true)
        {
            PlayerPrefs.SetInt("selectedBottle", CurrentBottleSelector.CurrentBottle);
            SceneManager.LoadScene(3);
        }
	}

}

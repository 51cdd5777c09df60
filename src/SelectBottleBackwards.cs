/*
 * Steps the shared CurrentBottle index back by one on each click, wrapping from the first index to
 * the last, the reverse of SelectBottle's cycle.
 */
using UnityEngine;

public class SelectBottleBackwards : MonoBehaviour
{
	void Start(){

	}

	void Update()
	{

	}

	void OnMouseDown(){
		// The index is logged before and after the change, with "to" between, so the log reads as
		// the move made.
		Debug.Log(CurrentBottleSelector.CurrentBottle);
		Debug.Log("to");
		// Each case n sets n-1 through the named indices, for example 5 becomes 4, and 0 wraps to
		// 14; a value outside 0 to 14 matches no case and stays as is.
		switch(CurrentBottleSelector.CurrentBottle){
			case 0:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.Absolut;
				break;
			case 1:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.WaterBottle;
				break;		
			case 2:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.ColaBottle;
				break;
			case 3:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.BeerCan;
				break;

			case 4:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.MonsterCan;
				break;

			case 5:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.EmptyColaBottle;
				break;

			case 6:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.FantaNaranja;
				break;

			case 7:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.DuffBeer;
				break;

			case 8:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.PepsiCan;
				break;

			case 9:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.RedbullCan;
				break;

			case 10:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.Jaggermeister;
				break;

			case 11:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.FantaMorada;
				break;

			case 12:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.Ketchup;
				break;

			case 13:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.JackDaniels;
				break;

			case 14:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.Legendario;
				break;
		}
		Debug.Log(CurrentBottleSelector.CurrentBottle);
	}
}

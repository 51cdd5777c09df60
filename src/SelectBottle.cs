/*
 * Steps the shared CurrentBottle index forward by one on each click, wrapping from the last index
 * back to the first.
 */
using UnityEngine;

public class SelectBottle : MonoBehaviour
{
	public int direction;

	void Start(){

	}

	void Update()
	{

	}

	/// <summary>
	/// Each case n sets n+1 through the named indices, for example 4 becomes 5, and 14 wraps to 0;
	/// a value outside 0 to 14 matches no case and is left unchanged. CurrentBottleSelector's
	/// Update shows the new bottle on its next frame.
	/// </summary>
	void OnMouseDown(){
		switch(CurrentBottleSelector.CurrentBottle){
			case 0:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.ColaBottle;
				break;
			case 1:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.BeerCan;
				break;
		    case 2:
			    CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.MonsterCan;
			    break;		
			case 3:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.EmptyColaBottle;
				break;

			case 4:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.FantaNaranja;
				break;

			case 5:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.DuffBeer;
				break;

			case 6:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.PepsiCan;
				break;

			case 7:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.RedbullCan;
				break;

			case 8:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.Jaggermeister;
				break;

			case 9:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.FantaMorada;
				break;

			case 10:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.Ketchup;
				break;

			case 11:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.JackDaniels;
				break;

			case 12:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.Legendario;
				break;

			case 13:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.Absolut;
				break;

			case 14:
				CurrentBottleSelector.CurrentBottle=CurrentBottleSelector.WaterBottle;
				break;
		}
	}
}

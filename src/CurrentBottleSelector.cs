/*
 * Shows the bottle chosen by the shared static CurrentBottle index, with its sprite, the saved
 * money and, for bottles not yet bought, a buy button with a price tag. Other scripts change
 * CurrentBottle on click, and Update redraws the matching state every frame, so the view follows
 * the index without any notification. Ownership and money live in PlayerPrefs under "bottle" plus
 * the index and "money". Indices 0 to 4 are free and are marked owned whenever shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentBottleSelector : MonoBehaviour
{
	/// <summary>
	/// Static, so every script that reads it sees one value, which lasts across scene loads for the
	/// session; values outside 0 to 14 match no branch in Update and leave the view unchanged.
	/// </summary>
	public static int CurrentBottle = 0;
	//These numbers belong to characters index
	public static int WaterBottle = 0;
	public static int ColaBottle = 1;
	public static int BeerCan = 2;
	public static int MonsterCan = 3;
	public static int EmptyColaBottle = 4;
	public static int FantaNaranja = 5;
	public static int DuffBeer = 6;
	public static int PepsiCan = 7;
	public static int RedbullCan = 8;
	public static int Jaggermeister = 9;
	public static int FantaMorada = 10;
	public static int Ketchup = 11;
	public static int JackDaniels = 12;
	public static int Legendario = 13;
	public static int Absolut = 14;

	/// <summary>
	/// Indexed by CurrentBottle in unlock and prepareLockedView, so 15 entries are needed to cover
	/// indices 0 to 14.
	/// </summary>
	public int[] prices;

	SpriteRenderer spriteRenderer;

	public Sprite spriteWater;
	public Sprite spriteMonster;
	public Sprite spriteCola;
	public Sprite spriteBeer;
	public Sprite spriteEmptyCola;
	public Sprite spriteFantaNaranja;
	public Sprite spriteFantaNaranjaLocked;
	public Sprite spriteDuffBeer;
	public Sprite spriteDuffBeerLocked;
	public Sprite spritePepsiCan;
	public Sprite spritePepsiCanLocked;
	public Sprite spriteRedbull;
	public Sprite spriteRedbullLocked;
	public Sprite spriteJaggermeister;
	public Sprite spriteJaggermeisterLocked;
	public Sprite spriteFantaMorada;
	public Sprite spriteFantaMoradaLocked;
	public Sprite spriteKetchup;
	public Sprite spriteKetchupLocked;
	public Sprite spriteJackDaniels;
	public Sprite spriteJackDanielsLocked;
	public Sprite spriteLegendario;
	public Sprite spriteLegendarioLocked;
	public Sprite spriteAbsolut;
	public Sprite spriteAbsolutLocked;
    public GameObject buyButton;
    public GameObject priceTag;
    public Text priceTagText;
    public Text walletAmount;
	
	void Start()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

    /// <summary>
    /// Storing 1 here is what makes isUnlocked report a free bottle as owned once this selector has
    /// shown it.
    /// </summary>
    void unlockFree()
    {
        prepareUnlockedView();
        PlayerPrefs.SetInt("bottle" + CurrentBottle, 1);
    }

	void Update()
	{
		// Read again each frame, so the wallet text shows the new balance on the frame after
		// unlock spends money.
		int money = PlayerPrefs.GetInt("money", 0);
		walletAmount.text = money+"";
		// Branch order does not matter because each test is an equality on a distinct index.
		if(CurrentBottle == WaterBottle){
            unlockFree();
			spriteRenderer.sprite = spriteWater;
		}else if(CurrentBottle == MonsterCan){
            unlockFree();
			spriteRenderer.sprite = spriteMonster;
		}else if (CurrentBottle == ColaBottle){
            unlockFree();
			spriteRenderer.sprite = spriteCola;

		}else if (CurrentBottle == BeerCan){
            unlockFree();
			spriteRenderer.sprite = spriteBeer;

		}else if (CurrentBottle == EmptyColaBottle){
            unlockFree();
			spriteRenderer.sprite = spriteEmptyCola;

        }else if (CurrentBottle == FantaNaranja){
			// From here each bottle is shown plain when its key holds 1, otherwise as its locked
			// sprite with price and buy button.
			if(isUnlocked()){
                prepareUnlockedView();
				spriteRenderer.sprite = spriteFantaNaranja;
			}else{
				prepareLockedView();
				spriteRenderer.sprite = spriteFantaNaranjaLocked;
			}
		}else if (CurrentBottle == DuffBeer){
			if(isUnlocked()){
                prepareUnlockedView();
				spriteRenderer.sprite = spriteDuffBeer;
			}else{
				prepareLockedView();
				spriteRenderer.sprite = spriteDuffBeerLocked;
			}
		}else if (CurrentBottle == PepsiCan){
			if(isUnlocked()){
                prepareUnlockedView();
				spriteRenderer.sprite = spritePepsiCan;
			}else{
				prepareLockedView();
				spriteRenderer.sprite = spritePepsiCanLocked;
			}
		}else if (CurrentBottle == RedbullCan){
			if(isUnlocked()){
                prepareUnlockedView();
				spriteRenderer.sprite = spriteRedbull;
			}else{
				prepareLockedView();
				spriteRenderer.sprite = spriteRedbullLocked;
			}
		}else if (CurrentBottle == Jaggermeister){
			if(isUnlocked()){
                prepareUnlockedView();
				spriteRenderer.sprite = spriteJaggermeister;
			}else{
				prepareLockedView();
				spriteRenderer.sprite = spriteJaggermeisterLocked;
			}
		}else if (CurrentBottle == FantaMorada){
			if(isUnlocked()){
                prepareUnlockedView();
				spriteRenderer.sprite = spriteFantaMorada;
			}else{
				prepareLockedView();
				spriteRenderer.sprite = spriteFantaMoradaLocked;
			}
		}else if (CurrentBottle == Ketchup){
			if(isUnlocked()){
                prepareUnlockedView();
				spriteRenderer.sprite = spriteKetchup;
			}else{
				prepareLockedView();
				spriteRenderer.sprite = spriteKetchupLocked;
			}
		}else if (CurrentBottle == JackDaniels){
			if(isUnlocked()){
                prepareUnlockedView();
				spriteRenderer.sprite = spriteJackDaniels;
			}else{
				prepareLockedView();
				spriteRenderer.sprite = spriteJackDanielsLocked;
			}
		}else if (CurrentBottle == Legendario){
			if(isUnlocked()){
                prepareUnlockedView();
				spriteRenderer.sprite = spriteLegendario;
			}else{
				prepareLockedView();
				spriteRenderer.sprite = spriteLegendarioLocked;
			}
		}else if (CurrentBottle == Absolut){
			if(isUnlocked()){
                prepareUnlockedView();
				spriteRenderer.sprite = spriteAbsolut;
			}else{
				prepareLockedView();
				spriteRenderer.sprite = spriteAbsolutLocked;
			}
		}
	}

	/// <summary>
	/// The key defaults to 0, so a bottle never bought or shown reports false; static so other
	/// scripts can check the current index without an instance.
	/// </summary>
	public static bool isUnlocked()
	{
		int unlockInt = PlayerPrefs.GetInt("bottle" + CurrentBottle, 0);
        return unlockInt==1;
	}

	public void unlock(){
		int money = PlayerPrefs.GetInt("money", 0);
		// Example: with 120 saved and prices[5] of 100, money becomes 20 and "bottle5" gets 1;
		// with 80 saved nothing changes.
		if(money>=prices[CurrentBottle]){
			money-=prices[CurrentBottle];
			prepareUnlockedView();
			PlayerPrefs.SetInt("bottle" + CurrentBottle, 1);
			PlayerPrefs.SetInt("money", money);
		}
	}

    void prepareLockedView(){
        buyButton.SetActive(true);
        priceTag.SetActive(true);
        // Appends a dollar sign, so a price of 250 shows as "250$".
        priceTagText.text = prices[CurrentBottle]+"$";
    }

    void prepareUnlockedView(){
        buyButton.SetActive(false);
        priceTag.SetActive(false);
        priceTagText.text = string.Empty;
    }
}

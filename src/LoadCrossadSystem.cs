using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads the downloaded promotion file, which decides whether the splash moves on to the game,
/// whether icons for three promoted apps are shown, and whether the exit dialog appears.
/// </summary>
public class LoadCrossadSystem : MonoBehaviour
{
public string packageName; //This is app name completed, for example: "com.example.app"

public SpriteRenderer icon1;
public SpriteRenderer icon2;
public SpriteRenderer icon3;

public Image eIcon1;
public Image eIcon2;
public Image eIcon3;

public int sceneNumber;

/// <summary>
/// All three flags start false, so nothing happens until the file sets them.
/// </summary>
bool splashinter; //Means it is allow to load the game after x seconds?

bool splashicons; //Means it is allow to show the apps icons?

bool exiticons; //Means it is allow to show the exit with icons dialog? or doesnt allow to show any exit dialog

private string sIcon1, sIcon2, sIcon3; //This variables contain the remote location of the apps icons

string referredAppIcon1, referredAppIcon2, referredAppIcon3; // Packages of referred apps

public GameObject exitDialogWithIcons;
public GameObject exitDialogWithoutIcons;
public GameObject startButton;

void Start()
   {
   	exitDialogWithIcons.SetActive(false);
   	exitDialogWithoutIcons.SetActive(false);
   	StartCoroutine(downloadFileAndScan("http://files.sample-host.example/promotion.txt"));
   }

void Update()
   {
		// Back presses are ignored unless the file enabled exiticons.
		if (Input.GetKeyUp(KeyCode.Escape) && exiticons)
		{
			startButton.SetActive(false);
   			exitDialogWithIcons.SetActive(true);
		}
   }

   public void exitButtonClickedNo()
   {
   	exitDialogWithIcons.SetActive(false);
   	exitDialogWithoutIcons.SetActive(false);
   	startButton.SetActive(true);
   }

   public void exitButtonClickedYes()
   {
	   exitDialogWithIcons.SetActive(false);
   	exitDialogWithoutIcons.SetActive(false);
   	startButton.SetActive(true);
   	Quit();
   }

   private void Quit()
   {
		 if (Application.platform == RuntimePlatform.Android){
          // On Android, sends the app to the background instead of closing it.
          AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call<bool>("moveTaskToBack", true);
   }
	else{
	Application.Quit();
	}
   }

   //This is an inbuilt function on unity which is executing when this object is clicked
void OnMouseDown()   
   {
       // this object was clicked - do something
      Debug.Log("Pressed left click, casting ray.");
   }

   /// <summary>
   /// Puts one downloaded icon into both the splash sprite and the exit dialog image, and points
   /// both at the app's store page.
   /// </summary>
   private IEnumerator downloadImg(string url, SpriteRenderer holder, string referredApp, Image exitIcon) 
    {
            Texture2D texture = new Texture2D(1,1);
            WWW www = new WWW(url);
            yield return www;
            if(!string.IsNullOrEmpty(www.error))
                yield break;
            www.LoadImageIntoTexture(texture);
            Sprite image = Sprite.Create(texture,new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            holder.sprite = image;
            holder.GetComponent<WebLauncher>().URL = "market://details?id="+referredApp; //Intent for google play
            exitIcon.sprite = image;
            exitIcon.GetComponent<WebLauncher>().URL = "market://details?id="+referredApp;
    }

    private IEnumerator downloadFileAndScan (string url) {
    var www = new WWW (url);
    yield return www;

    Debug.Log(www.text);

    // The general header is read first; a matching package section later in the file then
    // overrides those values.
    getDataWithGenericInfo(www.text);
    getDataWithSpecificInfo(www.text);
    // The scene switch is done only once per run, using the shared interstitialShown flag.
    if(!GlobalStateData.Instance.interstitialShown && splashinter)
    {
        SceneManager.LoadScene(sceneNumber);
        GlobalStateData.Instance.interstitialShown = true;
    }
        

    if(splashicons)
    		{
    			Debug.Log("STARTING DOWNLOAD OF IMAGES");
    			//Now we have to load the images into the objects, icon1, icon2 and icon3
    			StartCoroutine(downloadImg("http://files.sample-host.example/"+sIcon1+".png", icon1, referredAppIcon1, eIcon1));
    			StartCoroutine(downloadImg("http://files.sample-host.example/"+sIcon2+".png", icon2, referredAppIcon2, eIcon2));
    			StartCoroutine(downloadImg("http://files.sample-host.example/"+sIcon3+".png", icon3, referredAppIcon3, eIcon3));
    		}
	}

/// <summary>
/// Only an exact lowercase "true" counts as true; "True" or "true\r" count as false.
/// </summary>
bool str2bool(string str)
{
	bool rv = false;
	if(str.Equals("true"))
		rv = true;
	return rv;
}


/// <summary>
/// After the three header lines, the file is read in blocks of four: a package name, then three
/// lines in the header format. A blank line moves ahead by only one line.
/// </summary>
void getDataWithSpecificInfo(string file)
{
	string[] lines = file.Split('\n');
	int i = 3;
	int size = lines.Length;
	while(i<size)
	{
		if(lines[i].Equals(string.Empty))
		{
			i++;
		}
		if(i>=size)
			break;
		if(packageName.Equals(lines[i]))
		{
			//Have to call getDataWithGenericInfo(the rest of the file after removing the three lines)
			getDataWithGenericInfo(removeLinesFromStr(file,i+1));
			break;
		}
		else
		{
			//Have to move the index forward
			i+=4;
		}
	}
}

/// <summary>
/// Drops the first `lines` lines and joins the rest with "\n". If there are fewer lines than that,
/// it returns an empty string.
/// </summary>
string removeLinesFromStr(string str, int lines)
{
	string[] actualLines = str.Split('\n');
	string rv = string.Empty;
	if(actualLines.Length >= lines)
	{
		for(int i = lines;i<actualLines.Length;i++)
		{
			rv+=actualLines[i]+"\n";
		}
	}
	return rv;
}

void getDataWithGenericInfo(string file)
{
		string[] lines = file.Split('\n');
    		
    		// Files with fewer than three lines leave every setting unchanged.
    		if(lines.Length >= 3) //The entire file contains at least three lines
    		{
    			//Now I have to separate the first line into the three parts
    			string[] loadSubParts = lines[0].Split('-');
    			if(loadSubParts.Length == 3) //Is a safe check to handle crash
    			{
    			string loadFirstPart = loadSubParts[0];
    			Debug.Log("Configuring first line " + loadFirstPart);
    			string loadSecondPart = loadSubParts[1];
    			Debug.Log("Configuring first line " + loadSecondPart);
    			string loadThirdPart = loadSubParts[2];
    			Debug.Log("Configuring first line " + loadThirdPart);
    			string[] firstPartSplit = loadFirstPart.Split('_');
    			string[] secondPartSplit = loadSecondPart.Split('_');
    			string[] thirdPartSplit = loadThirdPart.Split('_');
    			if(firstPartSplit.Length == 2)
    			{
    				//Possible the file is OK
    				splashinter = str2bool(firstPartSplit[1]);
    			}
    			if(secondPartSplit.Length == 2)
    			{
    				//Possible the file is OK
    				splashicons = str2bool(secondPartSplit[1]);
    			}
    			if(thirdPartSplit.Length == 2)
    			{
    				//Possible the file is OK
    				exiticons = str2bool(thirdPartSplit[1]);
    			}
    			Debug.Log("splashinter " + splashinter+ "-splashicon " + splashicons + "-exiticons" + exiticons);
    			}
    			else
    			{
    				//The file is not ok
    				splashinter = false;
    				splashicons = false;
    				exiticons = false;
    			}

    			//Time for cross-info
    			string[] crossInfo = lines[1].Split('-');
    			if(crossInfo.Length == 3)
    			{
    			string apkCross1 = crossInfo[0];
    			string apkCross2 = crossInfo[1];
    			string apkCross3 = crossInfo[2];
    			Debug.Log("Configuring second line " + apkCross1);
    			Debug.Log("Configuring second line " + apkCross2);
    			Debug.Log("Configuring second line " + apkCross3);
    			referredAppIcon1 = apkCross1;
    			referredAppIcon2 = apkCross2;
    			referredAppIcon3 = apkCross3;
    			Debug.Log("App1 " + referredAppIcon1 + "-App2 " + referredAppIcon2 + "-App3" + referredAppIcon3);
    			}
    			else{
    				//The file is not ok
    				referredAppIcon1 = string.Empty;
    				referredAppIcon2 = string.Empty;
    				referredAppIcon3 = string.Empty;
    			}

    			//Time for image-info
    			string[] imageInfo = lines[2].Split('-');
    			// Line three holds four parts; the first is ignored and the other three are icon
    			// file names.
    			if(imageInfo.Length == 4)
    			{
    			string appName = imageInfo[0];
    			string name1 = imageInfo[1];
    			string name2 = imageInfo[2];
    			string name3 = imageInfo[3];
    			Debug.Log("Configuring third line " + appName);
    			Debug.Log("Configuring third line " + name1);
    			Debug.Log("Configuring third line " + name2);
    			Debug.Log("Configuring third line " + name3);
    			sIcon1 = name1;
    			sIcon2 = name2;
    			sIcon3 = name3;
    			Debug.Log("Icon1 " + sIcon1 + "-Icon2 " + sIcon2 + "-Icon3" + sIcon3);
    			}
    			else
    			{
    				//The file is not ok, two equals than the first block because if the first picture line is wrong, the other two dont have a chance to work.
    				sIcon1 = string.Empty;
    				sIcon2 = string.Empty;
    				sIcon3 = string.Empty;
    			}
    		}
}
}

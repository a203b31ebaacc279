/*
 * Car selection screen. currentCar starts from GameConstants.activeCharacter and the arrows step
 * it between 1 and 2. Update shows the matching model and name each frame, and leaving for level
 * selection saves the choice back.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour {
    public AudioSource btnSound;
    
    public GameObject smallCar;
    public GameObject largeCar;

    public Text carName;
    
    int currentCar;

	// Use this for initialization
	void Start () {
	
       currentCar=GameConstants.activeCharacter;

      

	   // Shows the loaded interstitial, then loads a fresh one for later screens.
	   TsAdsManager.ShowAdmobInterstitial();
	   TsAdsManager.InitializeAdmobInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
        Debug.Log("currentCar: " + currentCar);
       
        if (currentCar == 1)
        {
            largeCar.SetActive(true);
            smallCar.SetActive(false);

            carName.text = "Luxury Saloon";
        }
        else if (currentCar == 2)
        {
            largeCar.SetActive(false);
            smallCar.SetActive(true);
            carName.text = "HunchBack Coupe";
        }
        


	}
	
	public void toLevelSelection()
	{
		GameConstants.activeCharacter=currentCar;
        btnSound.Play();

        Application.LoadLevel("LevelSelection");
	}
	
	public void toMainMenu()
    {
        btnSound.Play();
TsAdsManager.InitializeAdmobInterstitial();
        Application.LoadLevel("MainMenu");
    }
    
    
    public void nextCar()
    {
		currentCar++;
		// Wraps forward: 1 goes to 2, and 2 goes back to 1.
		if(currentCar>2)
		{
			currentCar = 1;
		}
		
    }

    public void prevCar()
    {
		currentCar--;
		// Doesn't wrap backward: 2 goes to 1, and 1 stays at 1.
		if(currentCar==0)
		{
			currentCar = 1;
		}
    }
}

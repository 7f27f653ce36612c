using UnityEngine;

public class GameManager : MonoBehaviour {

    public static GameManager Instance;

    public bool isCompletedLevel;
    public FruitAmount[] fruitsAmount;

    // The N of the scene "Level N".
    public int level;

    void Awake(){
        Instance = this;
    }

    void Start(){
        AdsHandler.Instance.RequestAdmobInterstitial();
    }

    // When no fruit is left, the level is completed and max_level rises to it (see ChooseLevel).
    public void UpdateFruitsState(GameObject fruit){
        int left = 0;

        foreach(FruitAmount fruitAmount in fruitsAmount){
            if(fruit.tag == fruitAmount.fruit.tag && fruitAmount.amount > 0){
                fruitAmount.amount--;
            }

            left += fruitAmount.amount;
        }

        if(left == 0){
            isCompletedLevel = true;
            PlayerPrefs.SetInt("max_level", System.Math.Max(level, PlayerPrefs.GetInt("max_level")));
        }
    }

    // Every third game over shows the interstitial.
    public void GameOver(){
        AdsHandler ads = AdsHandler.Instance;

        if(++ads.countToShowInterstitial >= 3){
            ads.countToShowInterstitial = 0;
            ads.ShowAdmobInterstitial();
            ads.RequestAdmobInterstitial();
        }
    }
}

/*
 * Level picker that steps through levels 1 to 5, shows each level's image, and refuses to load any
 * level beyond the highest unlocked one stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseLevel : MonoBehaviour {

    public Image imgLevel;
    public Sprite[] spriteImgLevel;
    public GameObject lockBlur;

    private int level = 1;

	// Use this for initialization
	void Start () {
        lockBlur.SetActive(false);
	}
	
    public void PlayLevel(){
        // While the lock overlay is shown, the level cannot be started.
        if(lockBlur.activeInHierarchy) return;

        SoundManager.Instance.PressButton();
        Application.LoadLevel("Level " + level);
    }

    public void NextLevel(){
        if(level < 5){
            level++;
            // The index is level - 1, so spriteImgLevel needs at least five entries.
            imgLevel.sprite = spriteImgLevel[level - 1];
        }
        
        CheckToLock();

        SoundManager.Instance.PressButton();
    }

    public void BackLevel(){
        if(level > 1){
            level--;
            imgLevel.sprite = spriteImgLevel[level - 1];
        }

        CheckToLock();

        SoundManager.Instance.PressButton();
    }

    private void CheckToLock(){
        // Locks when level - 1 exceeds max_level, which reads 0 when unset. With max_level 2,
        // levels 1 to 3 are open and 4 is locked.
        if((level - 1) > PlayerPrefs.GetInt("max_level")){
            lockBlur.SetActive(true);
        }else{
            lockBlur.SetActive(false);
        }
    }


} // end class ChooseLevel

/*
 * Highlights the chosen energy panel: Start shows the player's gold, and click dims every panel,
 * then brightens and borders the one picked, only in the Splash level.
 */
using UnityEngine;

[System.Serializable]
public class panel {
	public UnityEngine.UI.Image bg;
	public GameObject border_active;
}

[System.Serializable]
public class UIChooseEnergy : MonoBehaviour
{
	public panel[] UIObjects;
	public int oldActive;
	public UnityEngine.UI.Text goldValue;
	
	public void Start() {
		goldValue.text = Player.gold+"";
	}
	
    public void click(int num) {
    	if(num!=oldActive && Application.loadedLevelName=="Splash") {
    		for(int i = 0;i<UIObjects.Length;i++) {
    			UIObjects[i].border_active.active = false;
    			UIObjects[i].bg.color = new Color32(255, 255, 255, 13);
    		}
    		// num is 1-based, so num 1 selects UIObjects[0].
    		UIObjects[num-1].border_active.active = true; 
    		UIObjects[num-1].bg.color = new Color32(255,255,255,25);
    		oldActive = num;
    	}
    }
    
    public void Update(){}
}

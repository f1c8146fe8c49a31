/*
 * Runs an energy shop: Start locks items the player can't afford, Choose picks an item only in the
 * Splash level, and Buy charges it, saves its multiplier and logs an analytics event.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Analytics;

[System.Serializable]
public class Energytic {
    public int cost;
    public float powerful;
    public Button btn;
    public GameObject closeImage;
}

[System.Serializable]
public class BuyEnergy : MonoBehaviour
{
    public Energytic[] items;
    public int choose;
    
    public void Start() {
        // Only items 1 to 3 are checked, so items needs at least four entries and item 0 is never
        // locked.
        for(int i = 0;i<3;i++) {
            if(Player.gold<items[i+1].cost) {
                items[i+1].btn.interactable = false;
                items[i+1].closeImage.SetActive(true);
            }
        }
    }
    
    public void Buy() {
        Player.buyItemByGold(items[choose].cost);
        // Saved as a multiplier: powerful 0.5 stores 1.5.
        PlayerPrefs.SetFloat("BuyEnergy",1f+items[choose].powerful);
        
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add("powerful "+items[choose].powerful,1);
        Analytics.CustomEvent("Energy", dictionary);
    }
    
    public void Choose(int num){
        if(Application.loadedLevelName=="Splash")
            choose = num;
    }
    
    public void Update(){}
    
}

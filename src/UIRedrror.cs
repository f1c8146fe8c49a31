/*
 * Shows rect once txtEr holds any text; nothing here hides it again.
 */
using UnityEngine;

[System.Serializable]
public class UIRedrror : MonoBehaviour
{
    public UnityEngine.UI.Text txtEr;
    public GameObject rect;
    public void Start()
    {
    }
    
    public void Update() {
    	if(txtEr.text!=string.Empty)
    		rect.SetActive(true);
    }
}

/*
 * Shows the Android store's localized price for the product `idItem` in a UI text label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class UICostIAP : MonoBehaviour
{
	public String idItem;

	public Text price;

	public virtual void Start()
	{
		// This runs only once, at Start, so later inventory changes won't update the label.
		price.text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(idItem).LocalizedPrice;
	}

	public virtual void Main()
	{
	}
}

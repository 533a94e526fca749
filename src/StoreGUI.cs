using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Buys store products through the app store. Saved data changes only when the store answers that
/// a product is paid; any other answer leaves it as it was and shows a message.
/// </summary>
public class StoreGUI : MonoBehaviour
{
	// Message box
	public GameObject MessageBox;
	public UILabel lblMessage;
	
	public void PurchaseProduct(string productIdentifier) {
		Debug.Log("PurchaseProduct : " + productIdentifier);
		if (AppStore.Purchase(productIdentifier)) {
			this.GrantProduct(productIdentifier);
			this.ShowMessageBox("PURCHASE WAS SUCCESSFUL.");
		} else {
			this.ShowMessageBox("PURCHASE WAS NOT COMPLETED.");
		}
	}
	
	/// <summary>
	/// Nitrus packs are used up when bought, so they are not restored.
	/// </summary>
	public void RestorePurchasedProducts() {
		List<string> restored = AppStore.RestorePurchases();
		int count = 0;
		for (int i = 0; i < restored.Count; i++) {
			if (!restored[i].EndsWith("_consume")) {
				this.GrantProduct(restored[i]);
				count++;
			}
		}
		if (count > 0) {
			this.ShowMessageBox("PURCHASES WERE RESTORED SUCCESSFULLY.");
		} else {
			this.ShowMessageBox("NO PURCHASES TO RESTORE.");
		}
	}
	
	public void ShowMessageBox(string text) {
		lblMessage.text = text;
		MessageBox.SetActive(true);
	}
	
	/// <summary>
	/// Products are told apart by the last part of their store id. The 3-team pack is COs 5, 3 and
	/// 4 with rigs 4, 3 and 5. The gold pack holds it too; each of the gold ids sold to owners of
	/// part of it grants the same as the full gold pack.
	/// </summary>
	private void GrantProduct(string productIdentifier) {
		DataManager data = ApplicationManager.current.dataManager;
		switch (productIdentifier.Substring(productIdentifier.LastIndexOf('.') + 1)) {
		case "NitrusDoubler":
			data.NitrusDoubler = true;
			break;
		case "NitrusCollecter":
			data.NitrusCollector = true;
			break;
		case "500nitrus_consume":
			data.PurchasedNitus = 500;
			break;
		case "1500nitrus_consume":
			data.PurchasedNitus = 1500;
			break;
		case "4500nitrus_consume":
			data.PurchasedNitus = 4500;
			break;
		case "9500nitrus_consume":
			data.PurchasedNitus = 9500;
			break;
		case "15000nitrus_consume":
			data.PurchasedNitus = 15000;
			break;
		case "3teampack":
			this.Grant3TeamPack(data);
			break;
		case "bronzepack":
			data.setGameModePurchaseOptions(1);
			data.IsGameUnlocked = true;
			break;
		case "silverpack":
		case "silverpackwithoutbronze":
			data.setGameModePurchaseOptions(2);
			data.IsGameUnlocked = true;
			data.PurchasedNitus = 250;
			break;
		case "goldpack":
		case "goldpackwithoutbronze":
		case "goldpackwithoutsilver":
		case "goldpackwithout3teams":
		case "goldpackwithoutbronzeand3teams":
		case "goldpackwithoutsilverand3teams":
			data.setGameModePurchaseOptions(3);
			data.IsGameUnlocked = true;
			this.Grant3TeamPack(data);
			data.PurchasedNitus = 1500;
			break;
		}
	}
	
	private void Grant3TeamPack(DataManager data) {
		data.SetPurchasedCOPack("5,3,4");
		data.SetPurchasedRigPack("4,3,5");
		data.Purchased3TeamOption = true;
	}
}

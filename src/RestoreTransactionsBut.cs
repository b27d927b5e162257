/*
 * Hides this button when the "No Ads" preference equals 1 or when DisableButton is invoked, and on
 * click calls IAP.RestoreTransactions if it is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class RestoreTransactionsBut : MonoBehaviour
{
	public static System.Action DisableButton;
	void Start ()
	{
		if (PlayerPrefs.GetInt ("No Ads") == 1)
		        disableButton();
	}
    /// <summary>
    /// Deactivating the object triggers OnDisable, so a hidden button drops its own subscription.
    /// </summary>
    private void OnEnable()    {        DisableButton += disableButton;    }    private void OnDisable()    {        DisableButton -= disableButton;    }
	private void OnClick ()    {        if (IAP.RestoreTransactions != null)            IAP.RestoreTransactions();	}
	private void disableButton()    {        gameObject.SetActive(false);    }
}

/*
 * Awake loads the country text asset for the current localization and splits it on newlines into
 * the static arrayCountries, one entry per line.
 */
using UnityEngine;

public class ArrayWords : MonoBehaviour {

    public static string[] arrayCountries;

    #region Карта мира
    //Тексты

    void setLocal()
    {
		print(Words.GetLocalization());
    }

    #endregion

    void Awake()
    {
       setLocal();
       run(); 
    }

    void run()
    {
        #region Карта мира
        //Тексты
		string local = Resources.Load ("GUI/Countries/"+Words.GetLocalization ()).ToString ();
		arrayCountries = local.Split ("\n" [0]);
        #endregion
    }
}

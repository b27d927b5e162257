using UnityEngine;

/// <summary>
/// Кнопка выбранной страны
/// </summary>
public class CountriesListBut : MonoBehaviour {
    public delegate void Press();
    public static event Press press;

    /// <summary>
    /// NGUI sends OnClick; without a subscriber nothing is raised.
    /// </summary>
    void OnClick() {
        if (press != null)
            press();
    }
}

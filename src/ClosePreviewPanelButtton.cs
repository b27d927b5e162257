using UnityEngine;

/// <summary>
/// Кнопка закрытия панели превью
/// </summary>
public class ClosePreviewPanelButtton : MonoBehaviour {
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

/*
 * Keeps a UILabel showing the Words text for key. Awake looks the text up and subscribes to
 * language changes, and each Update, also in the editor, writes it to the label unless it is
 * "ERROR!".
 */
using UnityEngine;

[ExecuteInEditMode]
public class LabelWordSelector : MonoBehaviour {

	// Поле ключа:
	public string key;
	// Поле результата:
	public string result;


	public UILabel _lab;
	public UILabel lab
	{
		get
		{
			if (_lab == null)
				_lab = GetComponent<UILabel>();
			return _lab;
		}
		set {}
	}

	void Awake()
	{
		Words.onLanguageChanged += OnLanguageChanged;
		result = Words.GetWords(key);
	}

	void OnDestroy()
	{
		// Unsubscribing stops the static event from calling into a destroyed component.
		Words.onLanguageChanged -= OnLanguageChanged;
	}

	void OnLanguageChanged()
	{
		result = Words.GetWords(key);
		if (lab != null && result != "ERROR!")
		{
			lab.text = result;
		}
	}

	void Update()
	{
		if (lab != null && result != "ERROR!")
		{
			lab.text = result;
		}
	}

}

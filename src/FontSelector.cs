/*
 * Chooses between a designer font and Arial by language code. Awake copies the inspector fields
 * into statics so the static GetFont overloads work without an instance. Until some instance's
 * Awake has run, GetFont returns null.
 */
using UnityEngine;

public class FontSelector : MonoBehaviour {

	[Header("Шрифт Ариал:")]
	public Font _ArialFont;

	[Header("Шрифт, выданный дизайнером:")]
	public Font _DefaultFont;

	private static Font arialFont;
	private static Font defaultFont;

	[Header("Шрифт дизайнера будет использоваться на английском языке:")]
	public bool useInEnglish = true;

	[Header("Шрифт дизайнера будет использоваться на Русском языке:")]
	public bool useInRussian;

	[Header("Шрифт дизайнера будет использоваться на ЛЮБОМ языке:")]
	public bool useInEveryLanguage;

	private static bool _useEN;
	private static bool _useRU;
	private static bool _useALL;

	public static Font GetFont(string loc)
	{
		// The designer font is used for "EN" when the English flag is set, for "RU" when the
		// Russian flag is set, or for any code when the every-language flag is set. For example,
		// "DE" without the every-language flag gets Arial.
		if ((loc == "EN" && _useEN) || (loc == "RU" && _useRU) || _useALL)
			return defaultFont;
		else
			return arialFont;
	}

	public static Font GetFont()
	{
		return GetFont(Words.GetLocalization());
	}

	void Awake()
	{
		// With several instances, the last Awake to run sets the shared statics.
		arialFont = _ArialFont;
		defaultFont = _DefaultFont;
		_useEN = useInEnglish;
		_useRU = useInRussian;
		_useALL = useInEveryLanguage;
	}
	
	void Update()
	{
		
	}
}

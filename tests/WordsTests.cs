// Job 4: localisation by the system language.
using UnityEngine;
using Xunit;

public class WordsTests : GameTest
{
	[Theory]
	[InlineData(SystemLanguage.English, "EN", "Music", "Russia", "Designer")]
	[InlineData(SystemLanguage.Russian, "RU", "Музыка", "Россия", "Arial")]
	[InlineData(SystemLanguage.ChineseSimplified, "ZH", "音乐", "俄罗斯", "Arial")]
	public void GlobeSpeaksTheSystemLanguage(SystemLanguage language, string code, string music, string russia, string font)
	{
		// The language is set before both loads, so the globe's labels use it; the font is
		// Designer for English and Arial for the others.
		Application.systemLanguage = language;
		Load("start");
		Load("earth_detail");
		Do("wait 0.1");
		Assert.Equal(code, Words.GetLocalization());
		Assert.Equal(music, Get<UILabel>("Settings/MusicCaption").text);
		Assert.Equal(russia, Get<UILabel>("CountriesScrollView/UIGrid/Russia/Label").text);
		Assert.Equal(russia, Get<UILabel>("Labels/ListCountriesLabels/Russia").text);
		Assert.Equal(font, FontSelector.GetFont().name);
	}

	[Fact]
	public void MissingWordIsErrorAndLeavesItsLabelAlone()
	{
		Load("earth_detail");
		// The label's key is set to one with no entry, and GetWords must return "ERROR!" for it.
		Do("set CountriesListPanel/SearchHead LabelWordSelector.key nokey");
		Assert.Equal("ERROR!", Words.GetWords("nokey"));
		// The language changes after loading: GetWords follows at once and the music caption
		// follows after a frame, while the label with the missing key keeps "Search".
		Application.systemLanguage = SystemLanguage.Russian;
		Assert.Equal("Музыка", Words.GetWords("music"));
		Do("wait 0.1");
		Assert.Equal("Музыка", Get<UILabel>("Settings/MusicCaption").text);
		Assert.Equal("Search", Get<UILabel>("CountriesListPanel/SearchHead").text);
	}
}

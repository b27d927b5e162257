/*
 * Covers the push-notification texts and the tool scenes. Loading start must fill
 * PushNotificationsIOS's private list, but only once. Loading tools must build the 3D arc text,
 * rename the tile children and print word counts. Arc, Letters and Angle read Text3D's children
 * and sort them by where they sit on the arc, so the text checks do not depend on child order.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ToolsTests : GameTest
{
	/// <summary>
	/// Reads the private instance field "list" by reflection, so renaming that field breaks these
	/// tests.
	/// </summary>
	static List<string> Messages() { return (List<string>)typeof(PushNotificationsIOS).GetField("list", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<PushNotificationsIOS>("PushNotificationsIOS")); }

	static string Children(string path)
	{
		var names = new List<string>();
		foreach (Transform t in Find(path).transform) names.Add(t.name);
		return string.Join(" ", names);
	}

	/// <summary>The letters of Text3D in their order along the arc, from its start angle.</summary>
	static string Arc()
	{
		var letters = Letters();
		letters.Sort((a, b) => Angle(a).CompareTo(Angle(b)));
		return string.Join(" ", letters.ConvertAll(l => l.text));
	}

	/// <summary>
	/// Maps z to an arc angle: z = -3 gives acos(1) = 0, z = -5 gives π/2, and z = -7 gives π;
	/// Clamp keeps rounding past ±1 from turning into NaN.
	/// </summary>
	static double Angle(TextMesh l) { return System.Math.Acos(Mathf.Clamp((l.transform.position.z + 5) / 2, -1, 1)); }

	static List<TextMesh> Letters()
	{
		var letters = new List<TextMesh>();
		foreach (Transform t in Find("Text3D").transform) letters.Add(t.GetComponent<TextMesh>());
		return letters;
	}

	// Job 21: the first launch loads the notification texts of the player's language.
	[Theory]
	[InlineData(SystemLanguage.ChineseSimplified, "地球在等你！快回来探索吧。")]
	[InlineData(SystemLanguage.Russian, "The Earth is waiting for you! Come back and explore.")]
	public void PushTextsLoadInTheLanguage(SystemLanguage language, string first)
	{
		Application.systemLanguage = language;
		Load("start");
		Assert.Equal(first, Messages()[0].TrimEnd());
		Assert.Equal(1, PlayerPrefs.GetInt("pushShow"));
	}

	[Fact]
	public void PushTextsLoadOnlyOnce()
	{
		// With pushShow already 1, the start scene must leave the list empty.
		PlayerPrefs.SetInt("pushShow", 1);
		Load("start");
		Assert.Empty(Messages());
	}

	// Job 22: the 3D text, the tile-naming scanners, the words dump and the resolution settings.
	[Fact]
	public void EditorToolsDoTheirWork()
	{
		Load("tools");
		Do("wait 1.1");
		Assert.Equal("E B O L G", Arc());
		Assert.Equal(0.5f, Find("Text3D").transform.GetChild(0).localScale.x);
		// Names are joined in hierarchy order, so the tiles must stay in order with the renaming
		// object last.
		Assert.Equal("3_1 3_2 3_3 3_4 3_5 3_6 RenameLevel3", Children("Tiles0"));
		Assert.Equal("4_1 4_2 4_3 4_4 4_5 4_6 RenameLevel4", Children("Tiles1"));
		Assert.Equal("5_1 5_2 5_3 5_4 5_5 5_6 RenameLevel5", Children("Tiles2"));
		Assert.Equal("2_1 2_2 2_3 2_4 2_5 2_6 Rename_", Children("Tiles3"));
		Assert.Contains("CN 3\nDE 3\nEN 3", output.ToString().Replace("\r", ""));
		Assert.Contains("'eiffel_tower': 'Эйфелева башня'", File.ReadAllText("CN.txt"));
		Do("load start", "send MacHealerScript ShowSettings");
		Assert.Contains("Check resolution = False", output.ToString());
		Assert.Contains("resX = 500\nresY = 800", output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void NewTextRebuildsTheLettersOtherFieldsReshapeThem()
	{
		Load("tools");
		Do("set Text3D TextController_.text SUN", "wait 0.1");
		Assert.Equal("N U S", Arc());
		var last = Letters();
		Do("set Text3D TextController_.sizeText 1", "wait 0.1");
		// last holds the letters from before the change; the new size must apply to those same
		// objects.
		Assert.Equal(1f, last[0].transform.localScale.x);
		Do("set Text3D TextController_.widthText 180", "wait 0.1");
		// Comparing as sets proves that a width change keeps the same TextMesh objects, whatever
		// their order.
		Assert.Equal(new HashSet<TextMesh>(last), new HashSet<TextMesh>(Letters()));
		Assert.Equal("N U S", Arc());
		// S at z = -7 is at angle π, the end of the arc, which matches S coming last in "N U S".
		Assert.Equal(-7f, last.Find(l => l.text == "S").transform.position.z, 3);
	}
}

// Jobs 5-7: the country list, floating labels and buildings, the search, picking a country.
using System.Linq;
using UnityEngine;
using Xunit;

public class CountryTests : GameTest
{
	/// <summary>
	/// Ends in a slash so that a row name can be appended to form a path.
	/// </summary>
	const string Rows = "CountriesScrollView/UIGrid/";

	static Vector3 OnScreen(string path)
	{
		return Get<Camera>("Main Camera").WorldToViewportPoint(Find(path).transform.position);
	}

	static string Positions()
	{
		// Each child's name is joined straight to its x, then a comma and its y, so a row at (0,
		// -185) reads "China0,-185".
		return string.Join(" ", Find(Rows).transform.Cast<Transform>().Select(t => t.name + t.localPosition.x + "," + t.localPosition.y));
	}

	[Fact]
	public void ListRowsAndLabelsFollowTheirCountries()
	{
		Load("earth_detail");
		Do("wait 6");
		// The expected order is the child order under UIGrid, so it checks how the rows were
		// built, not how they are drawn.
		Assert.Equal("Russia China United_States Brazil France", string.Join(" ", Find(Rows).transform.Cast<Transform>().Select(t => t.name)));
		Assert.Equal("United States", Get<UILabel>(Rows + "United_States/Label").text);
		Assert.Equal("united_states", Get<UISprite>(Rows + "United_States/Icon").spriteName);
		var label = Find("Labels/ListCountriesLabels/United_States");
		Assert.Equal("United States", label.GetComponent<UILabel>().text);
		Assert.True(label.GetComponent<FollowNameCountry>().enabled);
		Assert.Equal(1, label.GetComponent<UILabel>().alpha);
		var v = OnScreen("Countries/United_States");
		// The label sits in pixels from the screen centre. For example, a viewport x of 0.75 gives
		// (0.75 - 0.5) * 1024 = 256. The 1024 by 768 size is written into the test. Precision 0
		// means the values are compared after rounding to whole pixels.
		Assert.Equal((v.x - 0.5f) * 1024, label.transform.localPosition.x, 0);
		Assert.Equal((v.y - 0.5f) * 768, label.transform.localPosition.y, 0);
	}

	[Fact]
	public void BuildingsShowOnlyInTheCameraVolume()
	{
		Load("earth_detail");
		Do("wait 6");
		// No building shows before any pick. Picking France shows only the buildings in view, and
		// a horizontal drag across GlobeArea turns the Eiffel Tower out of view again.
		Assert.False(Get<MeshRenderer>("Buildings/Eiffel_Tower").enabled);
		Do("click " + Rows + "France", "wait 4");
		Assert.True(Get<MeshRenderer>("Buildings/Eiffel_Tower").enabled);
		Assert.False(Get<MeshRenderer>("Buildings/Kremlin").enabled);
		Do("drag GlobeArea 300 384 700 384", "wait 3");
		Assert.False(Get<MeshRenderer>("Buildings/Eiffel_Tower").enabled);
	}

	[Fact]
	public void FarSideLabelHides()
	{
		Load("earth_detail");
		Do("wait 6", "click " + Rows + "Brazil", "wait 4");
		Assert.True(Get<FollowNameCountry>("Labels/ListCountriesLabels/Brazil").enabled);
		var china = Find("Labels/ListCountriesLabels/China");
		// While Brazil is picked, China is on the far side, so its follower is disabled and its
		// label is fully transparent.
		Assert.False(china.GetComponent<FollowNameCountry>().enabled);
		Assert.Equal(0, china.GetComponent<UILabel>().alpha);
	}

	[Fact]
	public void SearchFiltersTheList()
	{
		Load("earth_detail");
		Do("wait 1", "type CountriesListPanel/SearchInput RA");
		// "RA" matches Brazil and France but no other row, so the match ignores case. Visible rows
		// are restacked from y 0 in steps of -185, and hidden rows move to x -1000.
		Assert.Equal("Russia-1000,0 China-1000,0 United_States-1000,0 Brazil0,0 France0,-185", Positions());
		var panel = Find("CountriesListPanel").transform;
		Assert.False(panel.FindChild("SearchHead").gameObject.activeSelf);
		Assert.False(panel.FindChild("LabelNotFound").gameObject.activeSelf);
	}

	[Fact]
	public void SearchWithoutMatchSaysNotFoundAndEmptyTextRestoresTheList()
	{
		Load("earth_detail");
		var notFound = Find("CountriesListPanel").transform.FindChild("LabelNotFound").gameObject;
		Do("wait 1", "type CountriesListPanel/SearchInput xyz");
		Assert.True(notFound.activeSelf);
		Assert.Equal("Russia-1000,0 China-1000,0 United_States-1000,0 Brazil-1000,0 France-1000,0", Positions());
		// A type command without text empties the field.
		Do("type CountriesListPanel/SearchInput");
		Assert.False(notFound.activeSelf);
		// With the full list back, rows are spaced 185 apart: 0, -185, -370, -555, -740.
		Assert.Equal("Russia0,0 China0,-185 United_States0,-370 Brazil0,-555 France0,-740", Positions());
		Assert.True(Find("CountriesListPanel/SearchHead").activeSelf);
	}

	[Fact]
	public void PickCountryFromList()
	{
		Load("earth_detail");
		Do("wait 6", "click " + Rows + "France", "wait 4");
		Assert.Equal("Line@2x_select", Get<UISprite>(Rows + "France/Line").spriteName);
		Assert.Equal("Line@2x", Get<UISprite>(Rows + "Russia/Line").spriteName);
		Assert.Equal(25, Get<UILabel>("Labels/ListCountriesLabels/France").fontSize);
		// The selection marker must lie within 1 world unit of France.
		Assert.InRange(Vector3.Distance(Find("Countries/France").transform.position, Find("ObjSelectCountry").transform.position), 0, 1);
		var v = OnScreen("Countries/France");
		// The picked country is centred in the viewport, to one decimal.
		Assert.Equal(0.5f, v.x, 1);
		Assert.Equal(0.5f, v.y, 1);
		Assert.Equal(1, Get<UIScrollBar>("ZoomElement/ZoomScroll").value);
		Assert.Equal("Play_icon", Get<UISprite>("PlayButton/Icon").spriteName);
		float time = Get<UIScrollBar>("TimeElements/TimeBar").value;
		Do("wait 1");
		// A pick stops time, so the time bar holds the same value after one more second.
		Assert.Equal(time, Get<UIScrollBar>("TimeElements/TimeBar").value);
		Assert.Equal(0, Find("PreviewPanel").transform.localPosition.y, 1);
		Assert.Equal("France", Get<UILabel>("PreviewPanel/HeadLabel").text);
		Assert.Contains("No data", Get<UILabel>("PreviewPanel/PreviewScrollView/Content/Text").text);
		// The flag's country texture is on material index 2 of the cloth.
		Assert.Equal("france", Get<SkinnedMeshRenderer>("Flag/FlagMesh/Cloth").materials[2].mainTexture.name);
	}

	[Fact]
	public void SecondPickShowsItsContentAndResetsTheFirst()
	{
		Load("earth_detail");
		Do("wait 6", "click " + Rows + "France", "wait 2", "click " + Rows + "United_States", "wait 2");
		// The first pick's label returns to size 30, against 25 while it is selected.
		Assert.Equal(30, Get<UILabel>("Labels/ListCountriesLabels/France").fontSize);
		Assert.Equal("Line@2x", Get<UISprite>(Rows + "France/Line").spriteName);
		Assert.Equal("Line@2x_select", Get<UISprite>(Rows + "United_States/Line").spriteName);
		Assert.Equal("United States", Get<UILabel>("PreviewPanel/HeadLabel").text);
		Assert.Contains("Capital: Washington", Get<UILabel>("PreviewPanel/PreviewScrollView/Content/Text").text);
	}

	[Fact]
	public void FarPickWithHighZoomDipsTheBarFirst()
	{
		Load("earth_detail");
		Do("wait 6", "slide ZoomElement/ZoomScroll 0.9", "wait 3", "click " + Rows + "China", "wait 0.3");
		var bar = Get<UIScrollBar>("ZoomElement/ZoomScroll");
		// China is a far pick at zoom 0.9, so 0.3 seconds after the click the bar has dipped to
		// 0.6 to 0.8. Three seconds later it has climbed to 1.
		Assert.InRange(bar.value, 0.6f, 0.8f);
		Do("wait 3");
		Assert.Equal(1, bar.value);
	}

	[Fact]
	public void PickDuringTheDipStopsTheFirstZoom()
	{
		Load("earth_detail");
		Do("wait 6", "slide ZoomElement/ZoomScroll 0.9", "wait 3", "click " + Rows + "China", "wait 0.3", "click " + Rows + "Brazil", "wait 3");
		// The second click comes during China's dip. The bar must still end at exactly 1.
		Assert.Equal(1, Get<UIScrollBar>("ZoomElement/ZoomScroll").value);
	}

	[Fact]
	public void PickWorksAfterTheGlobeIsLoadedAgain()
	{
		Load("earth_detail");
		// The command reloads the scene after the fixture's first load, so the pick is checked
		// against a second copy of the globe.
		Do("load earth_detail", "wait 6", "click " + Rows + "France", "wait 4");
		Assert.Equal("Line@2x_select", Get<UISprite>(Rows + "France/Line").spriteName);
		Assert.Equal("France", Get<UILabel>("PreviewPanel/HeadLabel").text);
	}
}

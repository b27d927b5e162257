using UnityEngine;
using Xunit;

public class SmokeTests : GameTest
{
	[Fact]
	public void IntroSkipsToGlobe()
	{
		Load("start");
		Do("wait 2.5", "key Space", "wait 2");
		Assert.Equal("earth_detail", Application.loadedLevelName);
	}
}

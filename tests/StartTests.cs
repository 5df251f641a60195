using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	[Fact]
	public void SplashLoadsTheMainMenuAfterItsWait() {
		Engine.Reset();
		new GameObject("Splash").AddComponent<Splash>().t = 2;
		Engine.Run(1.9f);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("MainMen", Application.loadedLevelName);
	}
}

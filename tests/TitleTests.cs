using UnityEngine;
using Xunit;

public class TitleTests
{
	// Pointing at a label hovers it; a click on Start loads the level, one on Quit quits.
	[Fact]
	public void HoverHighlightsAndClicksLoadOrQuit()
	{
		Game.Load("Title");
		Game.Frames(2);
		Color hover = Color.Lerp(Color.black, Color.red, 0.8f), plain = Color.Lerp(Color.black, Color.yellow, 0.8f);
		Assert.Equal(plain, Game.TextColour("Start"));
		Input.mousePosition = new Vector3(512, 768 - 350, 0);
		Game.Frames(1);
		Assert.Equal(hover, Game.TextColour("Start"));
		Assert.Equal(plain, Game.TextColour("Quit"));
		Game.Press(KeyCode.Mouse0);
		Assert.Equal("Remember_Stage1", Engine.loadedLevel);
		Assert.NotNull(GameObject.Find("Player"));

		Game.Load("Title");
		Input.mousePosition = new Vector3(512, 768 - 450, 0);
		Game.Frames(2);
		Assert.Equal(hover, Game.TextColour("Quit"));
		Game.Press(KeyCode.Mouse0);
		Assert.True(Engine.quit);
		Engine.quit = false;
	}
}

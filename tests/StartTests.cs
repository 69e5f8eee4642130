/*
 * Tests drive a game session through Play's text commands and check the visible texts, the active
 * scene and the saved career data.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void BootScreenShowsLoadingThenTouchPromptAndATouchLoadsTheMenu()
	{
		using (Play play = new Play())
		{
			Assert.Contains("LoadingText: CARGANDO", play.Run("screen"));
			// Still loading after 2.5 seconds; with the next wait this puts the touch prompt
			// between 2.5 and 3.5 seconds.
			Assert.Contains("LoadingText: CARGANDO", play.Run("wait 2.5", "screen"));
			Assert.Contains("LoadingText: TOCA LA PANTALLA PARA EMPEZAR", play.Run("wait 1", "screen"));
			play.Run("touch 500 900", "wait 0.5");
			Assert.Equal("MainMenu", Engine.ActiveSceneName);
		}
	}

	[Fact]
	public void CareerDataIsSavedOnQuitAndReadBackAtTheNextStart()
	{
		using (Play play = new Play())
		{
			play.Run("set GameManager.GamePersistentData.Coins 77", "set GameManager.GamePersistentData.Nombre Lucas", "quit");
			string saved = play.Run("show GameManager.GamePersistentData");
			// A fresh start in the same Play must read back exactly what quit saved.
			play.Start();
			string loaded = play.Run("show GameManager.GamePersistentData");
			Assert.Contains("\"coins\":77", loaded);
			Assert.Contains("\"name\":\"Lucas\"", loaded);
			Assert.Equal(saved, loaded);
		}
	}

	[Fact]
	public void AQuotedTextFieldKeepsItsCommasEvenOneRightAfterTheOpeningQuote()
	{
		// The empty quoted last field must still yield an empty string.
		Assert.Equal(new[] { "Key", ", y", "" }, new CsvRow("Key,\", y\",\"\""));
	}

	[Theory]
	[InlineData("es_ES.UTF-8", "CARGANDO", "ESCRIBE TU NOMBRE")]
	[InlineData("de_DE.UTF-8", "LADEN", "GIB DEINEN NAMEN EIN")]
	[InlineData("fr_FR.UTF-8", "LOADING", "ENTER YOUR NAME")]
	public void TheSystemLanguagePicksTheTextsAndOthersFallBackToEnglish(string lang, string loading, string namePrompt)
	{
		using (Play play = new Play(lang))
		{
			Assert.Contains("LoadingText: " + loading, play.Run("screen"));
			play.ToMenu();
			Assert.Contains("PanelNombre/Mensaje: " + namePrompt, play.Run("screen"));
		}
	}
}

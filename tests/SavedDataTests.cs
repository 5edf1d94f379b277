// The rule the saved progress rests on: on first run the starters make the saved files from the shipped
// defaults and read back level 1 open, the rest shut, scores 0, sound on and nothing bought.
// (Saved sound "0" turning effects off is in J02_MainMenuTests.)
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SavedDataTests : Prueba {
	[Fact]
	public void FirstRunDefaults() {
		// No Documents folder yet, so this is a true first run.
		Assert.False(Directory.Exists(Guardado("")));
		XMLStarterSeleccionNivel seleccion = new GameObject("Seleccion").AddComponent<XMLStarterSeleccionNivel>();
		XMLStarterMenuPrincipal menu = new GameObject("Menu").AddComponent<XMLStarterMenuPrincipal>();
		// 28 levels, with only the first open.
		Assert.Equal(new[] { true }.Concat(Enumerable.Repeat(false, 27)), seleccion.niveles);
		Assert.Equal(Enumerable.Repeat("0", 28), seleccion.scores);
		Assert.Equal("1", menu.settings[0]);
		// The sound setting also lands in globalData slot 2 as 1.
		Assert.Equal(1, InputManager.globalData[2]);
		Assert.False(menu.compras[0]);
		foreach (string f in new[] { "niveles.xml", "scores.xml", "settings.xml", "compras.xml" })
			Assert.True(File.Exists(Guardado(f)));
		// Making the files from the defaults logs no error.
		Assert.Empty(Host.errores);
	}
}

/*
 * Checks the full-version page of the level selection. Without a purchase the selection has two
 * pages. Its last page shows the full-version image and a buy button, and a tap on that button
 * makes one purchaseProduct(1) call and returns to the play button. With a purchase saved,
 * reopening gives four pages.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J04_FullVersionTests : PruebaMenu {
	/// <summary>
	/// Adds plain and selected page markers, so the sum is the page count whichever page is
	/// selected.
	/// </summary>
	static int Paginas() { return Vistos("pagina.png").Length + Vistos("pagina_seleccionada.png").Length; }

	[Fact]
	public void J4_FullVersion() {
		Abrir();
		Jugar();
		Assert.Equal(2, Paginas());
		Pasar(-200);
		Assert.Equal(1, seleccion.paginaActual);
		Assert.Single(Vistos("full_version_image.png"));
		// Page 1 is the last page: a second swipe leaves it there.
		Pasar(-200);
		Assert.Equal(1, seleccion.paginaActual);
		// Calls before the tap are skipped, so Single fails unless the tap made exactly one call.
		int llamadas = IABAndroid.calls.Count;
		Tocar(Vistos("boton_full_version.png")[0]);
		Assert.Equal("purchaseProduct(1)", IABAndroid.calls.Skip(llamadas).Single());
		Escenas.Esperar(0.3f);
		Assert.Single(Vistos("en_boton_jugar.png"));
		Assert.Empty(Vistos("full_version_image.png"));
		// The purchase call alone leaves the bought flag false.
		Assert.False(principal.xmlStarter.compras[0]);
		Jugar();
		Assert.Equal(0, seleccion.paginaActual);
		Assert.Equal(2, Paginas());
		Assert.Equal(7, Vistos("nivel_pradera.png").Length);
		Assert.Empty(Host.errores);

		// Bought (the test's own call): four worlds.
		Guardar("compras", "fullVersion", "1");
		Abrir();
		Jugar();
		Assert.Equal(4, Paginas());
		Pasar(-200);
		Assert.Equal(7, Vistos("nivel_desierto.png").Length);
		Assert.Equal(7, Vistos("candado.png").Length);
	}
}

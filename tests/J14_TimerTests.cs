using System.Linq;
using UnityEngine;
using Xunit;

public class J14_TimerTests : PruebaNivel {
	[Fact]
	public void J14_Timer() {
		Escenas.Cargar(2);
		Tiempo t = GameObject.Find("Timer").GetComponent<Tiempo>();
		// Each digit image is named num followed by its digit; Substring(3) keeps only the digit.
		System.Func<string> reloj = () => string.Join("", new[] { t.minuto1, t.minuto2, t.segundo1, t.segundo2 }.Select(g => g.texture.name.Substring(3)));
		do Escenas.UnFrame(); while (t.parar); // the camera's opening pan starts it
		Assert.Equal("0001", reloj()); // it shows the second under way
		Escenas.Esperar(74.5f);
		// 74.5 s in, the 75th second is under way, which shows as 01:15.
		Assert.Equal("0115", reloj());
		Tocar("BotonPausa"); // paused: the timer stands
		Escenas.Esperar(10);
		Assert.Equal("0115", reloj());
		Tocar("Continuar"); // the pause menu's continue
		Escenas.Esperar(4); // going on, from the second under way: 5 more
		Assert.Equal("0120", reloj());
		Assert.Empty(Host.errores);
	}
}

// Scene 1: the main menu and the level selection.
using UnityEngine;

public static partial class Escenas {
	static void Menu() {
		Camara();
	}
}

/*
 * A toolbar button driven by touches from the InputManager on the CrearPiezas_Iphone object,
 * keeping its selection in the shared valoresBotonesGUI array at index numBoton. Update hit-tests
 * each new touch and calls CuandoPulsemosEnBoton. That method, by numBoton, toggles play (0),
 * selects button 2, or selects a piece button (3 to 6) while stock remains. If another script
 * clears the slot, the button's texture reverts.
 */
using System;
using UnityEngine;

[System.Serializable()]
public class GUI_seleccionpieza : MonoBehaviour
{
	public Texture cursorImage = null;

	private bool cursorImagen = false;

	public GameObject bola = null;

	public Texture texturaOver = null;

	private Texture texturaNormal = null;

	public Texture texturaIconoEraser = null;

	public int numBoton = 0;

	public bool pulsada = false;

	public bool encimaBarra = false;

	public CrearPiezas_Iphone scriptCrearPiezas = null;

	public InputManager input = null;

	private ConfigEscenario configEscenario = null;

	public float dobleClickDelay = 0.4F;

	public float primerClickTiempo = 0;


	public virtual void Start()
	{
		// Cached so Update can restore it whenever this button's slot in valoresBotonesGUI is
		// false.
		texturaNormal = guiTexture.texture;
		input = ((InputManager)scriptCrearPiezas.gameObject.GetComponent(typeof(InputManager)));
		configEscenario = scriptCrearPiezas.scriptConfigEscenario;
		// Buttons 3, 4 and 6 grow 10 pixels in both width and height, and button 5 grows 20 tall
		// and 10 wide; Rect is a struct, so each edit is assigned back.
		if (numBoton == 3)
		{
			Rect pixelInsetAuxH = guiTexture.pixelInset;
			pixelInsetAuxH.height += 10;
			guiTexture.pixelInset = pixelInsetAuxH;
			Rect pixelInsetAuxW = guiTexture.pixelInset;
			pixelInsetAuxW.width += 10;
			guiTexture.pixelInset = pixelInsetAuxW;
		}
		if (numBoton == 4)
		{
			Rect pixelInsetAuxH = guiTexture.pixelInset;
			pixelInsetAuxH.height += 10;
			guiTexture.pixelInset = pixelInsetAuxH;
			Rect pixelInsetAuxW = guiTexture.pixelInset;
			pixelInsetAuxW.width += 10;
			guiTexture.pixelInset = pixelInsetAuxW;
		}
		if (numBoton == 5)
		{
			Rect pixelInsetAuxH = guiTexture.pixelInset;
			pixelInsetAuxH.height += 20;
			guiTexture.pixelInset = pixelInsetAuxH;
			Rect pixelInsetAuxW = guiTexture.pixelInset;
			pixelInsetAuxW.width += 10;
			guiTexture.pixelInset = pixelInsetAuxW;
		}
		if (numBoton == 6)
		{
			Rect pixelInsetAuxH = guiTexture.pixelInset;
			pixelInsetAuxH.height += 10;
			guiTexture.pixelInset = pixelInsetAuxH;
			Rect pixelInsetAuxW = guiTexture.pixelInset;
			pixelInsetAuxW.width += 10;
			guiTexture.pixelInset = pixelInsetAuxW;
		}
	}

	public virtual void Update()
	{
		if (input.pulsado && input.inputPhase == InputPhase.Began && guiTexture.HitTest(input.posicionInicialTouch))
		{
			input.numeroTouchTocoGUI = input.numeroTouch;
			CuandoPulsemosEnBoton();
			if (pulsada && texturaOver != null)
			{
				guiTexture.texture = texturaOver;
			}
			scriptCrearPiezas.DebugEstadosClave("Pulsado " + numBoton);
		}
		// Runs every frame, even without a touch: once the slot is cleared, the texture reverts,
		// and button 2 also drops its pressed flag.
		if (!scriptCrearPiezas.valoresBotonesGUI[numBoton])
		{
			guiTexture.texture = texturaNormal;
			if (numBoton == 2)
			{
				pulsada = false;
			}
		}
	}

	public virtual void CuandoPulsemosEnBoton()
	{
		// Every press first clears slot 2, and in this method only a press on button 2 itself sets
		// it again.
		scriptCrearPiezas.valoresBotonesGUI[2] = false;
		if (numBoton == 2 && !scriptCrearPiezas.SeleccionadoCualquierBotonBarra(0))
		{
			scriptCrearPiezas.ResetearEstadoBotones();
			pulsada = true;
			scriptCrearPiezas.valoresBotonesGUI[numBoton] = true;
		}
		else
		{
			// Presses on buttons other than 2 are ignored while a piece is being created (unless
			// botonesOmitenCreandoPieza is set) or while the position menu is modifying.
			if (scriptCrearPiezas.creandoPieza && !scriptCrearPiezas.botonesOmitenCreandoPieza || scriptCrearPiezas.menuPosicionarScript != null && scriptCrearPiezas.menuPosicionarScript.modificacion)
			{
				return;
			}
			if (numBoton == 0)
			{
				scriptCrearPiezas.ResetearEstadoBotones();
				// Button 0 toggles: a second press clears its slot, calls Vivir on the ball and
				// disables its constant force, while a first press counts a play and calls
				// DobleClick on the camera.
				if (pulsada)
				{
					scriptCrearPiezas.valoresBotonesGUI[numBoton] = false;
					pulsada = false;
					((PersonajePrincipal)bola.GetComponent(typeof(PersonajePrincipal))).Vivir();
					bola.constantForce.enabled = false;
				}
				else
				{
					configEscenario.numVecesPlay = configEscenario.numVecesPlay + 1;
					((CamaraControl)scriptCrearPiezas.cambiarCancion.gameObject.GetComponent(typeof(CamaraControl))).DobleClick();
					pulsada = true;
					scriptCrearPiezas.valoresBotonesGUI[numBoton] = true;
				}
			}
			else
			{
				if (scriptCrearPiezas.SeleccionadoCualquierBotonBarra(0))
				{
					return;
				}
				// A piece button is refused once its placed count equals the scenario limit, for
				// example button 3 when numPiezasHorizontalesActuales reaches
				// numPiezasHorizontales.
				if (numBoton == 6 && configEscenario.numPiezasMuelleActuales == configEscenario.numPiezasMuelle || numBoton == 5 && configEscenario.numPiezasMaderaHorizontalesActuales == configEscenario.numPiezasMaderaHorizontales || numBoton == 4 && configEscenario.numPiezasVerticalesActuales == configEscenario.numPiezasVerticales || numBoton == 3 && configEscenario.numPiezasHorizontalesActuales == configEscenario.numPiezasHorizontales)
				{
					return;
				}
				scriptCrearPiezas.ResetearEstadoBotones();
				pulsada = true;
				scriptCrearPiezas.valoresBotonesGUI[numBoton] = true;
			}
		}
	}

	public virtual void desactivarBoton()
	{
		scriptCrearPiezas.valoresBotonesGUI[numBoton] = false;
	}

	public virtual ConfigEscenario ConfigEscenario()
	{
		return configEscenario;
	}
}

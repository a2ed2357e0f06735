using UnityEngine;
using System.Linq;

/// <summary>
/// Drives the in-race HUD: countdown, mm:ss timer, two-digit score, speedometer and the pause menu
/// with restart, exit, music and car sound toggles.
/// </summary>
public class Guimanager : MonoBehaviour {

	public float Timeplaying;
	public int seconds;
	public int minutes;
	public scoremanager score;
	public float speed;
	public Rigidbody coche;
	public Texture menubutton;
	public Texture menuover;
	public bool showmenu;
	public Texture menucompleto;
	public Texture menucontinue;
	public Texture menuexit;
	public Texture menuexitb;
	public Texture menureset;
	public Texture menuoptions;
	public Texture menucontinueh;
	public Texture menureseth;
	public Texture menuoptionsh;
	public Texture menuaudio;
	public Texture menuaudioh;
	public Texture menusound;
	public Texture menusoundB;
	public Rect rectcontinue;
	public bool overcontinue;
	public bool overrestart;
	public bool overoptions;
	public GameObject playerpos;
	public Transform restartpos;
	public Vector3 pos;
	public Vector3 pos2;
	public GameObject soundmanager;
	public bool audio = true;
	public int startdelay = 4;
	public Texture speedometer;
	public GameObject needle;
	public Texture tools;
	public needlegui needlee;
	public bool firsstart = true;
	public float fuel = 1;
	public Quaternion rota;
	public bool audiobtn;
	public bool soundbtn;
	public bool mousedown;
	public int minutes1;
	public int minutes2;
	public int seconds1;
	public int seconds2;
	public Texture[] numeros;
	public int score1;
	public int score2;
	private Rect menucompletorect;
	private Rect menucontinuerect;
	private Rect menurestartrect;
	private Rect menuaudiorect;
	private Rect menusoundrect;
	private Rect menuoptionsrect;
	private Rect menuexitrect;
	public mainmenubg exit;
	public rendermenu rendergui;
	private Rect[] timerect;
	public bool render;
	public bool carsoundgui = true;
	public Vector3 velang;
	public string hover;
	public GameObject soundcoins;
	public Texture vida;

	void Start () {
				
	
		// We find objects that are detroyed on loading.
		playerpos = GameObject.Find("jeepfinal");
		coche = GameObject.Find("jeepfinal").rigidbody;
		restartpos = GameObject.Find("spawnpoint").transform;

		// We fill empty values of the gui position and data on our variables

		timerect = new Rect[9];
		//pausemenu
		rectcontinue = new Rect(Screen.width/2-menucompleto.width/2, Screen.height/2-menucompleto.height/2, menucompleto.width, menucompleto.height);
		//dividimos a la mitad los valores de la pausa dependiedno de la resolucion de la pantalla
		menucompletorect= new Rect(Screen.width/4,Screen.height/4,Screen.width/2,Screen.height/1.5f);
		//dividimos los valores del titulo del pausa dependiedno de la resolucion de la pantalla
		menucontinuerect = new Rect(Screen.width/4+Screen.width/18,Screen.height/4+Screen.height/32,Screen.width/2.5f,Screen.height/7);
		//dividimos los valores del resto del pausa dependiedno de la resolucion de la pantalla
		menurestartrect = new Rect(Screen.width/4+Screen.width/18,Screen.height/4+Screen.height/5.4f,Screen.width/2.5f,Screen.height/7);
		//dividimos los valores del resto del pausa dependiedno de la resolucion de la pantalla
		menuaudiorect = new Rect(Screen.width/4+Screen.width/18,Screen.height/4+Screen.height/2.95f,Screen.width/2.5f,Screen.height/7);
		//dividimos los valores del titulo del audio dependiedno de la resolucion de la pantalla
		menusoundrect = new Rect(Screen.width/4+Screen.width/18,Screen.height/4+Screen.height/5.4f,Screen.width/2.5f,Screen.height/7);
		//dividimos los valores del titulo del options dependiedno de la resolucion de la pantalla
		menuoptionsrect = new Rect(Screen.width/4+Screen.width/18,Screen.height/4+Screen.height/2.95f,Screen.width/2.5f,Screen.height/7);
		//dividimos los valores del titulo del exit dependiedno de la resolucion de la pantalla
		menuexitrect = new Rect(Screen.width/4+Screen.width/18,Screen.height/4+Screen.height/2f,Screen.width/2.5f,Screen.height/7);

		// AHORA SOLO HAY QUE DARLE LA POSICION Y TAMAÑO A LOS CARTELES DEL TIEMPO

		//la matriz del tiempo en la mitad de los cartelitos de minutos y con el tamaño estipulado por la resolucion
		timerect[5] = new Rect(0,0,Screen.width/8,Screen.height/16);
		//recalculamos la posicion de cada cartelito y le damos su tamaño
		timerect[0] = new Rect(0+Screen.width/8,0,Screen.width/16,Screen.height/16);
		// Each digit rect starts where the previous one ends; the colon slot at index 2 is half as
		// wide, so the seconds digits shift by width/32 instead of width/16.
		timerect[1] = new Rect(0+Screen.width/8+Screen.width/16,0,Screen.width/16,Screen.height/16);
		timerect[2] = new Rect(0+Screen.width/8+Screen.width/16+Screen.width/16,0,Screen.width/32,Screen.height/16);
		timerect[3] = new Rect(0+Screen.width/8+Screen.width/32+Screen.width/16+Screen.width/16,0,Screen.width/16,Screen.height/16);
		timerect[4] = new Rect(0+Screen.width/8+Screen.width/32+Screen.width/16+Screen.width/16+Screen.width/16,0,Screen.width/16,Screen.height/16);

		// Hacemos lo mismo con los valores de la puntuacion.

		timerect[6] = new Rect(0+Screen.width/12+Screen.width/32,0+Screen.height/12,Screen.width/16,Screen.height/16);
		// Score digits sit one row below the timer (height/12), with index 8 holding the score
		// label texture at the left.
		timerect[7] = new Rect(0+Screen.width/12+Screen.width/128+Screen.width/12,0+Screen.height/12,Screen.width/16,Screen.height/16);
		timerect[8] = new Rect(0,0+Screen.height/12,Screen.width/12,Screen.height/16);

		// We got the score manager for more stuff.
		score = GameObject.Find("$GlobalScoreManager").GetComponent<scoremanager>();

		// Needle on

		needlee.si =true;

		//PLayer restart position

		restartpos.position = playerpos.transform.position;

		// Restart player
		restart ();


	}


	/// <summary>
	/// Called every GUI pass while the death screen is up, so it only zeroes motion and rotation
	/// and leaves position and score untouched.
	/// </summary>
	public void died(){

		// reset player rigidbody
		playerpos.rigidbody.velocity = Vector3.zero;
		playerpos.rigidbody.angularVelocity = Vector3.zero;
		playerpos.transform.rotation = restartpos.rotation;


	}

	/// <summary>
	/// Also used by the death screen and the pause menu, so it must fully reset the timer, life and
	/// time scale from either state.
	/// </summary>
	public void restart(){

		// delay time restart
		startdelay = 4;
		// Clears the death flag first so the car sound check in Update can run again after the
		// countdown.
		rendergui.dead = false;
		// transform position to default
		playerpos.transform.position = restartpos.position;
		playerpos.transform.rotation = restartpos.rotation;
		// use function delay, dropping a countdown still pending
		CancelInvoke("delayrestart");
		delayrestart ();
		// reset values
		Timeplaying = Timeplaying-Time.time;
		
		minutes = 0;
		seconds = 0;
		showmenu= false;
		Time.timeScale = 1;
		score.life = 1;
		// The subtraction above is overwritten here, so the timer always restarts at zero.
		Timeplaying = 0;

	}

	/// <summary>
	/// Counts startdelay down from 4 to -1, re-invoking itself: 1.25 s per step while above zero,
	/// then 1 s on the "go" step. Does nothing unless render is true.
	/// </summary>
	public void delayrestart(){

		// start timer after fad
		if(render){
		//begin number 5 after that every sec change the integer
		if(startdelay > 0){
			// Invoke runs on scaled time, so the countdown halts while Time.timeScale is 0.
			Invoke("delayrestart",1.25f);
			startdelay--;
		}
		else if(startdelay ==0){
			Invoke("delayrestart",1f);
			startdelay--;
		}
		
	}

}

	/// <summary>
	/// Objects found in Start can be destroyed by a scene load, so they are searched for again
	/// whenever the reference is null.
	/// </summary>
	void Update () {

		// Find again the objects that were lost.

		if(playerpos == null){
			playerpos = GameObject.Find("jeepfinal");
		}

		if(restartpos == null){
			restartpos = GameObject.Find("spawnpoint").transform;
		}
		
		if(coche == null){
			coche = GameObject.Find("jeepfinal").rigidbody;
		}
	
		// RENDERGUI IS THE REAL BOOL FOR FADS ON AND OFF


		if (render && firsstart == true) {
			// first time the gui renders we restart everything
			startdelay = 4;
			// The first frame the HUD becomes visible restarts the race so the countdown begins in
			// view.
			restart (); 
			firsstart = false;
		}
		// While the countdown runs the timer is held at zero every frame.
		if (startdelay > 0) {
		// stop timer
		Timeplaying = 0;
		rendergui.start = false;
		}
		else {
			rendergui.start = true;
		}

		if (rendergui.start == true && rendergui.dead == false) {

			carsoundgui = rendergui.generalsound;
			rendergui.carsound = carsoundgui;

		}


		// pause menu state
		if(showmenu == true){

			rendergui.rendermenupause = true;
		}
		else if(showmenu ==false)
			rendergui.rendermenupause = false;
		if(rendergui.restart == true){
		restart();
			rendergui.restart = false;
		}
		// Any frame without the pause menu forces normal speed, so only the menu can keep the game
		// paused.
		if(showmenu == false){
			Time.timeScale = 1;
		}


		//we use the values of the bool from rendergui
		render = rendergui.rendergui;
				// During a level load render is forced on so the HUD is shown.
				if(Application.isLoadingLevel == true){
				render = true;
				
				}

		//Timeplaying = timer of game
		Timeplaying += Time.deltaTime;
		if(Input.GetMouseButtonDown(0)){
			mousedown = true;
		}

		// click on menu pause and audios

		if(Input.GetMouseButtonUp(0)){
			mousedown = false;
		}

		// Essential timer stuff.
		minutes = (int)Timeplaying / 60;
		// Example: Timeplaying 125.7 gives 2 minutes and 5 seconds, drawn as digits 0,2 and 0,5.
		seconds = (int)Timeplaying % 60;


		// Only two minute digits exist; from 100 minutes on minutes1 exceeds 9 and picks a
		// non-digit texture.
		minutes1 = minutes/10;
		minutes2 = minutes%10;
		seconds1 = seconds /10;
		seconds2 = seconds % 10;
		if(coche == null){
			coche = GameObject.Find("jeepfinal").rigidbody;
		}else{
			// speedometer
		speed = -coche.velocity.magnitude;
			// if negative number sometime the needle go sideways.
			if(speed > 0){
			speed = 0;
		}
		// Speed is negated so the needle turns one way; the range is held at 0 to -90.
		if(speed < -90){
			speed = -90;
		}
		}
		// same object
		if(playerpos == null){
			print("sssss");
			playerpos = GameObject.Find("jeepfinal");
		}
		if(restartpos == null){
			restartpos = GameObject.Find("spawnpoint").transform;
		}
		else{
			// get all the vectors and cuaternions
			pos = playerpos.transform.position;
			pos2 = restartpos.position;
			rota = restartpos.rotation;
		}
	


	}


	/// <summary>
	/// Drawing relies on numeros holding digits 0-9 at indices 0-9 and the fixed symbols used at
	/// 10-13.
	/// </summary>
	void OnGUI () {

		// we see if we are rendering and print al the values wich we decided on gui.

		if(render){
			// startdelay starts at 4, so numeros[4] down to numeros[1] are shown as the countdown.
			if(startdelay > 0){

				//we instantiate the focus texture matching the number
					GUI.DrawTexture(new Rect(Screen.width/2 -Screen.width/32,Screen.height/2-Screen.height/32,Screen.width/16,Screen.height/16),(numeros[startdelay]));
			}
			// when the countdown reaches zero we print this number
			if(startdelay == 0){
				//the go sign
				GUI.DrawTexture(new Rect(Screen.width/2 -Screen.width/32,Screen.height/2-Screen.height/32,Screen.width/16,Screen.height/16),(numeros[13]));
					}

			//instanciamos el estilo de la gui a modo label porque GUI.skin.lebel traerá los valores que hayamos puesto en la gui
			GUIStyle stylenull = GUI.skin.label;
			hover = GUI.tooltip;

			// dirty way to separate numbers on the textures.
			score1 = (int)score.Score / 10;
			// Only two score digits are shown; a score of 100 or more makes score1 exceed 9.
			score2 = (int)score.Score % 10;
			GUI.DrawTexture(timerect[0],(numeros[minutes1]));
			GUI.DrawTexture(timerect[1],(numeros[minutes2]));
			GUI.DrawTexture(timerect[2],(numeros[10]));
			GUI.DrawTexture(timerect[3],(numeros[seconds1]));
			GUI.DrawTexture(timerect[4],(numeros[seconds2]));
			GUI.DrawTexture(timerect[5],(numeros[11]));
			GUI.DrawTexture(timerect[6],(numeros[score1]));
			GUI.DrawTexture(timerect[7],(numeros[score2]));
			GUI.DrawTexture(timerect[8],(numeros[12]));
			// menu buttons

			//Pausemenu

			if(hover != "Menu"){
								// Two buttons share the "Menu" tooltip; which one is drawn depends
								// on last pass's tooltip, giving the hover texture.
								if(GUI.Button(new Rect(Screen.width - menubutton.width, 0, 177,63),new GUIContent(menubutton, "Menu"),stylenull)){
									showmenu = true;
									// Pausing sets timeScale 0, which freezes physics and the
									// Invoke countdown.
									Time.timeScale = 0;
								}
				}
			hover = GUI.tooltip;
					// We draw the hovered texture if the cursor is on the button.
					if(hover == "Menu"){
					
					if(GUI.Button(new Rect(Screen.width - menubutton.width, 0,177,63),new GUIContent(menuover, "Menu"),stylenull)){
					showmenu = true;
					Time.timeScale = 0;
					}
					}

			//cuando showmenu pasa a true muestra el resto de botones
				if (showmenu == true){
					// GUI.skin.label is the shared skin style, so clearing its fixed size affects
					// every label using it.
					stylenull.fixedHeight = 0.0f;
					stylenull.fixedWidth = 0.0f;
				// mostramos la pausa insertando tambien la posicion de rectpause
				// mostramos Exit con su posicion
				GUI.DrawTexture(menucompletorect,menucompleto);
				GUI.DrawTexture(menucontinuerect,menucontinue);



				GUI.DrawTexture(menuexitrect,menuexitb);
				if(menuexitrect.Contains(Event.current.mousePosition)){
					GUI.DrawTexture(menuexitrect,menuexit);
				}


				GUI.DrawTexture(menurestartrect,menureset);
				// while the options are closed we show options and restart
				if(audiobtn == false){
					// Opening the options zeroes these rects, so their size is restored here each
					// pass while options are closed.
					menuoptionsrect.width = Screen.width/2.5f;
					menuoptionsrect.height = Screen.height/7;
					menurestartrect.width = Screen.width/2.5f;
					menurestartrect.height = Screen.height/7;
					GUI.DrawTexture(menuoptionsrect,menuoptions);
					if(menuoptionsrect.Contains(Event.current.mousePosition)){
						GUI.DrawTexture(menuoptionsrect,menuoptionsh);
					}

					//open the options

					if(mousedown == true){
						if(menuoptionsrect.Contains(Event.current.mousePosition)){
							soundbtn=true;
							audiobtn = true;
						mousedown=false;
						}
					}

					if(menuoptionsrect.Contains(Event.current.mousePosition)){
						overoptions = true;
					}
					else{
						overoptions = false;
					}
				}
				else{
					// hide.
						menuoptionsrect.width =0;
				menuoptionsrect.height = 0;
						menurestartrect.width =0;
				menurestartrect.height = 0;
				}

				// print if we are hovering the continue

				if(menucontinuerect.Contains(Event.current.mousePosition)){
						GUI.DrawTexture(menucontinuerect,menucontinueh);
				}
				//le preguntamos de nuevo si restart esta en false para poder ver la animacion

				
				if(menurestartrect.Contains(Event.current.mousePosition)){
						GUI.DrawTexture(menurestartrect,menureseth);
				}




				// Cuando se despliegue el menu
					//pasamos a mostrar Audio con su rectaudio
					
					
					if(audiobtn == true){
						GUI.DrawTexture(menuaudiorect,menuaudio);
						if(menuaudiorect.Contains(Event.current.mousePosition)){
						GUI.DrawTexture(menuaudiorect,menuaudioh);
					}
					}
				if(soundbtn == true){
						GUI.DrawTexture(menusoundrect,menusoundB);
						if(menusoundrect.Contains(Event.current.mousePosition)){
						GUI.DrawTexture(menusoundrect,menusound);
					}
					}

					//cuando hacemos click(ponemos el raton en el rectpanel donde esta Continue y pulsamos el click izquierdo) en continue pasamos showmenu a false y ya no nos aparece la pausa, retomando el juego
					if(Input.GetMouseButton(0) && menucontinuerect.Contains(Event.current.mousePosition)){
					showmenu = false;
					Time.timeScale = 1;
 				}
				// Reset Player
					if(mousedown == true){
					// We restart the values and position of the player when you press the Reset menu button.
					if(menurestartrect.Contains(Event.current.mousePosition)){
							
							restart();
					}	
						}
				if(mousedown == true){
					if(menuexitrect.Contains(Event.current.mousePosition)){
						// Quit.
						showmenu = false;

						render = false;
						exit.render  = true;
							
					}

					// Quit end.
					// Sound.
						if(soundbtn == true && menusoundrect.Contains(Event.current.mousePosition)){
						// toggle the sound music manager.
						print("si");
							mousedown = false;
						float restartx = menurestartrect.x;
						// The restart rect is moved aside during the toggle so this same click
						// cannot also trigger restart.
						menurestartrect.x = 0;

						if(audio == true){
							soundmanager.SetActive(false);
							audio = false;
							// The pause menu stays open, so the game stays paused.
							Time.timeScale = 0;


						}
						else if(audio ==false){
							soundmanager.SetActive(true);
							audio= true;

							Time.timeScale = 0;

						}
						audiobtn = false;
						soundbtn = false;
						
							mousedown = false;
						menurestartrect.x = restartx;
						// This is because the game things that you clicked on the map restart.
					}
					// Sound end.
					// Audio.
						if(menuaudiorect.Contains(Event.current.mousePosition)){

						// Car and coin sounds are toggled together; the car sound is only turned
						// back on while not dead.
						if(rendergui.carsound == true){
							soundcoins.SetActive(false);
							carsoundgui = false;
							rendergui.carsound = false;
							rendergui.generalsound = false;
							Time.timeScale = 0;


						}
						else if(rendergui.carsound == false){
							soundcoins.SetActive(true);
							if(rendergui.dead == false){
							
							rendergui.carsound = true;}
							carsoundgui = true;
							rendergui.generalsound = true;
							Time.timeScale = 0;
						}
					audiobtn = false;
						soundbtn = false;
						mousedown = false;
						}
					// Audio end.


				}

		
				//creamos para cada boton del submenu una variable que vale true y false para preguntar donde esta posicionado el raton
				
				if(menucontinuerect.Contains(Event.current.mousePosition)){
					overcontinue = true;
				}
				else{
					overcontinue = false;
				}
				if(menurestartrect.Contains(Event.current.mousePosition)){
					overrestart = true;
				}
				else{
					overrestart = false;
				}

		}
			hover = GUI.tooltip;

				// We show the speedometer.
				if(showmenu == false){
			GUI.DrawTexture(new Rect(Screen.width -Screen.width/2 -Screen.width/8,Screen.height-Screen.height/4,Screen.width/4,Screen.height/4),speedometer);}
		}

	}

}

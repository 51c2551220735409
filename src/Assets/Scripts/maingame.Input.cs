/*
 * Runs each frame's update loop: it loads a new category if needed, advances fades, game state,
 * music, input, network and host work, and draws the current state last. Input turns the left
 * mouse button into drag, click and release events, with y flipped so 0 is the top of the screen.
 * Each event is passed to the one check handler that matches gamestate, which tests it against
 * rectangles placed relative to board positions and then switches state. The text helpers scale
 * the font, measure or draw, restore defaultfontsize, and leave measurements in the shared size
 * field. Music is a per-frame fade state machine fed by playmusic, and high scores are saved to
 * and loaded from highscores.dat with BinaryFormatter.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;


public partial class maingame : MonoBehaviour 
{
/// <summary>
/// Unity calls Start once before the first Update, so init always runs before resetgame.
/// </summary>
void Start ()
{
	init();
	resetgame();
}

void Update () 
{
	//Apply category if not already applied
	if (selecteddatabase != currentdatabase) loadnewcategory();
	handlefade();
	handlegamestate();
	handlemusic();
	handleinput();
	managenetwork();
	managehost();
	handlehostanimation();
	handlecancelbutton();
	handlehelperlight();
	
	//can't be first in list, chnages gamestate
	drawgamestate();
}

void handleinput()
{
	// On Android the back button arrives as KeyCode.Escape, so holding it quits the app from any
	// state.
	if ((Application.platform == RuntimePlatform.Android) && Input.GetKey (KeyCode.Escape)) { 
		{
			Application.Quit();
		}   
	}	
	
	// Each frame starts with coordinates far off screen. An event left pending because
	// mousehasdragged caused an early return is later dispatched at these coordinates and hits no
	// rectangle.
	mousex = 50000;
	mousey = 50000;
	handlejoystick();
	if(inputtype == inputtypemouse)
	{
			// A frame counts as a drag only while the button is held after its first frame.
			// GetMouseButtonDown excludes the press frame, so a single frame never yields both
			// drag and click. Unity puts y = 0 at the bottom, so y is flipped: with wysize 1080
			// and mousePosition.y 1000, mousey becomes 80.
			if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0) && !mouselocked)
			{
				mouseevent = true;
				mouseeventtype = mouseeventtypedrag;
				mousex = (int)Input.mousePosition.x;
				mousey = wysize - (int)Input.mousePosition.y;		
				// This runs while lastmousex and lastmousey still hold the previous drag position,
				// and they are updated only afterwards.
				checkhandledragwindow();
			
				lastmousex = mousex;
				lastmousey = mousey;
			}
			
			// On the press frame a click event is recorded. The check handlers in this file act
			// only on release or fire1up types, so a click reaches them but changes nothing.
			if (Input.GetMouseButtonDown(0) && !mouselocked)
			{
				mouseevent = true;
				mouseeventtype = mouseeventtypeclick;
				mousex = (int)Input.mousePosition.x;
				mousey = wysize - (int)Input.mousePosition.y;		
				lastmousex = mousex;
				lastmousey = mousey;
			}
			
			// On release, a locked mouse or a finished drag only clears its flag and sends no
			// event. Only a plain press-and-release produces a release event.
			if (Input.GetMouseButtonUp(0)) 
			{
				if (mouselocked) 
				{
					mouselocked = false;
				}
				else if (mousehasdragged) 
				{
					mousehasdragged = false;
				}
				else
				{
					mouseevent = true;
					mouseeventtype = mouseeventtyperelease;
					mousex = (int)Input.mousePosition.x;
					mousey = wysize - (int)Input.mousePosition.y;	
				}
			}
	}
	
	
	//elements on top of others must be first in list to be checked if region is overlapping
	if (mousehasdragged) return;
	if (!mouseevent) return;
	
	int tmx = (int)mousex;
	int tmy = (int)mousey;
	// The flag is cleared before dispatch, so each event reaches a handler at most once.
	mouseevent = false;
	// Exactly one handler runs, chosen by gamestate. A state with no branch here drops the event.
	if (gamestate == gamestateintro)  // intro
	{
		checkintrolinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestatesplash) //splash
	{
		checksplashlinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestateopening)  //opening
	{
		checkopeninglinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestatemainmenu) // mainmenu
	{
		checkmainmenulinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestatehighscores) // highscores
	{
		checkhighscoreslinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestatestore) // store
	{
		checkstorelinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestatecodeentry) // code entry
	{
		checkcodeentrylinks(tmx,tmy);
		return;
	}	
	if (gamestate == gamestatestore2) // purchase
	{
		checkstore2links(tmx,tmy);
		return;
	}
	if (gamestate == gamestatehelp) // help
	{
		checkhelplinks(tmx,tmy);
		return;
	}
	
	if (gamestate == gamestateselectdb)// select db
	{
		checkselectdblinks(tmx,tmy);
		return;
	}
	
	if (gamestate == gamestateoptions)// options
	{
		checkoptionslinks(tmx,tmy);
		return;
	}
	
	if (gamestate == gamestatetransitioncatout) // transition to or from cat
	{
		checktransitioncatOUTlinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestatetransitioncatin) // transition to or from cat
	{
		checktransitioncatINlinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestatefinalscore) // Final score
	{
		checkfinalscorelinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestatetransitionqin) // transition to or from q
	{
		checktransitionqINlinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestatetransitionresultin) // transition to or from result
	{
		checktransitionresultINlinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestateselectcategory) // select category
	{
		checkselectcategorylinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestatetransitionstart) 	// transition at start of game
	{
		checktransitionstartlinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestatetransitionmmbutton) // transition to game,mainmenu button
	{
		checktransitionmmbuttonlinks(tmx,tmy);
		return;
	}
	
	if (gamestate == gamestatequestion) // question
	{
		checkquestionlinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestateresult) // result
	{
		checkresultlinks(tmx,tmy);
		return;
	}
	if (gamestate == gamestatehelpers) // helpers
	{
		checkhelperslinks(tmx,tmy);
		return;
	}
}



/// <summary>
/// Converts a point measured from the screen centre into GUI coordinates in convx and convy. With
/// wxsize 1920, wysize 1080, x 100 and y -50: convx = 960 + 100 = 1060, and convy = 540 - 50 = 490,
/// flipped to 1080 - 490 = 590.
/// </summary>
void convertdisplaytoscreenxy(float x, float y,float scale)
{
	convx = wxsize/2 + x;
	convy = wysize/2 + y;
	convy = wysize -  convy;
	
}

/// <summary>
/// Reverses the conversion above and divides by scale, giving (x - wxsize/2)/scale and ((wysize -
/// y) - wysize/2)/scale. At scale 1, the point (1060, 590) on a 1920×1080 screen maps back to (100,
/// -50).
/// </summary>
void convertscreentodisplayxy(float x, float y,float scale)
{
	convx = 0-wxsize/2 / scale + x / scale ;
	convy = 0-wysize/2  / scale + (wysize-y) / scale;
}


/// <summary>
/// Sizes the text with the Box style but draws it with the Label style, at fsize*scale (fsize 20 at
/// scale 1.5 gives 30). When centred, x is the middle of the text. Like every GUI call, this only
/// draws during OnGUI. Afterwards fontSize is set to defaultfontsize, not to the value it held
/// before.
/// </summary>
void drawtext(string str, float x , float y, float fsize, bool center, Color clr)
{	
	GUI.skin = gameshowskin;
	GUI.skin.label.wordWrap = false;
	GUI.skin.box.wordWrap = false; 
	
	GUI.skin.label.fontSize  =   (int)(fsize*scale);
	GUI.skin.box.fontSize  =   (int)(fsize*scale);
	GUI.contentColor = clr;
	content.text = str;
	size = GUI.skin.GetStyle("Box").CalcSize(content);
	if (center)  GUI.Label(new Rect(x-size.x/2,y,size.x,size.y), content.text);
	else         GUI.Label(new Rect(x,y,size.x,size.y), content.text);	
	
	GUI.skin.label.fontSize  =   defaultfontsize;
	GUI.skin.box.fontSize  =   defaultfontsize;
	GUI.skin.label.wordWrap = false;
	GUI.skin.box.wordWrap = false; 
	GUI.contentColor = Color.white;
}

/// <summary>
/// Returns nothing: callers must read the unwrapped Label size from the shared size field before
/// another helper overwrites it.
/// </summary>
void gettextsize(string str, float fsize)
{	
	GUI.skin = gameshowskin;
	GUI.skin.label.wordWrap = false;
	GUI.skin.box.wordWrap = false; 
	GUI.skin.label.fontSize  =   (int)(fsize*scale);
	GUI.skin.box.fontSize  =   (int)(fsize*scale);
	content.text = str;
	
	size = GUI.skin.GetStyle("Label").CalcSize(content);
	
	GUI.skin.label.fontSize  =   defaultfontsize;
	GUI.skin.box.fontSize  =   defaultfontsize;
	GUI.skin.label.wordWrap = false;
	GUI.skin.box.wordWrap = false; 
}

/// <summary>
/// Also overwrites the shared size field as it computes the height.
/// </summary>
float gettextheight(string str, float fsize)
{	
	GUI.skin = gameshowskin;
	GUI.skin.label.wordWrap = false;
	GUI.skin.box.wordWrap = false; 
	GUI.skin.label.fontSize  =   (int)(fsize*scale);
	GUI.skin.box.fontSize  =   (int)(fsize*scale);
	content.text = str;
	
	size = GUI.skin.GetStyle("Label").CalcSize(content); //careful to take .y or .x
	
	GUI.skin.label.fontSize  =   defaultfontsize;
	GUI.skin.box.fontSize  =   defaultfontsize;
	GUI.skin.label.wordWrap = false;
	GUI.skin.box.wordWrap = false; 
	
	return size.y;
}

/// <summary>
/// Leaves GUI.skin as it is and always uses defaultfontsize*scale. x is the right edge: text 200
/// wide at x 800 is drawn from 600.
/// </summary>
void drawtextrightj(string str, float x , float y, float exsize, Color clr)
{	
	GUI.skin.label.wordWrap = false;
	GUI.skin.box.wordWrap = false; 
	GUI.skin.label.fontSize  =   (int)(defaultfontsize*scale);
	GUI.skin.box.fontSize  =   (int)(defaultfontsize*scale);
	GUI.contentColor = clr;
	content.text = str;
	size = GUI.skin.GetStyle("Label").CalcSize(content);
	GUI.Label(new Rect(x-size.x,y,size.x,size.y), content.text);

	GUI.skin.label.fontSize  =   defaultfontsize;
	GUI.skin.box.fontSize  =   defaultfontsize;
	GUI.skin.label.wordWrap = false;
	GUI.skin.box.wordWrap = false; 
	GUI.contentColor = Color.white;
}

/// <summary>
/// The width is fixed at xsize and the height comes from CalcHeight with wrapping on. Wrapping is
/// switched off again afterwards so later single-line helpers stay unwrapped.
/// </summary>
void drawtextblock(string str, float x , float y, float fontsize, float xsize, bool center, Color clr)
{
	//for vertical advancing display of lines, use other functions
	GUI.skin = gameshowskin;
	GUI.skin.label.wordWrap = true;
	GUI.skin.box.wordWrap = true;
	
	GUI.skin.label.fontSize  =   (int)(fontsize*scale);
	GUI.skin.box.fontSize  =   (int)(fontsize*scale);
	GUI.contentColor = clr;
	
	content.text = str;
	size.x = xsize;
	size.y = GUI.skin.GetStyle("Label").CalcHeight(content,size.x);
	if (center)  GUI.Label(new Rect(x-size.x/2,y,size.x,size.y), content.text);
	else         GUI.Label(new Rect(x,y,size.x,size.y), content.text);
	
	GUI.skin.label.fontSize  =   defaultfontsize;
	GUI.skin.box.fontSize  =   defaultfontsize;
	GUI.skin.label.wordWrap = false;
	GUI.skin.box.wordWrap = false;
	GUI.contentColor = Color.white;
}

/// <summary>
/// Leaves the wrapped block's size in size: x is xsize and y is the height that CalcHeight reports
/// for that width.
/// </summary>
void gettextblocksize(string str, float fontsize, float xsize)
{
	//for vertical advancing display of lines, use other functions
	GUI.skin = gameshowskin;
	GUI.skin.label.wordWrap = true;
	GUI.skin.box.wordWrap = true;
	
	GUI.skin.label.fontSize  =   (int)(fontsize*scale);
	GUI.skin.box.fontSize  =   (int)(fontsize*scale);
	
	content.text = str;
	size.x = xsize;
	size.y = GUI.skin.GetStyle("Label").CalcHeight(content,size.x);

	GUI.skin.label.fontSize  =   defaultfontsize;
	GUI.skin.box.fontSize  =   defaultfontsize;
	GUI.skin.label.wordWrap = false;
	GUI.skin.box.wordWrap = false;
}


void handlejoystick()
{
}

/// <summary>
/// A tap during a fade only sets fadealpha to 0 and returns, so a further tap is needed to start
/// the intro theme and move on to the opening.
/// </summary>
void checksplashlinks(int mx, int my)
{
	if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) 			
	{
		if (fadeactive != 0)
		{
			fadealpha = 0.0f;
			return;
		}
		playmusic(soundidintrotheme,0.9f,false);
		gamestate = gamestateopening;
		initopening();
		return;
	}
}

/// <summary>
/// A tap during a fade only sets fadealpha to 0. Otherwise the doors are cleared, the host is set
/// up, and the main menu board is re-initialised before initmainmenu runs.
/// </summary>
void checkopeninglinks(int mx, int my)
{
	if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) 			
	{
		
		if (fadeactive != 0)
		{
			fadealpha = 0.0f;
			return;
		}
		cleardoors();
		
		inithost();
		gamestate = gamestatemainmenu;
		boardmainmenu.init(0-(int)(textureboard1.width*scale)-scafwd,64*scale,textureboard1.width/2f *scale,0,0,64 *scale);
		initmainmenu();
		return;
	}
}

/// <summary>
/// Unlike the splash and opening handlers, a tap during a fade here sets fadealpha to 1. Without a
/// fade, the tap starts the fade-out.
/// </summary>
void checkintrolinks(int mx, int my)
{
	
	if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) 			
	{
		if (fadeactive != 0)
		{
			fadealpha = 1.0f;
			return;
		}
		initfadeout();
	}
}



/// <summary>
/// Taps are ignored until the menu board reports ready. While an alert shows, only its cancel
/// rectangle reacts and every other tap is swallowed. Menu entries are rectangles centred on the
/// board position plus the entry offset: with board x 100, entry x 200 and width 160, mx must fall
/// strictly between 220 and 380. The first match wins.
/// </summary>
void checkmainmenulinks(int mx, int my)
{
	if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) 			
	{	
		mouseeventtype = 0;
		if (!boardmainmenu.ready) return;
		
		if (alertflag)
		{
			if ((mx > cancelxloc) && (mx < cancelxloc + cancelxsize) && (my > cancelyloc) && (my < cancelyloc + cancelysize))
			{
				alertflag = false;
			}
			return;
		}
		
		for (int x=0;x<menuentries[0];x++)
		{
			if ((mx > boardmainmenu.xloc+xloc[0,x]-xsize[0,x]/2) && (mx < boardmainmenu.xloc+xloc[0,x]+xsize[0,x]/2) && (my > boardmainmenu.yloc+yloc[0,x]-ysize[0,x]/2) && (my < boardmainmenu.yloc+yloc[0,x]+ysize[0,x]/2))
			{
				playsound(soundidbutton);
				inittransitionmmbutton(x);
				break;
			}
		}
	}
}



/// <summary>
/// The cancel rectangle is offset by the play-area board's position, and going back re-initialises
/// both boards for the main menu.
/// </summary>
void checkhighscoreslinks(int mx, int my)
{
	if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) 			
	{	
		mouseeventtype = 0;
		if ((mx > boardplayarea.xloc + cancelxloc) && (mx < boardplayarea.xloc + cancelxloc + cancelxsize) && (my > boardplayarea.yloc + cancelyloc) && (my < boardplayarea.yloc + cancelyloc + cancelysize))
		{
			gamestate = gamestatemainmenu;
			initmainmenu();
			boardmainmenu.init(0-(int)(textureboard1.width*scale)-scafwd,64*scale,textureboard1.width/2f *scale,0,0,64 *scale);
			boardplayarea.init(paxpos*scale,0,0,paxpos*scale,0-(textureboard3.height/2f*scale),0-((textureboard3.height)*scale+scafht));
			return;
		}
	}

}




/// <summary>
/// The cancel and code-entry tests don't return, so one tap is also tested against every region
/// after them.
/// </summary>
void checkstorelinks(int mx, int my)
{
	if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) 			
	{	
		mouseeventtype = 0;
		if ((mx > boardplayarea.xloc + cancelxloc) && (mx < boardplayarea.xloc + cancelxloc + cancelxsize) && (my > boardplayarea.yloc + cancelyloc) && (my < boardplayarea.yloc + cancelyloc + cancelysize))
		{
			playsound(soundidbutton);
			gamestate = gamestatemainmenu;
			initmainmenu();
			boardmainmenu.init(0-(int)(textureboard1.width*scale)-scafwd,64*scale,textureboard1.width/2f *scale,0,0,64 *scale);
			boardplayarea.init(paxpos*scale,0,0,paxpos*scale,0-(textureboard3.height/2f*scale),0-((textureboard3.height)*scale+scafht));
		}
		
		if ((mx > boardplayarea.xloc + codeentryxloc) && (mx < boardplayarea.xloc + codeentryxloc + codeentryxsize) && (my > boardplayarea.yloc + codeentryyloc) && (my < boardplayarea.yloc + codeentryyloc + codeentryysize))
		{
			playsound(soundidbutton);
			gamestate = gamestatecodeentry;
		}
		
		if ((mx >=wndoblist.xMin) && (mx <= wndoblist.xMax) && (my >= wndoblist.yMin) && (my <= wndoblist.yMax))
		{
			// Row index = (offset into the list + scroll) / scaled row height. With yMin 200, my
			// 380, scroll 100 and a row of (64+16)*1 = 80, that gives 280/80 = 3.5, checked
			// against the list length and then truncated to row 3.
			float storeindex = my-(int)wndoblist.yMin;
			storeindex += (int)UIscroll.y;
			storeindex /= (texturebuttonanswer[0].height +16) * scale;
			if (storeindex < storedatabasename.Length)
			{
				storeindex = (int)storeindex;
				// A database counts as owned only when all of its id bits are set in OwnedDB. With
				// value 4 and OwnedDB 5, 5 & 4 == 4, so the buzzer plays.
				if ((hs.OwnedDB & storedatabaseidvalue[(int)storeindex]) != storedatabaseidvalue[(int)storeindex])
				{
					//Don't own it yet, so allow purchase
					playsound(soundidbutton);
					databasepurchaseindex = (int)storeindex;
					gamestate = gamestatestore2; //purchase screen
					return;
				}//end if not owned already
				else
				{
					//already own it, don't allow purchase
					playsound(soundidbuzzer);
					return;
				}
				
			}// end store index not out of bounds
			// Taps inside the list but below its last row are consumed silently.
			return;
		}
	}//end if mouse click
}


void  checkcodeentrylinks(int mx, int my)
{
	if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) 			
	{
		mouseeventtype = 0;
		// Cancel returns to the store without checking the code.
		if ((mx > boardplayarea.xloc + codecancelxloc) && (mx < boardplayarea.xloc + codecancelxloc + codecancelxsize) && (my > boardplayarea.yloc + codecancelyloc) && (my < boardplayarea.yloc + codecancelyloc + codecancelysize))
		{
			playsound(soundidbutton);
			gamestate = gamestatestore;
		}
		
		// gamestate is set to the main menu before checkcodeOK runs, and the menu boards are
		// re-initialised after it.
		if ((mx > boardplayarea.xloc + codeentryxloc) && (mx < boardplayarea.xloc + codeentryxloc + codeentryxsize) && (my > boardplayarea.yloc + codeentryyloc) && (my < boardplayarea.yloc + codeentryyloc + codeentryysize))
		{
			playsound(soundidbutton);
			gamestate = gamestatemainmenu;
			checkcodeOK();
			
			initmainmenu();
			boardmainmenu.init(0-(int)(textureboard1.width*scale)-scafwd,64*scale,textureboard1.width/2f *scale,0,0,64 *scale);
			boardplayarea.init(paxpos*scale,0,0,paxpos*scale,0-(textureboard3.height/2f*scale),0-((textureboard3.height)*scale+scafht));
			
		}
	}
}

void  checkstore2links(int mx, int my)
{
	if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) 			
	{
		mouseeventtype = 0;
		if ((mx > boardplayarea.xloc + storecancelxloc) && (mx < boardplayarea.xloc + storecancelxloc + storecancelxsize) && (my > boardplayarea.yloc + storecancelyloc) && (my < boardplayarea.yloc + storecancelyloc + storecancelysize))
		{
			playsound(soundidbuzzer);
			gamestate = gamestatestore;
		}
		
		// gamestate is set to the store again after buyIAPANDROID, so any state change made during
		// that call is overwritten. The purchased id comes from databasepurchaseindex, which
		// checkstorelinks sets.
		if ((mx > boardplayarea.xloc + storebuynowxloc) && (mx < boardplayarea.xloc + storebuynowxloc + storebuynowxsize) && (my > boardplayarea.yloc + storebuynowyloc) && (my < boardplayarea.yloc + storebuynowyloc + storebuynowysize))
		{
			playsound(soundidbutton);
			gamestate = gamestatestore;
			buyIAPANDROID(storedatabaseid[databasepurchaseindex]);
			
			gamestate = gamestatestore;
		}
	}
	
}


void checkhelplinks(int mx, int my)
{
	if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) 			
	{	
		mouseeventtype = 0;
		if ((mx > boardplayarea.xloc + cancelxloc) && (mx < boardplayarea.xloc + cancelxloc + cancelxsize) && (my > boardplayarea.yloc + cancelyloc) && (my < boardplayarea.yloc + cancelyloc + cancelysize))
		{
			gamestate = gamestatemainmenu;
			initmainmenu();
			boardmainmenu.init(0-(int)(textureboard1.width*scale)-scafwd,64*scale,textureboard1.width/2f *scale,0,0,64 *scale);
			boardplayarea.init(paxpos*scale,0,0,paxpos*scale,0-(textureboard3.height/2f*scale),0-((textureboard3.height)*scale+scafht));
			return;
		}
	}

}




/// <summary>
/// Only entries whose questionsactive flag is 1 react. Entry 10 also needs currentprogress to be
/// 10; otherwise the loop goes on to test later entries.
/// </summary>
void checkselectcategorylinks(int mx, int my)
{
	if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) 			
	{	
		mouseeventtype = 0;
		if (!boardplayarea.ready) return;
		for (int x=0;x<menuentries[1];x++)
		{
			if ((mx > boardplayarea.xloc+xloc[1,x]-xsize[1,x]/2) && (mx < boardplayarea.xloc+xloc[1,x]+xsize[1,x]/2) && (my > boardplayarea.yloc+yloc[1,x]-ysize[1,x]/2) && (my < boardplayarea.yloc+yloc[1,x]+ysize[1,x]/2) && (questionsactive[x] == 1)) //question btns
			{
				playsound(soundidbutton);
				if (x == 10)
				{
					if (currentprogress == 10)
						{
							inittransitioncatOUT(x);
							break;
						}
				}
				else
				{
						inittransitioncatOUT(x);
						break;
				}
			}
		}
	}
}
/// <summary>
/// Both the play area and the helpers board must be ready. The break after an answer match leaves
/// only the answer loop, so the same tap is still tested against the helper buttons.
/// </summary>
void checkquestionlinks(int mx, int my)
{
	if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) 
	{	
		mouseeventtype = 0;
		if (!boardplayarea.ready) return;
		if (!boardhelpers.ready) return;
		
		//check for answers
		for (int x=0;x<menuentries[2];x++)
		{
			if ((mx > boardplayarea.xloc+xloc[2,x]-xsize[2,x]/2) && (mx < boardplayarea.xloc+xloc[2,x]+xsize[2,x]/2) && (my > boardplayarea.yloc+yloc[2,x]-ysize[2,x]/2) && (my < boardplayarea.yloc+yloc[2,x]+ysize[2,x]/2) && (answersactive[x] == 1)) //question btns
			{
				playsound(soundidbutton);
				inittransitionresult(x);
				break;
			}		
		}
		
		//helpers
		for (int x=0;x<3;x++)
		{
			// A helper's y range starts at the board y plus the scaled texture height minus
			// helpersypos: with yloc 0, height 128, scale 1, ypos 40 and ysize 60, my must lie
			// strictly between 88 and 148.
			if (helpersactive[x] == 1) if ((mx > boardplayarea.xloc+helpersxloc[x]) && (mx < boardplayarea.xloc+helpersxloc[x]+helpersxsize[x]) && (my > boardplayarea.yloc+texturehelper[x].height*scale-helpersypos[x]) && (my < boardplayarea.yloc+texturehelper[x].height*scale-helpersypos[x]+helpersysize[x])) //question btns
			{
				playsound(soundidbutton);
				inithelpersboard(x);
				break;
			}		
		}
	}
}

void checkresultlinks(int mx, int my)
{
	if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) 	
	{	
		mouseeventtype = 0;
		// Taps are ignored until transitioncount exceeds 4. After that, a correct answer leads to
		// the next category, or to the final score when currentprogress is 11, and a wrong answer
		// leads straight to the final score.
		if (transitioncount > 4)
		{
			clearresultscreen();
			if (chosenanswerind == correctanswerind) 
			{
				if (currentprogress == 11)
				{
					initfinalscore();
				}
				else inittransitioncatIN();
			}
			else initfinalscore();
			
			
		}
		
	}
}


void initremoveresult()
{
}


// BELOW CODE CONTROLS SOUND


void playsound(int sndid)
{
	// Effects share the single Sound[5] source, created on first use. Each call swaps its clip, so
	// a new effect cuts off the one still playing.
	if (!hs.soundflag)
	{
		return;
	}
	if (Sound[5] == null)
	{
		Sound[5] = new GameObject();
		Sound[5].name = "Sound Effect Object";
		Sound[5].AddComponent<AudioSource>();
	}
	Sound[5].GetComponent<AudioSource>().clip =(AudioClip)Resources.Load("sound/"+soundfiles[sndid], typeof(AudioClip));
	Sound[5].GetComponent<AudioSource>().volume = 1.0f;
	Sound[5].GetComponent<AudioSource>().loop = false;
	Sound[5].GetComponent<AudioSource>().Play();
}

/// <summary>
/// Only records the request, which handlemusic then fades in. A request for the type already in
/// musictype is ignored, even if that track has ended.
/// </summary>
void playmusic(int type, float mvol, bool repeat)
{
	if (musictype != type)
	{
		maxvolume = mvol;
		loopaudio = repeat;
		musictype = type;
		nextmusicid = type;
	}

	
}

/// <summary>
/// Resets the music machine to idle and silent, creating the Sound[0] source if it is missing.
/// </summary>
void initmusic()
{
	if (Sound[0] == null)
	{
		Sound[0] = new GameObject();
		Sound[0].name = "Music Object";
		Sound[0].AddComponent<AudioSource>();
	}

	faderatemusic = 0.1f;
	musicstate = 0;
	nextmusicid = 0;
	musicvolume = 0.0f;
	maxvolume = 1.0f;
	musictype = 0;
	loopaudio = false;
	Sound[0].GetComponent<AudioSource>().volume = musicvolume;
	if (Sound[0].GetComponent<AudioSource>().isPlaying)
	{
		Sound[0].GetComponent<AudioSource>().Stop();	
	}
}


/// <summary>
/// musicstate values: 0 idle, 1 fading out, 2 fading in, 3 at full volume. Volume moves by
/// faderatemusic each frame, not each second, so at 0.1 a full fade takes about ten frames. With
/// music off the track fades out and stops, but nextmusicid is kept for when music is switched back
/// on.
/// </summary>
void handlemusic()
{
	if (!hs.musicflag)
	{
		if (musicstate != 0)
		{
			musicstate = 1;
			musicvolume -= faderatemusic;
			if (musicvolume < 0.0f)
			{
				musicvolume = 0.0f;
				musicstate = 0;
				Sound[0].GetComponent<AudioSource>().Stop();
			}
			Sound[0].GetComponent<AudioSource>().volume = musicvolume;
		}
		return;
	}
	// A pending track first forces full volume into a fade-out. Once the volume falls below 0 the
	// state is 0, and the next frame loads and starts the new clip.
	if (nextmusicid!=0)
	{
		if (musicstate == 3) musicstate = 1;
		
		if (musicstate == 1)
		{
			musicvolume -= faderatemusic;
			if (musicvolume < 0.0f)
			{
				musicvolume = 0.0f;
				musicstate = 0;
				Sound[0].GetComponent<AudioSource>().Stop();
			}
			Sound[0].GetComponent<AudioSource>().volume = musicvolume;
			return;
		}
		if (musicstate == 2)
		{
			musicvolume += faderatemusic;
			if (musicvolume > maxvolume)
			{
				musicvolume = maxvolume;
				musicstate = 3;
			}
			Sound[0].GetComponent<AudioSource>().volume = musicvolume;
			return;
		}
		// The clip starts one step above silence, and clearing nextmusicid marks the request as
		// served.
		if (musicstate == 0)
		{
			Sound[0].GetComponent<AudioSource>().clip =(AudioClip)Resources.Load("sound/"+soundfiles[nextmusicid], typeof(AudioClip));
			Sound[0].GetComponent<AudioSource>().loop = loopaudio;
			musicstate = 2;
			musicvolume = 0.0f;
			musicvolume += faderatemusic;
			Sound[0].GetComponent<AudioSource>().volume = musicvolume;
			Sound[0].GetComponent<AudioSource>().Play();
			lastmusicid = nextmusicid;
			nextmusicid = 0;
			return;
		}
			
	}
	else
	{
		if (musicstate == 2)
		{
			musicvolume += faderatemusic;
			if (musicvolume > maxvolume)
			{
				musicvolume = maxvolume;
				musicstate = 3;
			}
			Sound[0].GetComponent<AudioSource>().volume = musicvolume;
			return;
		}
		// A non-looping clip that has finished drops the machine back to idle.
		if (musicstate == 3)
		{
			if (!Sound[0].GetComponent<AudioSource>().isPlaying)
			{
				musicstate = 0;
			}
			
		}
		// When idle, the main menu asks for its looping theme and the final score at progress 11
		// asks for the winner theme. playmusic drops either request if that type is already in
		// musictype.
		if (musicstate == 0)
		{
			if (nextmusicid == 0)
			{
				if (gamestate == gamestatemainmenu)
				{
					//main menu music here
					playmusic(soundidmenulooping,0.15f,true);
				}
				if (gamestate == gamestatefinalscore && currentprogress == 11)
				{
					playmusic(soundidwinner,0.9f,true);
				}
			}
		}
		
	}	
}

int getmusictype()
{
return 1;

}


// BELOW CODE CONTROLS UI
void drawmainmenu()
{
}

/// <summary>
/// IMGUI paints later calls over earlier ones, so the alert box is drawn last to sit on top of the
/// boards and host.
/// </summary>
void drawmainmenuUI()
{
	gobjBG.SetActive(true);
	boardplayarea.handleOut();
	boardmainmenu.handleIn();
	
	drawboardplayareablank();
	drawboardmainmenu();
	drawhost();
	if (alertflag) drawalertbox();
	return;
}

void drawoptionsUI()
{
	drawboardoptionsmenu();
	drawhost();
	return;
	
}

/// <summary>
/// The last database played is stored in hs before the whole object is serialised, and File.Create
/// replaces any earlier file. Any exception is kept in errormsg and printed instead of being
/// thrown.
/// </summary>
void savehs()
{
	try
	{
		hs.lastdbplayed = currentdatabase;
	BinaryFormatter formatter = new BinaryFormatter();
	FileStream fileStream = File.Create(Application.persistentDataPath + "/highscores.dat" );
	formatter.Serialize(fileStream, hs);
	fileStream.Close();
	}//end try
	catch (Exception e)
	{
		errormsg = string.Empty + e;
		print ("error:"+e);
	}	
}

void loadhs()
{
	// Clearing the entries first means the defaults stay in place when no save file exists or
	// reading it fails. hs and its arrays must already be allocated.
	for (int i=0;i<hs.name.Length;i++) 
{
	hs.name[i] = string.Empty;
	hs.cat[i]= string.Empty;
	hs.score[i] = 0;
}
// The fixed bound needs hs.stats to hold at least 12 entries.
for (int i=0;i<12;i++) 
{
			hs.stats[i] = 0;

}

	
	
	try
	{
	//BELOW CODE READS AND HANDLES HIGHSCORES
	if (File.Exists(Application.persistentDataPath + "/highscores.dat"))
	{
		BinaryFormatter formatter = new BinaryFormatter();
		using FileStream fs = File.Open(Application.persistentDataPath + "/highscores.dat" , FileMode.Open);
		// The deserialised object replaces hs entirely. Setting currentdatabase and
		// selecteddatabase to the same saved value keeps Update from calling loadnewcategory for
		// it.
		hs = (HighScores)formatter.Deserialize(fs);
		fs.Close();
		currentdatabase = hs.lastdbplayed;
		selecteddatabase = hs.lastdbplayed;
		
	}	
		
	}//end try
	catch (Exception e)
	{
		errormsg = string.Empty + e;
		print ("error:"+e);
	}
}
}

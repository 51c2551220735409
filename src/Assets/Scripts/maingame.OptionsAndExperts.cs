/*
 * Runs the main-menu button-press animation and what it dispatches to, the options menu, the menu
 * button and checkbox drawing, and the helper board where the player uses lifelines. Menu layouts
 * are built by the init methods into shared per-menu arrays (xloc, yloc, xsize, ysize, action,
 * text, menuentries) that the draw methods read each frame. Sprite GameObjects are placed through
 * convertscreentodisplayxy, which writes the shared convx/convy fields. Other elements are painted
 * with immediate-mode GUI.DrawTexture. Text measurement works the same way: gettextsize and
 * gettextblocksize leave their result in the shared size field.
 */
using UnityEngine;
using System.IO;

public partial class maingame : MonoBehaviour {

	/// <summary>
	/// Drawn each frame after inittransitionmmbutton has reset both counters. It grows the
	/// highlight on the pressed button step by step, then acts on that button's action code.
	/// </summary>
	private void drawboardmainmenubutton() {
        handleMMlights();
		// Each time the countdown passes zero it is refilled from transitiontimecat2, so the
		// highlight gains one step per transitiontimecat2 seconds regardless of frame rate.
		transitiontime2 -= Time.deltaTime;
		if (transitiontime2 <= 0f) {
			transitiontime2 = transitiontimecat2;
			transitioncount2++;
			// Starting from zero, the seventh expiry pushes the count to 7; it is clamped back to
			// 6 and the dispatch below fires in the same frame. gobjMenuButtonHL therefore needs
			// at least six slots.
			if (transitioncount2 > 6) {
				transitioncount2 = 6;
				transitionstate = 1;
			}
		}
        // convertscreentodisplayxy returns nothing; its result is read from convx/convy, so each
        // position must be used before the next conversion call.
        convertscreentodisplayxy(boardmainmenu.xloc+scafwd,boardmainmenu.yloc,1.0f);
        gobjBoards[0].transform.position = new Vector3(convx,convy,40);
		gobjBoards[0].SetActive(true);
		
		convertscreentodisplayxy(boardmainmenu.xloc,boardmainmenu.yloc+75*scale,1.0f);
		gobjScaffold[2].transform.position = new Vector3(convx,convy,42);
		gobjScaffold[2].SetActive(true);
		convertscreentodisplayxy(boardmainmenu.xloc,boardmainmenu.yloc+textureboard1.height*scale-75*scale-texturescaffold[2].height*scale,1.0f);
		gobjScaffold[3].transform.position = new Vector3(convx,convy,42);
		gobjScaffold[3].SetActive(true);
		
		drawtext(categorydisplaynames[currentdatabase],boardmainmenu.xloc+scafwd+textureboard1.width*scale/2,boardmainmenu.yloc+textureboard1.height*scale-12*scale,basefontsize,true,Color.white);
		for (int i=0;i<menuentries[0];i++) {
			drawmainmenubox(i,boardmainmenu.xloc+xloc[0,i],boardmainmenu.yloc+yloc[0,i],xsize[0,i],text[0,i]);
		}
		// transitioncount2 highlight objects are shown, so their number rises from 0 to 6 as the
		// timer ticks.
		for (int i=0;i<transitioncount2;i++) {
			// Highlight sprites are built only on first use and kept for later presses; later
			// calls just reposition and reactivate them.
			if (gobjMenuButtonHL[i]==null) {
				gobjMenuButtonHL[i] = new GameObject();
				gobjMenuButtonHL[i].name = "MM Button HL "+i;
				gobjMenuButtonHL[i].AddComponent<SpriteRenderer>();
				gobjMenuButtonHL[i].GetComponent<SpriteRenderer>().sprite = new Sprite();
				Rect spritetextrect = new Rect();
				Vector2 spritepivot = new Vector2(0f,1f);
				spritetextrect.x = 0; spritetextrect.y = 0;
				spritetextrect.width = texturebuttonmenuHL[0].width; spritetextrect.height = texturebuttonmenuHL[0].height;
				gobjMenuButtonHL[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuttonmenuHL[0],spritetextrect,spritepivot,1.0f);
				gobjMenuButtonHL[i].transform.localScale = new Vector3(scale,scale,0);
				gobjMenuButtonHL[i].SetActive(false);
			}
			// Every highlight copy goes to the same spot: the top-left of the pressed button,
			// found by subtracting half the button size from its centre.
			convertscreentodisplayxy(boardmainmenu.xloc+xloc[0,mmbuttonindex]-texturebuttonmenu[0].width*scale/2,boardmainmenu.yloc+yloc[0,mmbuttonindex]-texturebuttonmenu[0].height*scale/2,1f);
			gobjMenuButtonHL[i].transform.position = new Vector3(convx,convy,37f);
			gobjMenuButtonHL[i].SetActive(true);
			gobjMenuButtonHL[i].GetComponent<Renderer>().material.color = new Color(0.55f,0.77f,0.24f,1);
		}
		
		// Buttons and highlights are cleared before the dispatch, so the next screen starts
		// without leftover menu sprites.
		if (transitionstate == 1) {
			clearmenubutton();
			clearmenubuttonHL();
			int ind = mmbuttonindex;
			if (action[0,ind]==actionmainmenuplay) {
				initstartgame();
			}
			else if (action[0,ind]==actionmainmenucategories) {
				// With no owned databases an alert is shown instead of the selection screen. The
				// names are fetched before initselectdb runs.
				if (hs.OwnedDB==0) {
					initnocategoriesalert();
				}
				else {
					getdatabasenames();
					initselectdb();
				}
			}
			else if (action[0,ind]==actionmainmenustore) {
				// The store is only queried and opened when IAPactive is set; otherwise the Google
				// Play alert is shown.
				if (IAPactive) {
						querygoogleplaystore();
						inittransitionstore();
						
				}
				else {
					initgoogleplayalert();
				}
			}
			else if (action[0,ind]==actionmainmenuoptions) {
				gamestate = gamestateoptions;
				initoptionsmenu();
			}
			else if (action[0,ind]==actionmainmenuhighscores) { //High Scores
				inittransitionhighscore();
			}
			else if (action[0,ind]==actionmainmenuhelp) { //Help
				inittransitionhelp();
			}
			else if (action[0,ind]==actionmainmenuexit) { //Quit
				Application.Quit();
			}
			else {
				// An action code that matches no branch drops back to the main menu state.
				gamestate = gamestatemainmenu;
			}
		}
	}
	/// <summary>
	/// Records which main-menu entry was pressed and zeroes both timers and counters, so
	/// drawboardmainmenubutton starts its animation from no highlight.
	/// </summary>
	private void inittransitionmmbutton(int ind) {
		mmbuttonindex = ind;
		gamestate = gamestatetransitionmmbutton;
		transitionstate = 0;
		transitiontime = transitiontimecat;
		transitioncount = 0;
		transitiontime2 = transitiontimecat2;
		transitioncount2 = 0;
	}
	
	/// <summary>
	/// Same board and scaffold as the main menu, but the boxes hold the three settings built by
	/// initoptionsmenu. Entries 0, 1 and 2 are hard-wired below to the sound, music and confirm
	/// flags.
	/// </summary>
	private void drawboardoptionsmenu() {
        handleMMlights();
        convertscreentodisplayxy(boardmainmenu.xloc+scafwd,boardmainmenu.yloc,1.0f);
        gobjBoards[0].transform.position = new Vector3(convx,convy,40);
		gobjBoards[0].SetActive(true);

		convertscreentodisplayxy(boardmainmenu.xloc,boardmainmenu.yloc+75*scale,1.0f);
		gobjScaffold[2].transform.position = new Vector3(convx,convy,42);
		gobjScaffold[2].SetActive(true);
		convertscreentodisplayxy(boardmainmenu.xloc,boardmainmenu.yloc+textureboard1.height*scale-75*scale-texturescaffold[2].height*scale,1.0f);
		gobjScaffold[3].transform.position = new Vector3(convx,convy,42);
		gobjScaffold[3].SetActive(true);
		
		drawtext(categorydisplaynames[currentdatabase],boardmainmenu.xloc+scafwd+textureboard1.width*scale/2,boardmainmenu.yloc+textureboard1.height*scale-12*scale,basefontsize,true,Color.white);
		for (int i=0;i<menuentries[0];i++) {
			drawmainmenubox(i,boardmainmenu.xloc+scafwd+xloc[0,i],boardmainmenu.yloc+yloc[0,i],xsize[0,i],text[0,i]);
		}
		// Each checkbox mirrors its stored hs flag every frame, so toggling a flag elsewhere shows
		// up on the next draw with no extra state here.
		if (!hs.soundflag) {
			drawcheckbox(0,boardmainmenu.xloc+scafwd+xloc[0,0],boardmainmenu.yloc+yloc[0,0],false);
		}
		else {
			drawcheckbox(0,boardmainmenu.xloc+scafwd+xloc[0,0],boardmainmenu.yloc+yloc[0,0],true);
		}
		if (!hs.musicflag) {
			drawcheckbox(1,boardmainmenu.xloc+scafwd+xloc[0,1],boardmainmenu.yloc+yloc[0,1],false);
		}
		else {
			drawcheckbox(1,boardmainmenu.xloc+scafwd+xloc[0,1],boardmainmenu.yloc+yloc[0,1],true);
		}
		if (!hs.confirmflag) {
			drawcheckbox(2,boardmainmenu.xloc+scafwd+xloc[0,2],boardmainmenu.yloc+yloc[0,2],false);
		}
		else {
			drawcheckbox(2,boardmainmenu.xloc+scafwd+xloc[0,2],boardmainmenu.yloc+yloc[0,2],true);
		}
		// GUI.DrawTexture only works during Unity's OnGUI pass, so this method has to be called
		// from there. The options title is centred horizontally, 100 scaled pixels below the board
		// top.
		GUI.DrawTexture(new Rect(boardmainmenu.xloc+cancelxloc,boardmainmenu.yloc+cancelyloc,cancelxsize,cancelysize),texturecancel[cancelbuttonstate],ScaleMode.ScaleToFit,true,0);
		GUI.DrawTexture(new Rect(boardmainmenu.xloc+scafwd+textureboard1.width*scale/2-textureoptions[1].width*scale/2,boardmainmenu.yloc+100*scale,textureoptions[1].width*scale,textureoptions[1].height*scale),textureoptions[1],ScaleMode.ScaleToFit,true,0);
	}
	/// <summary>
	/// Replaces menu 0's layout with three rows. Their order sets the indices 0 to 2 that
	/// drawboardoptionsmenu ties to sound, music and confirm.
	/// </summary>
	private void initoptionsmenu() {
		// Rows are spaced one button height plus 16 apart, and the first row is lifted by one and
		// a half rows. With a button height of 84 and scale 1, the rows sit at H/2-150, H/2-50 and
		// H/2+50, where H is the board height.
		float offsety = textureboard1.height*scale/2;
		offsety -= (texturebuttonmenu[0].height+16)*scale*3/2;
		menuentries[0] = 0;
		// Shifting right by half a checkbox width centres the checkbox-plus-button pair. The
		// checkbox is drawn a full checkbox width left of the button's left edge, so the pair's
		// centre comes out at xloc minus half a checkbox width, which is the board centre.
		xloc[0,menuentries[0]] = textureboard1.width*scale/2+texturebuttoncheckbox[0].width*scale/2;
		yloc[0,menuentries[0]] = offsety+(texturebuttonmenu[0].height+16)*scale*menuentries[0];
		xsize[0,menuentries[0]] = texturebuttonmenu[0].width*scale;
		ysize[0,menuentries[0]] = texturebuttonmenu[0].height*scale;
		action[0,menuentries[0]] = actionoptionssound;
		text[0,menuentries[0]] = "SOUND";
		menuentries[0]++;
		xloc[0,menuentries[0]] = textureboard1.width*scale/2+texturebuttoncheckbox[0].width*scale/2;
		yloc[0,menuentries[0]] = offsety+(texturebuttonmenu[0].height+16)*scale*menuentries[0];
		xsize[0,menuentries[0]] = texturebuttonmenu[0].width*scale;
		ysize[0,menuentries[0]] = texturebuttonmenu[0].height*scale;
		action[0,menuentries[0]] = actionoptionsmusic;
		text[0,menuentries[0]] = "MUSIC";
		menuentries[0]++;
		xloc[0,menuentries[0]] = textureboard1.width*scale/2+texturebuttoncheckbox[0].width*scale/2;
		yloc[0,menuentries[0]] = offsety+(texturebuttonmenu[0].height+16)*scale*menuentries[0];
		xsize[0,menuentries[0]] = texturebuttonmenu[0].width*scale;
		ysize[0,menuentries[0]] = texturebuttonmenu[0].height*scale;
		action[0,menuentries[0]] = actionoptionsconfirm;
		text[0,menuentries[0]] = "CONFIRM ANSWERS";
		menuentries[0]++;
		// The cancel button is centred horizontally and its top sits two cancel-button heights
		// above the board bottom.
		cancelxloc = textureboard1.width*scale/2-texturecancel[cancelbuttonstate].width*scale/2+scafwd;
		cancelyloc = textureboard1.height*scale-texturecancel[cancelbuttonstate].height*scale-texturecancel[cancelbuttonstate].height*scale;
		cancelxsize = texturecancel[cancelbuttonstate].width*scale;
		cancelysize = texturecancel[cancelbuttonstate].height*scale;
	}
	
	/// <summary>
	/// Draws one menu button whose centre is (xloc, yloc) in screen units, with its caption on top.
	/// The caption is one line if it fits, otherwise wrapped in the smaller font.
	/// </summary>
	private void drawmainmenubox(int ind, float xloc, float yloc, float xsize, string msg) {
		if (gobjMenuButton[ind]==null) {
			gobjMenuButton[ind] = new GameObject();
			gobjMenuButton[ind].name = "Menu Button "+ind;
			gobjMenuButton[ind].AddComponent<SpriteRenderer>();
			gobjMenuButton[ind].GetComponent<SpriteRenderer>().sprite = new Sprite();
			Rect spritetextrect = new Rect();
			Vector2 spritepivot = new Vector2(0f,1f);
			spritetextrect.x = 0; spritetextrect.y = 0;
			spritetextrect.width = texturebuttonmenu[0].width; spritetextrect.height = texturebuttonmenu[0].height;
			// The sprite is cut using texturebuttonmenu[0]'s size from
			// texturebuttonmenu[menubuttonID], so all button textures must share that size.
			// Because the sprite is made only once, a later menubuttonID change does not affect
			// buttons already built.
			gobjMenuButton[ind].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuttonmenu[menubuttonID],spritetextrect,spritepivot,1.0f);
			gobjMenuButton[ind].transform.localScale = new Vector3(scale,scale,0);
			gobjMenuButton[ind].SetActive(false);
		}
		// The sprite pivot is its top-left corner (0,1), so half the button size is subtracted to
		// centre it on xloc/yloc.
		convertscreentodisplayxy(xloc-texturebuttonmenu[0].width*scale/2,yloc-texturebuttonmenu[0].height*scale/2,1.0f);
		gobjMenuButton[ind].transform.position = new Vector3(convx,convy,38);
		gobjMenuButton[ind].SetActive(true);
		// The caption gets 10 scaled pixels of padding on each side. With xsize 300 at scale 1,
		// single-line text can be up to 280 wide.
		gettextsize(msg,basefontsize);
		if (size.x <= xsize-20*scale) {
		    drawtext(msg,xloc,yloc - size.y / 2+textoff*scale,basefontsize,true,Color.white);	
		}
		else {
		    // gettextblocksize overwrites size, so the vertical offset below uses the wrapped
		    // block's height, keeping a multi-line caption centred.
		    gettextblocksize (msg, smallfontsize*basefontsize, xsize-20*scale);
		    // The x expression reduces to xloc; the block is centred on the button by the centring
		    // flag.
		    drawtextblock(msg,xloc - (xsize-20*scale) / 2 + (xsize-20*scale)/2,yloc - size.y / 2 + textoff*scale,smallfontsize*basefontsize,xsize-20*scale,true,Color.white);    
        }
	}
	/// <summary>
	/// Each checkbox index owns two pre-built objects: [ind,0] unticked and [ind,1] ticked. Both
	/// are hidden first so exactly one is visible after the call; they are not created here and
	/// must already exist.
	/// </summary>
	private void drawcheckbox(int ind, float xloc, float yloc, bool check) {
		gobjCheckbox[ind,0].SetActive(false);
		gobjCheckbox[ind,1].SetActive(false);
		// Places the checkbox immediately to the left of the button, top-aligned with it.
		convertscreentodisplayxy(xloc-texturebuttonmenu[0].width*scale/2-texturebuttoncheckbox[0].width*scale,yloc-texturebuttonmenu[0].height*scale/2,1.0f);
		if (check) {
			gobjCheckbox[ind,1].transform.position = new Vector3(convx,convy,38);
			gobjCheckbox[ind,1].SetActive(true);
		}
		else {
			gobjCheckbox[ind,0].transform.position = new Vector3(convx,convy,38);
			gobjCheckbox[ind,0].SetActive(true);
		}
	}
    /// <summary>
    /// clearhelperheads runs first so only heads shown in this frame stay visible. Then each of the
    /// three helper icons is drawn with its mini head and, for one of them, a pulsing light.
    /// </summary>
    private void drawhelpersicons(float lxloc,float lyloc) {
        clearhelperheads();
        for (int i = 0; i < 3; i++) {
            gobjHelper[i].SetActive(false);
            // An icon is shown only when its helper is active (1) and its state is nonzero.
            // helpersypos is subtracted from the icon's y.
            if (helpersactive[i] == 1 && helpersstate[i] != 0) {
                convertscreentodisplayxy(lxloc + helpersxloc[i],lyloc + helpersyloc[i] - helpersypos[i],1);
                gobjHelper[i].transform.position = new Vector3(convx,convy,103);
                gobjHelper[i].SetActive(true);
				
				// Centres a head shrunk by miniheadscale inside the icon. With an icon 120 wide, a
				// head 200 wide, miniheadscale 2 and scale 1, the offset is (120-100)/2 = 10.
				float xoff = (texturehelper[i].width*scale - texturehelperheads[currenthelpers[i]].width/miniheadscale*scale)/2;
				float yoff = (texturehelper[i].height*scale - texturehelperheads[currenthelpers[i]].height/miniheadscale*scale)/2;
				convertscreentodisplayxy(lxloc+helpersxloc[i]+xoff,lyloc+helpersyloc[i]-helpersypos[i]+yoff,1.0f);
				gobjHelperHead[currenthelpers[i]].transform.localScale = new Vector3(scale/miniheadscale,scale/miniheadscale,0);
				gobjHelperHead[currenthelpers[i]].transform.position = new Vector3(convx,convy,102);
				gobjHelperHead[currenthelpers[i]].SetActive(true);
				
                // Only the icon at helperlightpos gets the light overlay.
                if (helperlightpos==i) {
                    convertscreentodisplayxy(lxloc + helpersxloc[i], lyloc + helpersyloc[i] - helpersypos[i], 1.0f);
                    gobjHelperLight.transform.position = new Vector3(convx,convy,102);
                    // Alpha rises and falls symmetrically over helperlightstate 0..10 in steps of
                    // 0.2 from 0.1 to 0.9. State 5, and any value outside 0..10, gives full
                    // opacity.
                    if (helperlightstate==0 || helperlightstate==10) {
                        gobjHelperLight.GetComponent<Renderer>().material.color = new Color(1,1,1,0.1f);
                    }
                    else if (helperlightstate==1 || helperlightstate==9) {
                        gobjHelperLight.GetComponent<Renderer>().material.color = new Color(1,1,1,0.3f);
                    }
                    else if (helperlightstate==2 || helperlightstate==8) {
                        gobjHelperLight.GetComponent<Renderer>().material.color = new Color(1,1,1,0.5f);
                    }
                    else if (helperlightstate==3 || helperlightstate==7) {
                        gobjHelperLight.GetComponent<Renderer>().material.color = new Color(1,1,1,0.7f);
                    }
                    else if (helperlightstate==4 || helperlightstate==6) {
                        gobjHelperLight.GetComponent<Renderer>().material.color = new Color(1,1,1,0.9f);
                    }
                    else {
                        gobjHelperLight.GetComponent<Renderer>().material.color = new Color(1,1,1,1);
                    }
                    gobjHelperLight.SetActive(true);
                }
            }
        }
    }
	/// <summary>
	/// The helper board shows the chosen helper's head, the question category, the name, the
	/// specialty and the bio. It also shows the reply from the last lifeline and, until one is
	/// used, the lifeline icons and cancel button.
	/// </summary>
	private void drawboardhelpers() {
        convertscreentodisplayxy(boardhelpers.xloc,boardhelpers.yloc,1.0f);
        gobjBoards[1].transform.position = new Vector3(convx,convy,60);
		gobjBoards[1].SetActive(true);
		GUI.DrawTexture(new Rect(boardhelpers.xloc+helperheadxoff*scale-texturehelperHL.width*scale/2,boardhelpers.yloc+helperheadyoff*scale-texturehelperHL.height*scale/2,texturehelperHL.width*scale,texturehelperHL.height*scale),texturehelperHL,ScaleMode.ScaleToFit,true,0);
        // The head is positioned using the current head's size but drawn in a rectangle sized from
        // texturehelperheads[0]; ScaleToFit keeps its aspect inside that box.
        GUI.DrawTexture(new Rect(boardhelpers.xloc + helperheadxoff * scale-texturehelperheads[currenthelpers[currenthelper]].width*scale/2,boardhelpers.yloc + helperheadyoff * scale-texturehelperheads[currenthelpers[currenthelper]].height*scale/2,texturehelperheads[0].width*scale,texturehelperheads[0].height*scale),texturehelperheads[currenthelpers[currenthelper]],ScaleMode.ScaleToFit,true,0);

		
		drawtext("Question Category: "+text[1,currentquestion],boardhelpers.xloc+textureboard2.width*scale/2,boardhelpers.yloc+lifelineqyoff*scale,basefontsize,true,new Color(0.49f,0.3f,0.42f,1));
		
		
        drawtext("Name: "+helpername[currenthelpers[currenthelper]],boardhelpers.xloc+texturehelperheads[0].width*scale+lifelineinfoxoff*scale,boardhelpers.yloc+lifelineinfoyoff*scale+textysize*1,basefontsize,false,Color.black);
        drawtext("Expert In: "+categories[currenthelpers[currenthelper]],boardhelpers.xloc+texturehelperheads[0].width*scale+lifelineinfoxoff*scale,boardhelpers.yloc+lifelineinfoyoff*scale+textysize*2,basefontsize,false,Color.black);
        
		string msgman;
		msgman = helperbio[currenthelpers[currenthelper]];
		float tempmax;
		tempmax = textureboard2.width*scale-texturehelperheads[0].width*scale-lifelineinfoxoff*scale-64*scale;
		drawtextblock(msgman,boardhelpers.xloc+texturehelperheads[0].width*scale+lifelineinfoxoff*scale,boardhelpers.yloc+lifelineinfoyoff*scale+textysize*3.1f,mediumfontsize*basefontsize,tempmax,false,Color.black);
		
		float tempxoff;
		float tempyoff;
		// Feedback is skipped while it is shorter than two characters. inithelpersboard empties
		// it, and usehelper pads one-character answers to pass this check.
		if (lifelinefeedback.Length>1) {
            tempmax = textureboard2.width * scale - texturehelperheads[0].width * scale-90*scale;
            if (lifelineindex != 1) {
                tempxoff = 80*scale;
                tempyoff = 215*scale + texturehelperheads[currenthelpers[currenthelper]].height * scale+textysize*2;
                drawtextblock(lifelinefeedback,boardhelpers.xloc+tempxoff,boardhelpers.yloc+tempyoff,basefontsize,tempmax,false,new Color(0.519f,0.5f,0.542f,1));
            }
            else {
                tempxoff = 80*scale;
                tempyoff = 215*scale + texturehelperheads[currenthelpers[currenthelper]].height * scale+textysize*2;
                msgman = "I think it's";
                gettextblocksize(msgman,basefontsize,tempmax);
                drawtextblock(msgman,boardhelpers.xloc+tempxoff,boardhelpers.yloc+tempyoff,basefontsize,tempmax,false,new Color(0.519f,0.5f,0.542f,1));
                // Each line's top is the previous top plus the height just measured into size.y,
                // so wrapped lines push the next one down.
                tempyoff = tempyoff + size.y;
                gettextblocksize(lifelinefeedback,basefontsize,tempmax);
                drawtextblock(lifelinefeedback,boardhelpers.xloc+tempxoff,boardhelpers.yloc+tempyoff,basefontsize,tempmax,false,new Color(0.382f,0.69f,0.054f,1));
                tempyoff = tempyoff + size.y;
                gettextblocksize(lifelinefeedback2,basefontsize,tempmax);
                drawtextblock(lifelinefeedback2,boardhelpers.xloc+tempxoff,boardhelpers.yloc+tempyoff,basefontsize,tempmax,false,new Color(0.519f,0.5f,0.542f,1));
            }
		}
        // helperflag is cleared by inithelpersboard and set by usehelper, so the lifeline icons
        // disappear once one has been used on this visit.
        if (!helperflag) {
            for (int i = 0;i<totallifelines;i++) {
                tempxoff = boardhelpers.xloc+lifelinesxloc[i]-lifelinesxsize[i]/2;
                tempyoff = boardhelpers.yloc+lifelinesyloc[i]-lifelinesysize[i]/2;
                if (lifelinesactive[i]==1) {
                    GUI.DrawTexture(new Rect(tempxoff,tempyoff,texturelifelineicon[0].width*scale,texturelifelineicon[0].height*scale),texturelifelineicon[i],ScaleMode.ScaleToFit,true,0);
                }
                else {
                    // Used lifelines are drawn at 20% opacity. GUI.color is reset after every icon
                    // because it is global state that would tint later GUI draws.
                    GUI.color = new Color(1,1,1,0.2f);
                    GUI.DrawTexture(new Rect(tempxoff,tempyoff,texturelifelineicon[0].width*scale,texturelifelineicon[0].height*scale),texturelifelineicon[i],ScaleMode.ScaleToFit,true,0);
                }
                GUI.color = new Color(1,1,1,1);
            }
        }
        GUI.DrawTexture(new Rect(boardhelpers.xloc+cancelxloc,boardhelpers.yloc+cancelyloc,cancelxsize,cancelysize),texturecancel[cancelbuttonstate],ScaleMode.ScaleToFit,true,0);
        // The helper icons are drawn over the play area, offset down by scafht, not on this board.
        drawhelpersicons(boardplayarea.xloc,boardplayarea.yloc+scafht);
	}
	
	/// <summary>
	/// Switches to the start transition and re-initialises the main-menu and play-area boards. The
	/// question set is fetched before the categories menu is built.
	/// </summary>
	private void initstartgame() {
	    gamestate = gamestatetransitionstart;
	    boardmainmenu.init(0,64*scale,-textureboard1.width/1.5f*scale,(int)(-textureboard1.width*scale)-64*scale-scafwd,0,64*scale);
        boardplayarea.init(paxpos*scale,-(textureboard3.height*scale+scafht),0,paxpos*scale,textureboard3.height/2f*scale,0);
        getquestionset();
        initcategoriesmenu();
	}
    /// <summary>
    /// Applies lifeline hn for the current helper: 0 removes wrong answers, 1 suggests an answer,
    /// and any other value swaps the question. helperflag and lifelineindex are set for
    /// drawboardhelpers.
    /// </summary>
    private void usehelper(int hn) {
        helperflag = true;
        lifelineindex = hn;
        int i,j,m;
        if (hn==0) {
            // Questions come in pairs per category row. For example, currentquestion 5 maps to row
            // 2, column 1 of gamecategories.
            i = currentquestion/2;
            j = currentquestion%2;
            m = gamecategories[i,j];
            // The specialist bonus applies only when the helper's specialty equals this question's
            // category and the row is not the first.
            if (helperspecialty[currenthelpers[currenthelper]]==m && i!=0) {
                lifelinefeedback = "This is my favorite category, let me remove 2 wrong answers for you.";
            }
            else {
                lifelinefeedback = "I've removed an answer that I'm sure is not correct";
            }
            // In the specialist case one extra wrong answer is removed before the common removal,
            // so two go in total.
            if (helperspecialty[currenthelpers[currenthelper]]==m && i!=0) {
                while (true) {
                    i = Random.Range(0,6);
                    if (i != correctanswerind && answersactive[i]==1) {
                        answersactive[i] = 0;
                        break;
                    }
                }
            }
            // Random.Range with ints excludes the upper bound, picking slots 0..5. The loop only
            // exits on an active slot that is not the correct one, so each removal needs such a
            // slot to remain.
            while (true) {
                i = Random.Range(0,6);
                if (i != correctanswerind && answersactive[i]==1) {
                    answersactive[i] = 0;
                    break;
                }
            }
        }
        else if (hn==1) {
            i = currentquestion/2;
            j = currentquestion%2;
            m = gamecategories[i,j];
            // j is reused here as a roll from 0 to 99.
            j = Random.Range(0,100);
            if (helperspecialty[currenthelpers[currenthelper]] == m) {
                // helperpercent holds normal confidences by row and specialist confidences five
                // slots later, so row 2 becomes index 7 for a specialist.
                i = i + 5;
            }
            if (helperpercent[i]==100) {
                lifelinefeedback2 = "I'm sure my answer is correct!";
            }
            else {
                lifelinefeedback2 = "I'm "+helperpercent[i]+"% sure of my answer.";
            }
            // The correct answer is suggested when the roll is below the percentage. With 70,
            // rolls 0..69 succeed, which is 70 out of 100.
            if (j < helperpercent[i]) {
                highlightanswerind = correctanswerind;
            }
            else {
                // On a miss, any active answer is picked, and that can still be the correct one.
                while (true) {
                    i = Random.Range(0,6);
                    if (answersactive[i]==1) {
                        highlightanswerind = i;
                        break;
                    }
                }
            }
            lifelinefeedback = answerstr[highlightanswerind];
            // A one-character answer such as "7" becomes "  7" so it passes the length check in
            // drawboardhelpers.
            if (answerstr[highlightanswerind].Length<2) {
                lifelinefeedback = "  "+answerstr[highlightanswerind];
            }
        }
        else {
            i = currentquestion/2;
            j = currentquestion%2;
            m = gamecategories[i,j];
            int pi;
            int qi;
            int rc;
            // pi selects which question pool of category m to draw from. A specialist draws from
            // pool i, and every other case from pool i+1.
            if (helperspecialty[currenthelpers[currenthelper]]==m && i!=0) {
                pi = i;
                lifelinefeedback = "This is my best category, let me give you an easier question!";
            }
            else {
                pi = i + 1;
                lifelinefeedback = "I swapped your question for a new one.";
            }
            rc = 0;
            // Random questions are drawn until one is not a repeat. After more than 100 retries,
            // any question that differs from the current one is accepted.
            while (true) {
                qi = Random.Range(0,questioncounts[m,pi]);
                if (!isquestionarepeat(questionids[m,pi,qi])) {
                    break;
                }
                rc = rc + 1;
                if (rc>100 && gamequestions[i,j]!=questionids[m,pi,qi]) {
                    print ("NO SWAP 1");
                    break;
                }
            }
            gamequestions[i,j] = questionids[m,pi,qi];
            // The new question id is written into the last history slot, row 9, column 11, which
            // showlastquestions prints.
            lastquestions[9,11] = questionids[m,pi,qi];
            clearanswerbuttons();
            clearanswerbuttonHL();
            // The same specialist test that picked the pool picks the second argument, -1 or 0,
            // passed to initnextquestion.
            if (helperspecialty[currenthelpers[currenthelper]]==m && i!=0) {
                initnextquestion(currentquestion,-1);
            }
            else {
                initnextquestion(currentquestion,0);
            }
        }
    }
    /// <summary>
    /// Prints the 10 by 12 question history to the Unity console, one comma-separated row per line.
    /// </summary>
    private void showlastquestions() {
        for (int i=0;i<10;i++) {
            print (""+lastquestions[i,0]+","+lastquestions[i,1]+","+lastquestions[i,2]+","+lastquestions[i,3]+","+lastquestions[i,4]+","+lastquestions[i,5]+","+lastquestions[i,6]+","+lastquestions[i,7]+","+lastquestions[i,8]+","+lastquestions[i,9]+","+lastquestions[i,10]+","+lastquestions[i,11]);
        }
    }
    /// <summary>
    /// Opens the helper board for helper curhelp. Clearing helperflag and the feedback text means
    /// the lifeline icons show and no old reply appears.
    /// </summary>
    private void inithelpersboard(int curhelp) {
        closehelpers();
        gamestate = gamestatehelpers;
        helperflag = false;
        // The cancel button sits one cancel width from the right edge and one cancel height from
        // the bottom of the helper board.
        cancelxloc = textureboard2.width*scale-texturecancel[cancelbuttonstate].width*scale-texturecancel[cancelbuttonstate].width*scale;
        cancelyloc = textureboard2.height*scale-texturecancel[cancelbuttonstate].height*scale-texturecancel[cancelbuttonstate].height*scale;
        cancelxsize = texturecancel[cancelbuttonstate].width*scale;
        cancelysize = texturecancel[cancelbuttonstate].height*scale;
        currenthelper = curhelp;
        lifelinefeedback = string.Empty;
        boardhelpers.init(0,-(int)(textureboard2.height*scale),0,0,textureboard2.height/2f*scale,0);
        for (int i=0;i<totallifelines;i++) {
            // Lifeline centres are spaced in fifths of the board width. With a width of 1000 at
            // scale 1, they sit at 200, 400 and 600, and at most four fit inside.
            lifelinesxloc[i] = textureboard2.width*scale/5*(i+1);
            lifelinesxsize[i] = texturelifelineicon[0].width*scale;
            lifelinesyloc[i] = lifelineyoff*scale;
            lifelinesysize[i] = texturelifelineicon[0].height*scale;
        }
    }
}

/*
 * Holds the screen logic of the maingame component: cutting head sprite sheets into frame
 * textures, a rolling history of recent question ids, the intro and splash screens, the
 * door-opening transition into the main menu, screen fades, clicks on the lifeline board, and the
 * question-pack picker. Each screen pairs an init method with a draw method and a click handler,
 * and they talk only through shared fields. The init methods set gamestate, cancel-button
 * rectangles and menu rows, and the draw and click code reads them back. Door positions, fade
 * alpha and highlight counters are advanced by Time.deltaTime, so they move at a steady speed
 * whatever the frame rate. convertscreentodisplayxy and gettextsize return their results in the
 * fields convx/convy and size, so each call must come just before the line that reads them.
 */
using UnityEngine;
using System;

public partial class maingame : MonoBehaviour
{
	/// <summary>
	/// Cuts three horizontal sprite strips into equal-width frames: textureheads1 gives 11 frames
	/// in textureheadstop[0..10], and textureheads2 and textureheads3 give 10 each in
	/// textureheadsbottom[0..9] and [10..19]. Frame width uses integer division, so a 1105-pixel
	/// strip split 11 ways gives 100-pixel frames and its last 5 columns are dropped. Existing
	/// target textures are reused. The source strips are set to null at the end, so this can run
	/// only once while they are still assigned. Unity's GetPixel needs the sources to be readable
	/// textures.
	/// </summary>
	private void chopheadstrips()
	{
		int i;
		int j;
		int k;
		int xcount;
		int ycount;
		int xspace;
		int yspace;

		xcount = 11;
		xspace = textureheads1.width/xcount;
		ycount = textureheads1.height;
		for (i=0;i<xcount;i++)
		{
			if (textureheadstop[i]==null)
			{
				// ARGB32 with no mipmaps, sized to one frame.
				textureheadstop[i] = new Texture2D(xspace,ycount,TextureFormat.ARGB32,false);
			}
			for (j=0;j<xspace;j++)
			{
				for (k=0;k<ycount;k++)
				{
					textureheadstop[i].SetPixel(j,k,textureheads1.GetPixel(i*xspace+j,k));
				}			
			}
			// Apply uploads the SetPixel changes to the GPU; until then the frame still shows its
			// old contents.
			textureheadstop[i].Apply();
		}	
		
		xcount = 10;
		xspace = textureheads2.width/xcount;
		ycount = textureheads2.height;
		for (i=0;i<xcount;i++)
		{
			if (textureheadsbottom[0+i]==null)
			{
				textureheadsbottom[0+i] = new Texture2D(xspace,ycount,TextureFormat.ARGB32,false);
			}		
			for (j=0;j<xspace;j++)
			{
				for (k=0;k<ycount;k++)
				{
					textureheadsbottom[0+i].SetPixel(j,k,textureheads2.GetPixel(i*xspace+j,k));
				}			
			}
			textureheadsbottom[0+i].Apply();
		}	

		xcount = 10;
		xspace = textureheads3.width/xcount;
		ycount = textureheads3.height;
		for (i=0;i<xcount;i++)
		{
			if (textureheadsbottom[10+i]==null)
			{
				textureheadsbottom[10+i] = new Texture2D(xspace,ycount,TextureFormat.ARGB32,false);
			}		
			for (j=0;j<xspace;j++)
			{
				for (k=0;k<ycount;k++)
				{
					textureheadsbottom[10+i].SetPixel(j,k,textureheads3.GetPixel(i*xspace+j,k));
				}			
			}
			textureheadsbottom[10+i].Apply();
		}	
		textureheads1=null;
		textureheads2=null;
		textureheads3=null;
	}
	
	/// <summary>
	/// Treats lastquestions as 10 rows of 12 question ids and shifts every row up by one. Row 0 is
	/// lost and row 9 is emptied with -1, so an id written into the last row counts as recent for
	/// ten more calls.
	/// </summary>
	void clearlastquestions()
	{
		int i;
		int j;
		for (i=0;i<10-1;i++)
		{
			for (j=0;j<12;j++)
			{
				lastquestions[i,j] = lastquestions[i+1,j];
			}
		}
		for (j=0;j<12;j++)
		{
			lastquestions[10-1,j]=-1;
		}
	}
		
	/// <summary>
	/// Checks all 120 slots with no early exit and returns true if any slot holds tque.
	/// </summary>
	bool isquestionarepeat(int tque)
	{
		int i;
		int j;
		bool tb = false;
		
		for (i=0;i<10;i++)
		{
			for (j=0;j<12;j++)
			{
				if (lastquestions[i,j]==tque)
				{
					tb=true;
				}
			}
		}
		
		return tb;
	}
	
	void drawintro()
	{
	}
	
	/// <summary>
	/// Shows the splash object centred on screen, with a start prompt whose wording depends on
	/// UnitySource. While a fade is running, a black overlay at fadealpha is drawn instead of the
	/// prompt.
	/// </summary>
	void drawintroUI()
	{
		string ts;
		
		ts=string.Empty;

		
		// The splash is shown at twice the scale, so half of width*scale*2 is subtracted from the
		// screen centre. For example, screen width 1280, splash width 320 and scale 1 give x = 640
		// - 320 = 320.
		convertscreentodisplayxy(Screen.width/2-(texturesplash.width*scale*2)/2,Screen.height/2-(texturesplash.height*scale*2)/2,1.0f);
		gobjSplash.transform.position = new Vector3(convx, convy, 50);
		gobjSplash.SetActive(true);

		
		
		int tx = wxsize/2;
		// Places the prompt two text lines above the bottom edge.
		int ty = (int)(Screen.height - textysize-textysize);

		if ((UnitySource.Equals("WEB")) || (UnitySource.Equals("FB")) || (UnitySource.Equals("KONG")))
		{
			ts="Click Screen to Start";
		}
		else if (UnitySource.Equals("OUYA"))
		{
			ts="Press Any Button to Start";
		}
		else
		{
			ts="Touch screen to Start";	
		}
		
		if (fadeactive==0)
		{
			drawtext(ts,tx,ty,basefontsize,true,Color.white);
		}
		else
		{ 
			// The alpha of GUI.color sets how dark texturefade appears, so the overlay follows
			// fadealpha as handlefade changes it.
			GUI.color = new Color(0, 0, 0, fadealpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texturefade, ScaleMode.StretchToFill, true , Screen.width / Screen.height);		
			
		}
		
		
		
		
	}
	
	
	
	
	
	void drawsplash()
	{
	}	
	
	void drawsplashUI()
	{
		string ts;
		int tx ;
		int ty;

		
		ts=string.Empty;

		
		// The left doors are looped from 2 down to 0 with z = 20 - i, giving depths 18, 19 and 20.
		// The right doors 3 to 5 get depths 23, 24 and 25.
		for (int i=2; i>=0;i--)
		{
			convertscreentodisplayxy(doorlocs[i],0,1.0f);
			gobjDoors[i].transform.position = new Vector3(convx, convy, 20-i);
			gobjDoors[i].SetActive(true);
		}
		for (int i=3; i<6;i++)
		{
			convertscreentodisplayxy(doorlocs[i],0,1.0f);
			gobjDoors[i].transform.position = new Vector3(convx, convy, 20+i);
			gobjDoors[i].SetActive(true);
		}
		
		
		tx = wxsize/2;
		ty = (int)(Screen.height - (textysize * 4));

		if ((UnitySource.Equals("WEB")) || (UnitySource.Equals("FB")) || (UnitySource.Equals("KONG")))
		{
			ts="Click Screen to Start";
		}
		else if (UnitySource.Equals("OUYA"))
		{
			ts="Press Any Button to Start";
		}
		else
		{
			ts="Touch screen to Start";	
		}			
		
		
		
		if (fadeactive==0)
		{
			drawtext(ts,tx,ty,basefontsize,true,Color.black);
			ty += (int)textysize;	
			drawtext(version,tx,ty,basefontsize,true,Color.black);
			ty += (int)textysize;
			drawtext("Copyright (c) 2015 by Example Studio Ltd.",tx,ty,basefontsize,true,Color.black);
		}
		else
		{ 
			GUI.color = new Color(0, 0, 0, fadealpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texturefade, ScaleMode.StretchToFill, true , Screen.width / Screen.height);		
			
		}
		
		
	}	
	
	void drawopening()
	{
	}
	
	/// <summary>
	/// Slides the doors apart in three stages. The inner pair (2 and 3) moves first. Once door 2
	/// passes its target doorlocsx[2], the middle pair (1 and 4) also moves, and once door 1 passes
	/// its target the outer pair (0 and 5) joins. Left doors move toward smaller x and right doors
	/// toward larger x. When door 0 passes its target, the doors are hidden and the game switches
	/// to the main menu.
	/// </summary>
	void drawopeningUI()
	{
		int i;


		gobjBG.SetActive(true);
		
		// Speed is doorspeed*scale pixels per second. For example, doorspeed 200 at scale 1 and 60
		// fps moves about 3.3 pixels per frame.
		doorlocs[2] -=  doorspeed * scale * Time.deltaTime;
		doorlocs[3] +=  doorspeed * scale * Time.deltaTime;
		
		if (doorlocs[2]<doorlocsx[2])
		{
			doorlocs[1] -=  doorspeed * scale * Time.deltaTime;
			doorlocs[4] +=  doorspeed * scale * Time.deltaTime;
			
			if (doorlocs[1]<doorlocsx[1])
			{
				doorlocs[0] -=  doorspeed * scale * Time.deltaTime;
				doorlocs[5] +=  doorspeed * scale * Time.deltaTime;
			}		
		}
		
		for (i=0; i<3;i++)
		{
			// Here the left doors get depths 20 to 22 and the right doors 17 to 15, which is the
			// reverse of the layering used by drawsplashUI.
			convertscreentodisplayxy(doorlocs[i],0,1.0f);
			gobjDoors[i].transform.position = new Vector3(convx, convy, 20+i);

		}
		for (i=3; i<6;i++)
		{
			convertscreentodisplayxy(doorlocs[i],0,1.0f);
			gobjDoors[i].transform.position = new Vector3(convx, convy, 20-i);
		}
		
		// This test runs after the positions are written, so the frame in which door 0 crosses its
		// target still draws the doors before cleardoors hides them.
		if (doorlocs[0]<doorlocsx[0])
		{
			cleardoors();
			gamestate=gamestatemainmenu;
			boardmainmenu.init(0-(int)(textureboard1.width*scale)-scafwd,64*scale,((float)textureboard1.width/2)*scale,0,0,(64)*(scale));
			initmainmenu();
			inithost();
		}
	}
	
	void cleardoors()
	{
		int i;
		for (i=0;i<6;i++)
		{
			gobjDoors[i].SetActive(false);
		}
	}

	
	/// <summary>
	/// Lowers fadealpha at fadeSpeed per second and ends the fade once alpha is 0.05 or less. With
	/// initfadein's 0.20 per second, going from 1.0 to 0.05 takes about 4.75 seconds.
	/// </summary>
	void FadeToClear ()
	{
		fadealpha -= fadeSpeed * Time.deltaTime;
		if(fadealpha <= 0.05f)
		
		{
			fadeactive = 0;
		}
	}
	
	/// <summary>
	/// Raises fadealpha and, once it reaches 0.95, ends the fade, calls initsplash and hides the
	/// splash object. With initfadeout's 0.75 per second this takes about 1.27 seconds. Alpha is
	/// not clamped and stays wherever it crossed the threshold.
	/// </summary>
	void FadeToBlack ()
	{
		fadealpha += fadeSpeed * Time.deltaTime;
		if (fadealpha >= 0.95f)
		{
			fadeactive=0;
			initsplash();
			gobjSplash.SetActive(false);
		}
	}
	
	/// <summary>
	/// fadeactive codes: 0 means no fade, 1 means fading to clear (this method) and 2 means fading
	/// to black (initfadeout).
	/// </summary>
	void initfadein()
	{
		fadeSpeed=0.20f;
		fadealpha = 1.0f;
		fadeactive=1;
	}
	void initfadeout()
	{
		fadeSpeed=0.75f;
		fadealpha = 0.0f;
		fadeactive=2;
	}	
	/// <summary>
	/// The two ifs are independent, but each fade step that finishes sets fadeactive to 0, so at
	/// most one step runs per call.
	/// </summary>
	void handlefade()
	{
		if (fadeactive==0) return;
			
		if (fadeactive==1)
		{
			FadeToClear();
		}
				
		if (fadeactive==2)
		{
			FadeToBlack();
		}
	}	
	
	void drawhelpers()
	{
	}
	
	/// <summary>
	/// Runs the helper logic and the board movement before drawing, so the board is drawn at this
	/// frame's position.
	/// </summary>
	void drawhelpersUI()
	{
		handlehelpers();
		boardhelpers.handleIn();
		drawboardhelpers();
		drawhost();
	}
	
	/// <summary>
	/// Only a fire1up or release event counts. The event is cleared first so the same click is not
	/// handled twice. Clicks are ignored until the board reports ready.
	/// </summary>
	void checkhelperslinks(int mx,int my)
	{
		int i;
		
		if ((mouseeventtype==mouseeventtypefire1up) || (mouseeventtype==mouseeventtyperelease))
		{
			mouseeventtype=0;
			
			if (!boardhelpers.ready) return;
			
			if (!helperflag) 
			{
				for (i=0;i<totallifelines;i++)
				{
					if (lifelinesactive[i]!=-1)
					{
						// Each lifeline's hit box is centred on its location relative to the
						// board, with strict bounds. For example, board x 100, lifeline x 50 and
						// width 40 accept 130 < mx < 170. Only a lifeline in state 1 can be used,
						// and it is then set to 0.
						bool tb1 = (mx>boardhelpers.xloc+lifelinesxloc[i]-lifelinesxsize[i]/2);
						bool tb2 = (mx<boardhelpers.xloc+lifelinesxloc[i]+lifelinesxsize[i]/2);
						bool tb3 = (my>boardhelpers.yloc+lifelinesyloc[i]-lifelinesysize[i]/2);
						bool tb4 = (my<boardhelpers.yloc+lifelinesyloc[i]+lifelinesysize[i]/2);
						bool tb5 = (lifelinesactive[i]==1);
						
						if (tb1 && tb2 && tb3 && tb4 && tb5)
						{
							usehelper(i); 
							lifelinesactive[i]=0;
							helpersactive[currenthelper]=0;
						}
					}
				}	
			}

			// Unlike the lifeline boxes, the cancel box is anchored at its top-left corner. It is
			// tested even when helperflag is set, and even after a lifeline was used by the same
			// click.
			if ((mx>boardhelpers.xloc+cancelxloc) && (mx<boardhelpers.xloc+cancelxloc+cancelxsize) && (my>boardhelpers.yloc+cancelyloc) && (my<boardhelpers.yloc+cancelyloc+cancelysize) )			
			{
				

				openhelpers();
				initremovehelpersboard();


			}
		}
	}		

	/// <summary>
	/// Puts the game back in the question state and re-initialises the helper board with offsets
	/// based on textureboard2's height.
	/// </summary>
	void initremovehelpersboard()
	{
		gamestate=gamestatequestion;

		boardhelpers.init(0,0,0,0,0-(textureboard2.height/1.5f*scale),0-(textureboard2.height*scale)-scafht);




	}

	/// <summary>
	/// Resets each lifeline's y position and state, and gives it a speed of its texture height
	/// divided by 1.5 (a 96-pixel texture gives 64). Each helper's specialty is simply its own
	/// index.
	/// </summary>
	void inithelpersdata()
	{
		int i;
		
		for (i=0;i<totallifelines;i++)
		{
			helpersypos[i]=0;
			helpersstate[i]=0;
			helpersspd[i]=texturehelper[i].height/1.5f;
		}
		
		for (i=0;i<totalhelpers;i++)
		{
			helperspecialty[i]=i;
		}
		
		
	}
	
	/// <summary>
	/// Slots 0 to 4 take the category display names and slots 5 to 8 take digit strings.
	/// databasecount = 5 limits initselectdb's list to entries 0 to 4.
	/// </summary>
	void getdatabasenames()
	{
		databasenames[0]=categorydisplaynames[0];
		databasenames[1]=categorydisplaynames[1];
		databasenames[2]=categorydisplaynames[2];
		databasenames[3]=categorydisplaynames[3];
		databasenames[4]=categorydisplaynames[4];
		databasenames[5]="5";
		databasenames[6]="6";
		databasenames[7]="7";
		databasenames[8]="8";
		
		
		databasecount=5; 
	}
	
	/// <summary>
	/// Places the cancel button two button widths in from textureboard3's right edge, and two
	/// button heights up from its bottom plus scafht. For example, a board 600 wide and a button 50
	/// wide at scale 1 give x 500. The size comes from the texture for the current
	/// cancelbuttonstate.
	/// </summary>
	void inithighscores()
	{
		gamestate=gamestatehighscores;
		initlightpatternPArnd();
		UIscroll.y=0;
		cancelxloc=textureboard3.width*scale-texturecancel[cancelbuttonstate].width*scale-texturecancel[cancelbuttonstate].width*scale;
		cancelyloc=textureboard3.height*scale+(scafht)-texturecancel[cancelbuttonstate].height*scale-texturecancel[cancelbuttonstate].height*scale;
		cancelxsize=texturecancel[cancelbuttonstate].width*scale;
		cancelysize=texturecancel[cancelbuttonstate].height*scale;
		
	}

	 
	/// <summary>
	/// Uses the same cancel placement as inithighscores but keeps the current scroll offset. It
	/// also sizes the code-entry and code-cancel buttons from texturecode[0].
	/// </summary>
	void initstore()
	{
		gamestate=gamestatestore;
		initlightpatternPArnd();
		cancelxloc=textureboard3.width*scale-texturecancel[cancelbuttonstate].width*scale-texturecancel[cancelbuttonstate].width*scale;
		cancelyloc=textureboard3.height*scale+(scafht)-texturecancel[cancelbuttonstate].height*scale-texturecancel[cancelbuttonstate].height*scale;
		cancelxsize=texturecancel[cancelbuttonstate].width*scale;
		cancelysize=texturecancel[cancelbuttonstate].height*scale;	
		
		codeentryxsize = texturecode[0].width*scale;
		codeentryysize = texturecode[0].height*scale;	
		codecancelxsize = texturecode[0].width*scale;
		codecancelysize = texturecode[0].height*scale;	
	}
	
	void inithelp()
	{
		gamestate=gamestatehelp;
		initlightpatternPArnd();
		UIscroll.y=0;
		cancelxloc=textureboard3.width*scale-texturecancel[cancelbuttonstate].width*scale-texturecancel[cancelbuttonstate].width*scale;
		cancelyloc=textureboard3.height*scale+(scafht)-texturecancel[cancelbuttonstate].height*scale-texturecancel[cancelbuttonstate].height*scale;
		cancelxsize=texturecancel[cancelbuttonstate].width*scale;
		cancelysize=texturecancel[cancelbuttonstate].height*scale;
	}

	/// <summary>
	/// transitionstate 1 turns off the highlight animation. Setting selecteddatabase to
	/// currentdatabase keeps the loading alert hidden until the player picks a different pack.
	/// </summary>
	void initselectdb()
	{
		transitionstate=1;
		gamestate=gamestateselectdb;
		selecteddatabase=currentdatabase;

		boarddbopt.init(0.0f,32.0f,0.0f,0.0f,0.0f,32.0f);
		
		cancelxloc=(textureboard1.width*scale/2)-(texturecancel[cancelbuttonstate].width*scale/2)+scafwd;
		cancelyloc=textureboard1.height*scale-texturecancel[cancelbuttonstate].height*scale-((texturecancel[cancelbuttonstate].height*scale)/4*3);
		cancelxsize=texturecancel[cancelbuttonstate].width*scale;
		cancelysize=texturecancel[cancelbuttonstate].height*scale;
		
		int i;
		// Rows are stacked one pitch of (button height + 16)*scale apart. For example, button
		// height 64, scale 1 and textysize 20 give a first row at 64 + 90 + 80 = 234 and a second
		// at 314.
		float tempy = texturebuttonmenu[0].height*scale+(90*scale)+(textysize*4);
		


		menuentries[0]=0;	

		

		for(i=0;i<databasecount;i++)
			{
				xloc[0,menuentries[0]]=scafwd+((textureboard1.width*scale)/2);
				yloc[0,menuentries[0]]=tempy+(((float)texturebuttonmenu[0].height+16)*scale*menuentries[0]);

				xsize[0,menuentries[0]]=texturebuttonmenu[0].width*scale;
				ysize[0,menuentries[0]]=texturebuttonmenu[0].height*scale;
				action[0,menuentries[0]]=1;
				text[0,menuentries[0]]=databasenames[i];
				menuentries[0]++;

					
			}	
		
		
	}
	
	void drawselectdbUI()
	{
		drawboardselectdb();
		drawhost();
	}
	void drawselectdbloadUI()
	{
		drawboardselectdbload();
		drawhost();
	}
	
	/// <summary>
	/// Draws the pack picker on the main-menu board. While transitionstate is 0, a countdown adds
	/// one highlight layer each time transitiontime2 expires. Once the count would pass 6 it is
	/// held at 6 and transitionstate becomes 1, which stops the highlight.
	/// </summary>
	void drawboardselectdb()
	{
		int i;
		
		handleMMlights();
		transitiontime2 -= Time.deltaTime;
		if (transitiontime2<=0)
		{
			transitiontime2 = transitiontimecat2;
			transitioncount2++;
			if (transitioncount2>6)
			{
				transitioncount2=6;
				transitionstate=1;
			}
		}
		convertscreentodisplayxy(boardmainmenu.xloc+scafwd,boardmainmenu.yloc,1.0f);
		gobjBoards[0].transform.position = new Vector3(convx, convy, 0);
		gobjBoards[0].SetActive(true);
		convertscreentodisplayxy(boardmainmenu.xloc,boardmainmenu.yloc+(75*scale),1.0f);
		gobjScaffold[2].transform.position = new Vector3(convx, convy, 2);
		gobjScaffold[2].SetActive(true);

		convertscreentodisplayxy(boardmainmenu.xloc,boardmainmenu.yloc+textureboard1.height*scale-(75*scale)-texturescaffold[2].height*scale,1.0f);
		gobjScaffold[3].transform.position = new Vector3(convx, convy, 2);
		gobjScaffold[3].SetActive(true);
		
		drawtext("Select Pack",boardmainmenu.xloc+(scafwd+((textureboard1.width*scale)/2)),boardmainmenu.yloc+(75*scale),basefontsize,true,Color.white);
		drawtext("Are You",boardmainmenu.xloc+(scafwd+((textureboard1.width*scale)/2)),boardmainmenu.yloc+(75*scale)+(textysize*2),basefontsize,true,Color.white);
		drawtext("Dumber Than...",boardmainmenu.xloc+(scafwd+((textureboard1.width*scale)/2)),boardmainmenu.yloc+(75*scale)+(textysize*3),basefontsize,true,Color.white);

		drawtext(categorydisplaynames[currentdatabase],boardmainmenu.xloc+(scafwd+((textureboard1.width*scale)/2)),boardmainmenu.yloc+(textureboard1.height*scale)-(12*scale),basefontsize,true,Color.white);

		// The inner rectangle is as tall as menuentries rows and the outer one as tall as
		// totalmenuentries rows, with 32 extra pixels for the scroll bar. Scrolling is possible
		// only when there are more rows than fit.
		wndiblist = new Rect(boarddbopt.xloc+xloc[0,0]-(texturebuttonmenu[0].width*scale/2), boarddbopt.yloc+yloc[0,0]-((texturebuttonmenu[0].height*scale)/2), texturebuttonmenu[menubuttonID].width*scale, ((float)texturebuttonmenu[menubuttonID].height+16)*scale*menuentries[0]);
		wndoblist = new Rect(boarddbopt.xloc+xloc[0,0]-(texturebuttonmenu[0].width*scale/2), boarddbopt.yloc+yloc[0,0]-((texturebuttonmenu[0].height*scale)/2), texturebuttonmenu[menubuttonID].width*scale+32, ((float)texturebuttonmenu[menubuttonID].height+16)*scale*(totalmenuentries));	

		
		UIscroll = GUI.BeginScrollView(wndoblist,UIscroll,wndiblist);


				for (i=0;i<menuentries[0];i++)
				{
						// Pack 0 is always available. Pack i > 0 is dimmed to 20% alpha when bit
						// powertable[i-1] is missing from hs.OwnedDB. The current pack is dimmed
						// too, and the colour is reset after each row.
						if (i>0)
						{
							if ((hs.OwnedDB&powertable[i-1])==0) { GUI.color = new Color(1, 1, 1,0.20f); }
							if (i==currentdatabase) { GUI.color = new Color(1, 1, 1,0.20f); }
						} 
						else
						{
							if (i==currentdatabase) { GUI.color = new Color(1, 1, 1,0.20f); }							
						}
				
		            GUI.DrawTexture(new Rect(boarddbopt.xloc+xloc[0,i]-(texturebuttonmenu[0].width*scale/2), boarddbopt.yloc+yloc[0,i]-((texturebuttonmenu[0].height*scale)/2), texturebuttonmenu[0].width*scale, texturebuttonmenu[0].height*scale), texturebuttonmenu[menubuttonID], ScaleMode.StretchToFill,true,0.0f);	
					
					
	 				gettextsize(text[0,i],basefontsize);    
					// Raising the label by half its measured height, held in size from
					// gettextsize, centres it on the button.
					drawtext(text[0,i],boarddbopt.xloc+xloc[0,i],boarddbopt.yloc+yloc[0,i]-size.y/2,basefontsize,true,Color.white);
					
					GUI.color = new Color(1, 1, 1,1);
				}
				
				if (transitionstate==0)
				{	
		            // Stacks highlight frames 0 to transitioncount2-1 in green over the current
		            // pack's row.
		            for(i=0;i<transitioncount2;i++)
		            { 
		            	GUI.color = new Color(0.55f, 0.77f, 0.24f,1);
						GUI.DrawTexture(new Rect(boarddbopt.xloc+xloc[0,currentdatabase]-(texturebuttonmenu[0].width*scale/2), boarddbopt.yloc+yloc[0,currentdatabase]-((texturebuttonmenu[0].height*scale)/2), texturebuttonmenu[0].width*scale, texturebuttonmenu[0].height*scale), texturebuttonmenuHL[i], ScaleMode.StretchToFill,true,0.0f);     	
		            }	
				}
				GUI.color = new Color(1, 1, 1,1);
				GUI.EndScrollView();				

			GUI.DrawTexture(new Rect(boardmainmenu.xloc+cancelxloc, boardmainmenu.yloc+cancelyloc, cancelxsize, cancelysize), texturecancel[cancelbuttonstate], ScaleMode.ScaleToFit,true,0.0f);			


			if (currentdatabase!=selecteddatabase)
			{
			       	// The alert is drawn at half scale and centred: its width is w/2 and its x is
			       	// (Screen.width - w/2)/2.
			       	GUI.DrawTexture(new Rect((Screen.width-((texturealert.width*scale)/2))/2, (Screen.height-((texturealert.height*scale)/2))/2, (texturealert.width*scale)/2, (texturealert.height*scale)/2), texturealert, ScaleMode.ScaleToFit,true,0.0f);				
	
					float tx = Screen.width/2;
					float ty = (Screen.height/2)-textysize;
				
					drawtext("Loading Question Pack...",tx,ty,basefontsize,true,new Color(0.945f,0.8125f,0.328f,1f));
					
					// From here on, drawboardselectdbload draws this screen. It has no highlight
					// timer, does not dim the current pack and keeps showing the alert without
					// changing gamestate again.
					gamestate=gamestateselectdbload;
			}
		
	}	
	
	void drawboardselectdbload()
	{
		int i;
		
		
		handleMMlights();
		convertscreentodisplayxy(boardmainmenu.xloc+scafwd,boardmainmenu.yloc,1.0f);
		gobjBoards[0].transform.position = new Vector3(convx, convy, 0);
		gobjBoards[0].SetActive(true);
		convertscreentodisplayxy(boardmainmenu.xloc,boardmainmenu.yloc+(75*scale),1.0f);
		gobjScaffold[2].transform.position = new Vector3(convx, convy, 2);
		gobjScaffold[2].SetActive(true);

		convertscreentodisplayxy(boardmainmenu.xloc,boardmainmenu.yloc+textureboard1.height*scale-(75*scale)-texturescaffold[2].height*scale,1.0f);
		gobjScaffold[3].transform.position = new Vector3(convx, convy, 2);
		gobjScaffold[3].SetActive(true);
		
		drawtext("Select Pack",boardmainmenu.xloc+(scafwd+((textureboard1.width*scale)/2)),boardmainmenu.yloc+(75*scale),basefontsize,true,Color.white);
		drawtext("Are You",boardmainmenu.xloc+(scafwd+((textureboard1.width*scale)/2)),boardmainmenu.yloc+(75*scale)+(textysize*2),basefontsize,true,Color.white);
		drawtext("Dumber Than...",boardmainmenu.xloc+(scafwd+((textureboard1.width*scale)/2)),boardmainmenu.yloc+(75*scale)+(textysize*3),basefontsize,true,Color.white);

		drawtext(categorydisplaynames[currentdatabase],boardmainmenu.xloc+(scafwd+((textureboard1.width*scale)/2)),boardmainmenu.yloc+(textureboard1.height*scale)-(12*scale),basefontsize,true,Color.white);

		wndiblist = new Rect(boarddbopt.xloc+xloc[0,0]-(texturebuttonmenu[0].width*scale/2), boarddbopt.yloc+yloc[0,0]-((texturebuttonmenu[0].height*scale)/2), texturebuttonmenu[menubuttonID].width*scale, ((float)texturebuttonmenu[menubuttonID].height+16)*scale*menuentries[0]);
		wndoblist = new Rect(boarddbopt.xloc+xloc[0,0]-(texturebuttonmenu[0].width*scale/2), boarddbopt.yloc+yloc[0,0]-((texturebuttonmenu[0].height*scale)/2), texturebuttonmenu[menubuttonID].width*scale+32, ((float)texturebuttonmenu[menubuttonID].height+16)*scale*(totalmenuentries));	

		
		UIscroll = GUI.BeginScrollView(wndoblist,UIscroll,wndiblist);


				for (i=0;i<menuentries[0];i++)
				{
						if (i>0)
						{
							if ((hs.OwnedDB&powertable[i-1])==0) { GUI.color = new Color(1, 1, 1,0.20f); }
						} 
				
		            GUI.DrawTexture(new Rect(boarddbopt.xloc+xloc[0,i]-(texturebuttonmenu[0].width*scale/2), boarddbopt.yloc+yloc[0,i]-((texturebuttonmenu[0].height*scale)/2), texturebuttonmenu[0].width*scale, texturebuttonmenu[0].height*scale), texturebuttonmenu[menubuttonID], ScaleMode.StretchToFill,true,0.0f);	
					
					
	 				gettextsize(text[0,i],basefontsize);    
					drawtext(text[0,i],boarddbopt.xloc+xloc[0,i],boarddbopt.yloc+yloc[0,i]-size.y/2,basefontsize,true,Color.white);
					
					GUI.color = new Color(1, 1, 1,1);
				}
				
				if (transitionstate==0)
				{	
		            for(i=0;i<transitioncount2;i++)
		            { 
		            	GUI.color = new Color(0.55f, 0.77f, 0.24f,1);
						GUI.DrawTexture(new Rect(boarddbopt.xloc+xloc[0,currentdatabase]-(texturebuttonmenu[0].width*scale/2), boarddbopt.yloc+yloc[0,currentdatabase]-((texturebuttonmenu[0].height*scale)/2), texturebuttonmenu[0].width*scale, texturebuttonmenu[0].height*scale), texturebuttonmenuHL[i], ScaleMode.StretchToFill,true,0.0f);     	
		            }	
				}
				GUI.color = new Color(1, 1, 1,1);
				GUI.EndScrollView();				

			GUI.DrawTexture(new Rect(boardmainmenu.xloc+cancelxloc, boardmainmenu.yloc+cancelyloc, cancelxsize, cancelysize), texturecancel[cancelbuttonstate], ScaleMode.ScaleToFit,true,0.0f);			


			if (currentdatabase!=selecteddatabase)
			{
			       	GUI.DrawTexture(new Rect((Screen.width-((texturealert.width*scale)/2))/2, (Screen.height-((texturealert.height*scale)/2))/2, (texturealert.width*scale)/2, (texturealert.height*scale)/2), texturealert, ScaleMode.ScaleToFit,true,0.0f);				
	
					float tx = Screen.width/2;
					float ty = (Screen.height/2)-textysize;
				
					drawtext("Loading Question Pack...",tx,ty,basefontsize,true,new Color(0.945f,0.8125f,0.328f,1f));
			}
		
	}		
	/// <summary>
	/// Handles release clicks on the pack list and on the cancel button.
	/// </summary>
	void checkselectdblinks(float mx,float my)
	{
		
		bool tb;
		
		if ((mouseeventtype==mouseeventtypefire1up) || (mouseeventtype==mouseeventtyperelease))
		{
			mouseeventtype=0;

			
			if ((mx>=wndoblist.xMin) && (mx<=wndoblist.xMax) && (my>=wndoblist.yMin) && (my<=wndoblist.yMax))
			{
				// Turns the click's y into a row index: subtract the list's top, add the scroll
				// offset, then divide by the row pitch. For example, top 234, pitch 80, no scroll
				// and y 330 give 1.2, so row 1. The x position within the list does not matter.
				my-=wndoblist.yMin;
				my+=UIscroll.y;
				
				my/=((float)texturebuttonmenu[menubuttonID].height+16)*scale;
				
				// A click below the last row hits no pack, but the return still uses up the click.
				if (my<menuentries[0])
				{
					my=(int)my;
					tb=false;
					if (my==0) { tb=true; }
					else if ((hs.OwnedDB&powertable[((int)my)-1])!=0)  tb=true;

					// A pack can be picked if it is row 0 or an owned pack, and only if it is not
					// the one already loaded. Picking one restarts the highlight and sets
					// selecteddatabase, which makes the draw code show the loading alert.
					if (currentdatabase==(int)my) tb=false;
					
				
					if (tb)
					{
						transitiontime2 = transitiontimecat2;
						transitioncount2 = 0;
						transitionstate = 0;
						playsound(soundidbutton);
						selecteddatabase=(int)my;

					}
					else
					{
						playsound(soundidbuzzer);
					}
				}
				return;
			}
			

			// my has been changed only in the branch that returns, so the cancel test sees the
			// original click position.
			if ((mx>boardmainmenu.xloc+cancelxloc) && (mx<boardmainmenu.xloc+cancelxloc+cancelxsize) && (my>boardmainmenu.yloc+cancelyloc) && (my<boardmainmenu.yloc+cancelyloc+cancelysize) )			
			{
				playsound(soundidbutton);
				gamestate=gamestatemainmenu;
				initmainmenu();
			}
			
		}
	}
	
	/// <summary>
	/// Fills currenthelpers with distinct random category ids. It first sets every slot to -1 so
	/// stale values cannot block a draw, then retries any id already present. Random.Range with
	/// ints excludes its upper bound, so ids run from 0 to categorycount-1. The loop can end only
	/// when categorycount is at least totallifelines.
	/// </summary>
	void getcurrenthelpers()
	{

		int i;
		
		for (i=0;i<totallifelines;i++)
		{			
			currenthelpers[i]=-1;
		}
		i=0;
		while (i<totallifelines)
		{
			int tc=UnityEngine.Random.Range(0,categorycount);
			
			if (!ishelperused(tc))
			{
				currenthelpers[i]=tc;
			}
			else
			{
				continue;
			}
			i++;
		}
	}
	
	
	/// <summary>
	/// Linear scan of currenthelpers. The ids drawn are never negative, so the -1 slots never
	/// match.
	/// </summary>
	bool ishelperused(int thelp)
	{
		int i;
		bool tb=false;
		for (i=0;i<totallifelines;i++)
		{
			if (thelp==currenthelpers[i])
			{
				tb=true;
				break;	
			}
		}
		return tb;
	}
}

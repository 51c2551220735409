/*
 * Part of the maingame component that animates and draws several screens each frame: the main-menu
 * light board, the final-score screen with confetti and the host figure, modal alerts and a store
 * detail page. It also wires up Google Play billing callbacks. The GUI draw methods use Unity's
 * immediate-mode GUI, so they only work when called during OnGUI. The init…alert methods only fill
 * alertflag, alerttitle and alerttext, and drawalertbox renders those fields. The billing handlers
 * record owned packs as bits in hs.OwnedDB and then call savehs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using Prime31;

public partial class maingame : MonoBehaviour
{
	/// <summary>
	/// Two timers run down by frame time. The step counter moves through the current row of
	/// lightmmsequence, and the switch timer decides whether a finished row is followed by a
	/// different random row. The 20 bulbs are then placed and switched from lightsmmpatterns.
	/// </summary>
	private void handleMMlights()
	{
		// The switch timer is only tested when a row ends, so a change of row happens at the first
		// row end after it expires, not at the moment it expires.
		lightpatternMMswitch -= Time.deltaTime;
		lightpatternMMcount -= Time.deltaTime;
		int		i,j;
		
		if(lightpatternMMcount < 0)
			{
			lightpatternMMpos += 1;
			// Each row holds pairs of values: the even slot is a pattern index and the odd slot is
			// its duration. A value of 99 in an even slot ends the row, so position 3 reads slots
			// 6 and 7, and hitting 99 wraps back to position 0.
			if(lightmmsequence[lightpatternMM,lightpatternMMpos*2] == 99)
				{
				lightpatternMMpos = 0;
				if(lightpatternMMswitch < 0)
				{
					lightpatternMMswitch = lightpatternMMswitchinit;
					// Retries until the pick differs from the current row, so
					// lightpatternMMswitchrnd must be at least 2 for such a value to exist.
					while(true)
					{
						// The integer overload of Random.Range excludes the upper bound, so j runs
						// from 0 to lightpatternMMswitchrnd - 1.
						j = UnityEngine.Random.Range(0,lightpatternMMswitchrnd); 
						if(j != lightpatternMM)
						{
							lightpatternMM = j;
							break;
						}
					}
				}
				}
					
			// The counter is assigned rather than added to, so any time by which the previous step
			// overshot zero is dropped.
			lightpatternMMcount = lightmmsequence[lightpatternMM,(lightpatternMMpos*2)+1];
			lightpatternMMindex = (int)lightmmsequence[lightpatternMM,(lightpatternMMpos*2)];
		}
		
		// Each bulb has an on sprite and an off sprite at the same spot, and exactly one of the
		// pair is left active.
		for(i = 0;i < 20;i++)
		{
			// convertscreentodisplayxy writes its result into the convx and convy fields, so it
			// must run before the positions below read them.
			convertscreentodisplayxy(boardmainmenu.xloc + scafwd + lightsmmxlocs[i] * scale,
															boardmainmenu.yloc + lightsmmylocs[i]*scale,1);
			gobjLightsMMon[i].transform.position = new Vector3(convx, convy, 39);
			gobjLightsMMon[i].transform.localScale = new Vector3(scale, scale, 0);
			
			gobjLightsMMoff[i].transform.position = new Vector3(convx, convy, 39);
			gobjLightsMMoff[i].transform.localScale = new Vector3(scale, scale, 0);
			
			if(lightsmmpatterns[lightpatternMMindex,i] == 0)
			{
				gobjLightsMMon[i].SetActive(false);
				gobjLightsMMoff[i].SetActive(true);
			}
			else
			{
				gobjLightsMMon[i].SetActive(true);
				gobjLightsMMoff[i].SetActive(false);
			}
		}
	}
	
	private void handlePAlights()
	{
	}
	
	private void drawboardxmas()
	{
	}
	
	/// <summary>
	/// Starts pattern pat at its first step with the counter already below zero.
	/// </summary>
	private void initlightpatternPA(int pat)
	{
		lightpatternPA = pat;
		lightpatternPApos = 0;
		lightpatternPAcount = -1;
	}
	
	private void initlightpatternPArnd()
	{
		// Random.Range(0,2) yields 0 or 1, so the chosen pattern is 2 or 3.
		lightpatternPA = UnityEngine.Random.Range(0,2);
		lightpatternPA += 2;
		lightpatternPApos = 0;
		lightpatternPAcount = -1;
	}
	
	/// <summary>
	/// Spawns confetti, draws the board, scaffolds, score text, an optional name field, the cancel
	/// button and the host. The result message sprite is built only once.
	/// </summary>
	private void drawfinalscoreUI()
	{
		int 	index;
		
		handlePAlights();
		
		finalpops();
		
		// Maps correct answers to a message tier two at a time. For example, 0 gives 0, 1–2 give
		// 1, 6 gives 3 and 11 or more give 6. Negative values fall into tier 0.
		if(currentprogress < 1)
			index = 0;
		else if(currentprogress < 3)
			index = 1;
		else if(currentprogress < 5)
			index = 2;
		else if(currentprogress < 7)
			index = 3;
		else if(currentprogress < 9)
			index = 4;
		else if(currentprogress < 11)
			index = 5;
		else
			index = 6;
			
		// index is used only here, so the message chosen on the first frame stays on screen for as
		// long as gobjFinalMsg is non-null, even if currentprogress changes.
		if(gobjFinalMsg == null)		
		{		
			gobjFinalMsg = new GameObject();
			gobjFinalMsg.name = "Final Msg";
			
			gobjFinalMsg.AddComponent<SpriteRenderer>();
			
			gobjFinalMsg.GetComponent<SpriteRenderer>().sprite = new Sprite();
			
			Rect r;
			// A pivot of (0,1) is the sprite's top-left corner, so the position computed below is
			// where that corner lands. A pixels-per-unit value of 1 makes the transform scale the
			// only sizing.
			Vector2 vec = new Vector2(0,1);
			
			r = new Rect(0,0,texturefinalmsg[index,1].width,texturefinalmsg[index,1].height);
			
			gobjFinalMsg.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturefinalmsg[index,1],
																		 r,
																		 vec,
																		 1);
			// Centres the message horizontally: half the board width minus half the message width,
			// both scaled.
			convertscreentodisplayxy(boardplayarea.xloc + textureboard3.width*scale/2 - texturefinalmsg[index,1].width*scale/2, 
																	boardplayarea.yloc + scafht + 130*scale,1);
			gobjFinalMsg.transform.position = new Vector3(convx, convy, 99);
			gobjFinalMsg.transform.localScale = new Vector3(scale, scale, 0);
			

			gobjFinalMsg.SetActive(true);
		}
		
		// Each convertscreentodisplayxy call overwrites convx/convy, so every placement must read
		// them straight after its own call.
		convertscreentodisplayxy(boardplayarea.xloc,boardplayarea.yloc+scafht,1);
		gobjBoards[2].transform.position = new Vector3(convx, convy, 100);
		gobjBoards[2].SetActive(true);
		
		convertscreentodisplayxy(boardplayarea.xloc + 75 * scale,boardplayarea.yloc,1);
		gobjScaffold[0].transform.position = new Vector3(convx, convy, 105);
		gobjScaffold[0].SetActive(true);
		
		// Mirrors the left scaffold. Its left edge sits 75 scaled units plus its own width in from
		// the board's right edge.
		convertscreentodisplayxy(boardplayarea.xloc + textureboard3.width*scale - 75*scale - texturescaffold[0].width*scale,
								boardplayarea.yloc,1);
		gobjScaffold[1].transform.position = new Vector3(convx, convy, 105);
		gobjScaffold[1].SetActive(true);
		
		// Text lines stack downward in steps of textysize from a base 300 scaled units below the
		// scaffold height.
		if(currentprogress == 0)
		{
			drawtext("You didn't answer any questions !",
					boardplayarea.xloc + (textureboard3.width*scale/2), boardplayarea.yloc + scafht + 300*scale,
					basefontsize,
					true, new Color(241/255f, 208/255f, 84/255f));
			drawtext("You Are Dumber Than...",
					boardplayarea.xloc + (textureboard3.width*scale/2), boardplayarea.yloc + scafht + 300*scale + textysize,
					basefontsize,
					true, new Color(241/255f, 208/255f, 84/255f));
			drawtext(categorydisplaynames[currentdatabase],
					boardplayarea.xloc + (textureboard3.width*scale/2), boardplayarea.yloc + scafht + 300*scale + textysize*2,
					basefontsize,
					true, new Color(241/255f, 208/255f, 84/255f));
		}
		else if(currentprogress == 1)
		{
			drawtext("You answered 1 question correctly !",
					boardplayarea.xloc + (textureboard3.width*scale/2), boardplayarea.yloc + scafht + 300*scale,
					basefontsize,
					true, new Color(241/255f, 208/255f, 84/255f));
		}
		else
		{
			drawtext("You answered " + currentprogress + " questions correctly !",
					boardplayarea.xloc + (textureboard3.width*scale/2), boardplayarea.yloc + scafht + 300*scale,
					basefontsize,
					true, new Color(241/255f, 208/255f, 84/255f));
		}
		
		if(havehighscore)
		{
			drawtext("Enter Your Name",
					boardplayarea.xloc + (textureboard3.width*scale/2), boardplayarea.yloc + scafht + 500*scale,
					basefontsize,
					true, Color.white);
		
			// Enlarges the shared skin's text-field font only for this field and restores it
			// afterwards, so other text fields keep defaultfontsize. The name is capped at 12
			// characters.
			GUI.skin.textField.fontSize = (int)(basefontsize * scale);  
			// Names the next control "focusname" so GUI.FocusControl can target it by that name.
			GUI.SetNextControlName ("focusname");
			strinputname = GUI.TextField(new Rect(textureboard3.width*scale/2 - (360/2)*scale, boardplayarea.yloc + scafht + 600*scale, 400*scale, 80*scale), 
				strinputname,
					12);
			GUI.skin.textField.fontSize = defaultfontsize;
		}

		
		// The button frame comes from cancelbuttonstate, which handlecancelbutton cycles.
		GUI.DrawTexture(new Rect(boardplayarea.xloc + cancelxloc, 
				boardplayarea.yloc + cancelyloc,
				cancelxsize,cancelysize), texturecancel[cancelbuttonstate],ScaleMode.ScaleToFit,true);

		
		
		drawhost();
	}
	
	/// <summary>
	/// Spawns one confetti effect every 2 / finalpopsindmax seconds, cycling through effect slots 8
	/// to 8 + finalpopsindmax - 1. For example, a max of 4 gives one pop every 0.5 s using slots
	/// 8–11.
	/// </summary>
	private void finalpops()
	{
		finalpopscount -= Time.deltaTime;
		
		if(finalpopscount < 0f)
		{
			finalpopscount = 2f / finalpopsindmax;
			
			finalpopsind += 1;
			if(finalpopsind >= finalpopsindmax)
				finalpopsind = 0;
				
			float x,y;
			
			// x falls within ±400 scaled units of the board centre. y runs from 350 scaled units
			// above to 250 below the board's vertical centre.
			x = UnityEngine.Random.Range(0,800*scale);
			x -= 400*scale;
			x += boardplayarea.xloc + (textureboard3.width/2*scale);
			
			y = UnityEngine.Random.Range(0,600*scale);
			y -= 350*scale;
			y += (textureboard3.height/2*scale) + scafht;
			
			createeffect(finalpopsind + 8,"confetti2d",x,y,19);
		}
	}
	
	/// <summary>
	/// Draws the host back to front, so later textures cover earlier ones. GUI.color tints every
	/// draw that follows, so it is darkened when the host is unlit or during database selection,
	/// and reset at the end so later GUI drawing is not tinted.
	/// </summary>
	private void drawhost()
	{
		float		height;
		
		// The bubble's usable height, which is its texture height less 45 and then scaled by 1.5,
		// is used to centre the text lines vertically.
		height = texturebubble.height - 45;
		height *= scale * 1.5f;
		if(!hostlit || gamestate == gamestateselectdb || gamestate == gamestateselectdbload)
		{
			gobjSpotlight.SetActive(false);
			GUI.color = new Color(0.05f,0.05f,0.05f,1);
			
		}
		else
		{
			gobjSpotlight.SetActive(true);
			GUI.color = new Color(1,1,1,1);
		}
		
		// The resting right-arm frame 0 is drawn behind the body. Every other frame is drawn over
		// it further down.
		if(animarmrightpos == 0)
			GUI.DrawTexture(new Rect(hostx + -76*scale, hosty  + 263*scale,texturehostrightarm[animarmrightpos].width*scale,texturehostrightarm[animarmrightpos].height*scale), texturehostrightarm[animarmrightpos],ScaleMode.ScaleToFit,true);
		
	    GUI.DrawTexture(new Rect(hostx, hosty ,texturehostbody.width*scale,texturehostbody.height*scale), texturehostbody,ScaleMode.ScaleToFit,true);

		// A value of 99 in animtextind means no speech bubble this frame.
		if(animtextind[animtextindex] != 99)
		{
			GUI.DrawTexture(new Rect(hostx + bubblexoff, hosty + bubbleyoff  ,texturebubble.width*scale*1.5f,texturebubble.height*scale*1.5f), texturebubble,ScaleMode.ScaleToFit,true);
			
			
			// n lines start at the bubble middle minus n/2 line heights. For 3 lines the offsets
			// are -1.5, -0.5 and +0.5 textysize. Counts outside 1–4 show an empty bubble.
			if(hosttalktextcnt == 1)
			{
				drawtext(hosttalktext[0],
					hostx + bubblexoff  + (texturebubble.width*scale/2)*1.5f,
					hosty + bubbleyoff + (height/2) - textysize/2,
					basefontsize,
					true, Color.black);
			}
			else if(hosttalktextcnt == 2)
			{
				drawtext(hosttalktext[0],
					hostx + bubblexoff  + (texturebubble.width*scale/2)*1.5f,
					hosty + bubbleyoff + (height/2) - textysize,
					basefontsize,
					true, Color.black);
				drawtext(hosttalktext[1],
					hostx + bubblexoff  + (texturebubble.width*scale/2)*1.5f,
					hosty + bubbleyoff + (height/2),
					basefontsize,
					true, Color.black);
			}
			else if(hosttalktextcnt == 3)
			{
				drawtext(hosttalktext[0],
					hostx + bubblexoff  + (texturebubble.width*scale/2)*1.5f,
					hosty + bubbleyoff + (height/2) - textysize*1.5f,
					basefontsize,
					true, Color.black);
				drawtext(hosttalktext[1],
					hostx + bubblexoff  + (texturebubble.width*scale/2)*1.5f,
					hosty + bubbleyoff + (height/2) - textysize/2,
					basefontsize,
					true, Color.black);
				drawtext(hosttalktext[2],
					hostx + bubblexoff  + (texturebubble.width*scale/2)*1.5f,
					hosty + bubbleyoff + (height/2) + textysize/2,
					basefontsize,
					true, Color.black);
			}
			else if(hosttalktextcnt == 4)
			{
				drawtext(hosttalktext[0],
					hostx + bubblexoff  + (texturebubble.width*scale/2)*1.5f,
					hosty + bubbleyoff + (height/2) - textysize*2,
					basefontsize,
					true, Color.black);
				drawtext(hosttalktext[1],
					hostx + bubblexoff  + (texturebubble.width*scale/2)*1.5f,
					hosty + bubbleyoff + (height/2) - textysize,
					basefontsize,
					true, Color.black);
				drawtext(hosttalktext[2],
					hostx + bubblexoff  + (texturebubble.width*scale/2)*1.5f,
					hosty + bubbleyoff + (height/2),
					basefontsize,
					true, Color.black);
				drawtext(hosttalktext[3],
					hostx + bubblexoff  + (texturebubble.width*scale/2)*1.5f,
					hosty + bubbleyoff + (height/2) + textysize,
					basefontsize,
					true, Color.black);
			}
		}
		// An extra overlay over the body, drawn only when database 1 is selected.
		if(currentdatabase == 1)
		{
			GUI.DrawTexture(new Rect(hostx, hosty,texturething[0].width*scale,texturething[0].height*scale), texturething[0],ScaleMode.ScaleToFit,true);
		}
		
		// Head base, lower-head frame and upper-head frame share the offset (227, 32) scaled, so
		// they stack exactly.
		GUI.DrawTexture(new Rect(hostx + 227*scale, hosty + 32*scale,texturehostheadbase.width*scale,texturehostheadbase.height*scale), texturehostheadbase,ScaleMode.ScaleToFit,true);
        GUI.DrawTexture(new Rect(hostx + 227*scale, hosty + 32*scale,textureheadsbottom[animheadbotpos].width*scale,textureheadsbottom[animheadbotpos].height*scale), textureheadsbottom[animheadbotpos],ScaleMode.ScaleToFit,true);
        GUI.DrawTexture(new Rect(hostx + 227*scale, hosty + 32*scale,textureheadstop[animheadtoppos].width*scale,textureheadstop[animheadtoppos].height*scale), textureheadstop[animheadtoppos],ScaleMode.ScaleToFit,true);
        // The second body layer is sized from texturehostbody's dimensions, not its own.
        GUI.DrawTexture(new Rect(hostx, hosty,texturehostbody.width*scale,texturehostbody.height*scale), texturehostbody2,ScaleMode.ScaleToFit,true);
        if(animarmrightpos != 0)
            GUI.DrawTexture(new Rect(hostx + -76*scale, hosty  + 263*scale,texturehostrightarm[animarmrightpos].width*scale,texturehostrightarm[animarmrightpos].height*scale), texturehostrightarm[animarmrightpos],ScaleMode.ScaleToFit,true);			
        GUI.DrawTexture(new Rect(hostx + 172*scale, hosty + 314*scale,texturehostleftarm[animarmleftpos].width*scale,texturehostleftarm[animarmleftpos].height*scale), texturehostleftarm[animarmleftpos],ScaleMode.ScaleToFit,true);
	
		GUI.color = new Color(1,1,1,1);
	}
	
	/// <summary>
	/// Switches to the store-ping state and requests action 600 from the tracker. The millisecond
	/// time makes each request's URL differ from earlier ones.
	/// </summary>
	private void initpingstore()
	{
		
		gamestate = gamestatepingstore;
		
		string url = trackerurl;
		url += "rnd=" + CurrentTimeMillis();
		url += "&action=600";
	    loadURL(url);
	}
	
	/// <summary>
	/// The five code parts are joined with no separator, so empty parts simply vanish from the
	/// value.
	/// </summary>
	private void checkcodeOK()
	{
		string url = trackerurl;
		url += "rnd=" + CurrentTimeMillis();
		url += "&action=800";
		url += "&code=" + strinputcode1 + strinputcode2 + strinputcode3 + strinputcode4 + strinputcode5;
	    loadURL(url);
	}
	
	/// <summary>
	/// Like the other alert setters, it only fills the shared alert fields for drawalertbox. This
	/// one also returns to the main menu, while the code alerts and the purchase alert leave
	/// gamestate unchanged.
	/// </summary>
	private void initpingstorealert()
	{
		gamestate = gamestatemainmenu;
		
		alertflag = true;
		alerttitle = "Network Problem";
		alerttext = "There is a problem with the Rigor & Mortis Store, please try again in a few minutes.";
	}
	
	private void initbadcodealert()
	{
		alertflag = true;
		alerttitle = "Bad Code";
		alerttext = "There was a problem with the Code, please check the Code and try again.";
	}
	
	private void initgoodcodealert()
	{
		alertflag = true;
		alerttitle = "Code Confirmed";
		alerttext = "Your new Question Pack is ready to play!";
	}
	
	private void initgoogleplayalert()
	{
		gamestate = gamestatemainmenu;
		
		alertflag = true;
		alerttitle = "Google Play";
		alerttext = "There is a problem connecting to the Google Play store, please try again later.";
	}
	
	private void initiOSalert()
	{
		gamestate = gamestatemainmenu;
		
		alertflag = true;
		alerttitle = "App Store";
		alerttext = "There is a problem connecting to the App Store, please try again later.";
	}
	
	
	/// <summary>
	/// Only one alert is stored, so a later call replaces an earlier message that has not been
	/// shown yet.
	/// </summary>
	private void initdownloadcomplete(string db)
	{
		alertflag = true;
		alerttitle = "Your Purchase";
		alerttext = "The Question Pack '" + db + "' you purchased is now ready to play.";
	}
	
	private void initnocategoriesalert()
	{
		gamestate = gamestatemainmenu;
		
		alertflag = true;
		alerttitle = "Question Packs";
		alerttext = "You haven't downloaded any Question Packs yet, you can do that from the STORE.";
	}
	
	private void initnostoreyetalert()
	{
		gamestate = gamestatemainmenu;
		
		alertflag = true;
		alerttitle = "Coming Soon";
		alerttext = "We are working on new Question Packs, check your App Store for game updates.";
	}
	
	/// <summary>
	/// Centres the alert texture on screen, places the title two lines and the wrapped body four
	/// lines below its top edge, and sets the cancel button rectangle fields.
	/// </summary>
	private void drawalertbox()
	{
	    GUI.DrawTexture(new Rect((Screen.width - texturealert.width*scale)/2, 
			(Screen.height - texturealert.height*scale)/2,
			texturealert.width*scale,texturealert.height*scale), 
			texturealert,ScaleMode.ScaleToFit,true);
		
		float x, y;
		
		// Screen.width / 2 is integer division, so an odd width loses half a pixel.
		x = Screen.width / 2;
		y = (Screen.height - texturealert.height*scale)/2;

		drawtext(alerttitle,
			x,
			y + textysize*2,
			basefontsize,
			true, new Color(4/255f, 186/255f, 4/255f));
		
		drawtextblock(alerttext,
			x,
			y + textysize*4,
			basefontsize,
			texturealert.width*scale - 160*scale,
			true, new Color(241/255f, 208/255f, 84/255f));
						

		
		// The button sits one button size in from the bottom-right corner. For example, with
		// screen 1000, alert 800, button 100 and scale 1, x = 100 + 800 - 100 - 100 = 700.
		cancelxloc = (Screen.width - texturealert.width*scale)/2  + texturealert.width*scale - texturecancel[cancelbuttonstate].width*scale - texturecancel[cancelbuttonstate].width*scale;
		cancelyloc = (Screen.height - texturealert.height*scale)/2 + texturealert.height*scale - texturecancel[cancelbuttonstate].height*scale - texturecancel[cancelbuttonstate].height*scale;
		cancelxsize = texturecancel[cancelbuttonstate].width*scale;
		cancelysize = texturecancel[cancelbuttonstate].height*scale;
		
		GUI.DrawTexture(new Rect(cancelxloc, 
				cancelyloc,
				cancelxsize,cancelysize), 
				texturecancel[cancelbuttonstate],ScaleMode.ScaleToFit,
				true);
	}
	
	/// <summary>
	/// Handlers are subscribed before GoogleIAB.init so the billing result is not missed. Each call
	/// adds every handler again. IAPactive stays false until billingSupportedEvent arrives.
	/// </summary>
	private void initIAPprimeANDROID()
	{
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

		IAPactive = false;
		GoogleIAB.init(GOOGLEKEY);
	}

	void billingSupportedEvent()
	{
		IAPactive = true;
	}
	
	void billingNotSupportedEvent(string error)
	{
	}

	/// <summary>
	/// For each purchase whose productId matches a store id, the pack's bit is set and a purchase
	/// alert is raised if it was not already owned. With several new packs, only the last alert
	/// remains. savehs runs even when nothing changed.
	/// </summary>
	void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		int	i,j;
		
		for(i=0;i<purchases.Count;i++)
		{
			for(j=0;j<storedatabaseid.Length;j++)
			{
				if(purchases[i].productId.Equals(storedatabaseid[j]))
				{
					// Bit test. With value 4, an OwnedDB of 5 gives 5 & 4 = 4, so the pack is
					// already owned. An OwnedDB of 1 gives 0, so the pack is added and OwnedDB
					// becomes 5.
					if((hs.OwnedDB & storedatabaseidvalue[j]) != storedatabaseidvalue[j])
					{
						hs.OwnedDB |= storedatabaseidvalue[j];
						initdownloadcomplete(storedatabasedisp[j]);
					}
				}
			}
		}
		savehs();

		Utils.logObject(purchases);
		Utils.logObject(skus);
	}
	
	void queryInventoryFailedEvent(string error)
	{
	}

	void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
	{
	}

	/// <summary>
	/// The pack is taken from databasepurchaseindex, not from purchase.productId, so that index
	/// must still point at the product being bought when this fires.
	/// </summary>
	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		lastResponse = "purchase success";
		if((hs.OwnedDB & storedatabaseidvalue[databasepurchaseindex]) != storedatabaseidvalue[databasepurchaseindex])
		{
			hs.OwnedDB |= storedatabaseidvalue[databasepurchaseindex];
			initdownloadcomplete(storedatabasedisp[databasepurchaseindex]);
		}
		savehs();
	}

	void purchaseFailedEvent(string error, int response)
	{
		// Appends to lastResponse, whereas the success handler overwrites it.
		lastResponse += "purchase failed, response: " + response;
	}
	
	void consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
	}
	
	void consumePurchaseFailedEvent(string error)
	{
	}
	
	/// <summary>
	/// Asks for every store id. The results arrive through queryInventorySucceededEvent.
	/// </summary>
	private void querygoogleplaystore()
	{
		GoogleIAB.queryInventory(storedatabaseid);
	}
	
	private void buyIAPANDROID(string pid)
	{
		// The second argument is the developer payload string sent with the purchase.
		GoogleIAB.purchaseProduct(pid, "return data:" + pid);
	}
	
	/// <summary>
	/// Shows the pack at databasepurchaseindex with its name, wrapped description, price, and Buy
	/// and Cancel buttons. The button rectangles are kept in fields.
	/// </summary>
	private void drawboardstore2()
	{
		drawboardplayareablank();
		
		GUI.DrawTexture(new Rect(boardplayarea.xloc + textureboard3.width*scale/2 - texturestore[1].width*scale/2, 
					boardplayarea.yloc + scafht + 100*scale,
					texturestore[1].width*scale,texturestore[1].height*scale), 
					texturestore[1],ScaleMode.ScaleToFit,true);
		
		string				t;
		
			
		t = storedatabasedisp[databasepurchaseindex];
		drawtext(t,
			boardplayarea.xloc + textureboard3.width*scale/2, 
			boardplayarea.yloc + scafht + 65*scale + texturestore[1].height*scale + 1.5f*textysize,
			basefontsize,
			true, new Color(4/255f, 186/255f, 4/255f));
			
		
		float		y,width;
		
		y = boardplayarea.yloc + scafht + 65*scale + texturestore[1].height*scale + 1.5f*textysize + 2.0f*textysize;
		
		width = (textureboard3.width - 250) * scale;
		t = storedatabasedesc[databasepurchaseindex];
		// Fills size for this text, font and width. The drawtextblock call must use the same
		// values so that y += size.y steps exactly past the block.
		gettextblocksize(t, mediumfontsize * basefontsize,width);
		
		drawtextblock(t,
			boardplayarea.xloc + 125*scale, 
			y,
			mediumfontsize * basefontsize,
			width,
			false, new Color(241/255f, 208/255f, 84/255f));
			
		
		y += size.y;
		y += textysize;
		
		t = "Price: " + storedatabaseprice[databasepurchaseindex];
		drawtext(t,
			boardplayarea.xloc + 125*scale, 
			y,
			basefontsize,
			false, new Color(4/255f, 186/255f, 4/255f));
		
		
		// Buy sits one button width and height in from the board's bottom-right. Cancel sits one
		// button width in from its left edge.
		storebuynowxloc = boardplayarea.xloc + textureboard3.width*scale - texturestorebuy.width*scale - texturestorebuy.width*scale;
		storebuynowyloc = boardplayarea.yloc + scafht + textureboard3.height*scale - texturestorebuy.height*scale - texturestorebuy.height*scale;
		storebuynowxsize = texturestorebuy.width*scale;
		storebuynowysize = texturestorebuy.height*scale;
		
		GUI.DrawTexture(new Rect(storebuynowxloc, 
					storebuynowyloc,
					storebuynowxsize,storebuynowysize), 
					texturestorebuy,
					ScaleMode.ScaleToFit, true);
					
		storecancelxloc = boardplayarea.xloc + texturestorecancel.width*scale;
		storecancelyloc = boardplayarea.yloc + scafht + textureboard3.height*scale - texturestorecancel.height*scale - texturestorecancel.height*scale;
		storecancelxsize = texturestorecancel.width*scale;
		storecancelysize = texturestorecancel.height*scale;
		
		GUI.DrawTexture(new Rect(storecancelxloc, 
					storecancelyloc,
					storecancelxsize,storecancelysize), 
					texturestorecancel,
					ScaleMode.ScaleToFit, true);
	}
	
	/// <summary>
	/// Cycles cancelbuttonstate through 0–3 and holds each frame for cancelbuttontimes[state].
	/// After state 3 comes state 0.
	/// </summary>
	private void handlecancelbutton()
	{
		cancelbuttontimer -= Time.deltaTime;
		if(cancelbuttontimer < 0)
		{
			cancelbuttonstate += 1;
			if(cancelbuttonstate > 3)
				cancelbuttonstate = 0;
			cancelbuttontimer = cancelbuttontimes[cancelbuttonstate];
		}
	}
	
	/// <summary>
	/// helperlightstate counts 0–10 on each tick, then wraps and moves helperlightpos on. Positions
	/// 0–2 whose lifelinesactive entry is 0 are skipped. Position 3 is a resting stop with 0.5 s
	/// ticks, while positions 0–2 tick every 0.05 s.
	/// </summary>
	private void handlehelperlight()
	{
		helperlighttimer -= Time.deltaTime;
		
		if(helperlighttimer < 0)
		{
			helperlightstate += 1;
			if(helperlightstate > 10)
			{
				helperlightstate = 0;
				helperlightpos += 1;
				if(helperlightpos > 3)
					helperlightpos = 0;
			}
			// Ends at position 3 at the latest, so only lifelinesactive[0..2] are read. The skip
			// runs on every tick, not only on a wrap.
			while(true)
			{
				if(helperlightpos == 3)
					break;
					
				if(lifelinesactive[helperlightpos] !=0)
					break;
				helperlightpos += 1;
			}
					
			if(helperlightpos < 3)
				helperlighttimer = 0.05f;
			else
				helperlighttimer = 0.5f;
		}
	}
}

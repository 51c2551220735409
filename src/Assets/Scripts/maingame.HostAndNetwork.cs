/*
 * Draws the high-score, store, code-entry and help boards with Unity's immediate-mode GUI, fetches
 * store data over HTTP, and animates the host character. Each scrollable board rebuilds the
 * wndoblist and wndiblist rectangles and shares UIscroll, which checkhandledragwindow then moves
 * by mouse drag. Requests start in loadURL and are polled by managenetwork. A finished response is
 * parsed tag by tag by unpackwwwdata and getnexttagwwwdata, which update the owned-pack bits and
 * flags. The host slides in through inithost and handlehostanimation, then plays keyframe patterns
 * started by inithostanimation, and managehost picks random idle or talking patterns whenever none
 * is playing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;			// needed for lists
public partial class maingame : MonoBehaviour
{
// <Draw Boards>
void drawboardhighscores()
{
	string txt;
	float yloc;

	// Draws the high-score list inside a scroll view. When the first entry's score is 11, that
	// entry is shown as a headline above the list and left out of the rows.
	drawboardplayareablank();

	// header
	GUI.DrawTexture( new Rect(boardplayarea.xloc+textureboard3.width*scale/2-texturetopscores[1].width*scale/2,boardplayarea.yloc+scafht+65*scale,texturetopscores[1].width*scale,texturetopscores[1].height*scale),texturetopscores[1],ScaleMode.ScaleToFit,true,0 );			// low to hi

	// buttons
	GUI.DrawTexture( new Rect(boardplayarea.xloc+cancelxloc,boardplayarea.yloc+cancelyloc,cancelxsize,cancelysize),texturecancel[cancelbuttonstate],ScaleMode.ScaleToFit,true,0 );			// low to hi

	int x;			// temp
	if( hs.score[0] == 11 )
	{
		txt = "Most Recent Winner: "+hs.name[0];
		drawtext(txt,boardplayarea.xloc+textureboard3.width*scale/2,boardplayarea.yloc+scafht+65*scale+texturetopscores[1].height*scale,basefontsize*1.5f,true,new Color(0.015f,0.73f,0.015f,1f));
	}

	txt = "Most Questions Answered";
	yloc = boardplayarea.yloc+scafht+65*scale+texturetopscores[1].height*scale+2*textysize;
	drawtext(txt,boardplayarea.xloc+textureboard3.width*scale/2,yloc,basefontsize,true,new Color(0.945f,0.8125f,0.328f,1f));

	yloc = boardplayarea.yloc+scafht+65*scale+texturetopscores[1].height*scale+4*textysize;
	// The inner content is fixed at 26 rows of textysize, whatever maxhs is. The outer rectangle
	// runs from the list top down to three text lines plus the cancel button above the board's
	// bottom.
	wndiblist = new Rect(62*scale,yloc,textureboard3.width*scale-174*scale,textysize*26);
	wndoblist = new Rect(62*scale,yloc,textureboard3.width*scale-132*scale,textureboard3.height*scale-yloc+scafht-3*textysize-texturecancel[cancelbuttonstate].height*scale);
	UIscroll = GUI.BeginScrollView(wndoblist, UIscroll , wndiblist);
	
	int start = 0;
	if( hs.score[0] == 11 )
		start = 1;				// first one filled
	for( x = start;x < maxhs;x++ )
	{
		// Rows are numbered from the slot index plus one, so when the headline is shown the
		// visible numbering starts at 2.
		txt = ""+(x+1);

		drawtext(txt,boardplayarea.xloc+68*scale,yloc,basefontsize,false,Color.white);
		txt = hs.name[x];
		drawtext(txt,boardplayarea.xloc+120*scale,yloc,basefontsize,false,Color.white);
		txt = hs.cat[x];
		drawtext(txt,boardplayarea.xloc+480*scale,yloc,basefontsize,false,Color.white);
		txt = ""+hs.score[x];
		drawtext(txt,boardplayarea.xloc+845*scale,yloc,basefontsize,false,Color.white);
		yloc += textysize;
	}
	GUI.EndScrollView();
}
void drawboardstore()
{

	// Lists the store packs in a scroll view and draws the Enter Code button. The button position
	// computed here in codeentryxloc and codeentryyloc is reused by drawboardcodeentry, so this
	// board must have been drawn before that one.
	drawboardplayareablank();

	// header
	GUI.DrawTexture( new Rect(boardplayarea.xloc+textureboard3.width*scale/2-texturestore[1].width*scale/2,boardplayarea.yloc+scafht+100*scale,texturestore[1].width*scale,texturestore[1].height*scale),texturestore[1],ScaleMode.ScaleToFit,true,0 );			// low to hi

	// buttons
	GUI.DrawTexture( new Rect(boardplayarea.xloc+cancelxloc,boardplayarea.yloc+cancelyloc,cancelxsize,cancelysize),texturecancel[cancelbuttonstate],ScaleMode.ScaleToFit,true,0 );			// low to hi

	// code entry
	codeentryxloc = (texturecode[0].width*scale)/2;
	// Puts the code button two button-heights above the board's bottom edge, which leaves one
	// button height of margin below it.
	codeentryyloc = textureboard3.height*scale+scafht-texturecode[0].height*scale-texturecode[0].height*scale;
	GUI.DrawTexture( new Rect(boardplayarea.xloc+codeentryxloc,boardplayarea.yloc+codeentryyloc,codeentryxsize,codeentryysize),texturecode[0],ScaleMode.ScaleToFit,true,0 );			// low to hi
	
	String txt = "Packs Available To Download";
	float yloc = boardplayarea.yloc+scafht+65*scale+texturestore[1].height*scale+1.5f*textysize;
	drawtext(txt,boardplayarea.xloc+textureboard3.width*scale/2,yloc,basefontsize,true,new Color(0.015f,0.73f,0.015f,1f));

	yloc = boardplayarea.yloc+scafht+65*scale+texturestore[1].height*scale+4*textysize;
	// The inner height is one row step per pack, the same step yloc advances by below, so the
	// scroll range ends at the last button.
	wndiblist = new Rect(62*scale,yloc,textureboard3.width*scale-174*scale,(texturebuttonanswer[0].height+16)*scale*storedatabasename.Length);
	wndoblist = new Rect(62*scale,yloc,textureboard3.width*scale-132*scale,textureboard3.height*scale-yloc+scafht-3*textysize-texturecancel[cancelbuttonstate].height*scale);
	UIscroll = GUI.BeginScrollView(wndoblist, UIscroll , wndiblist);
	
	int x;			// temp
	// draw database buttons and lables
	for( x = 0;x < storedatabasename.Length;x++ )
	{
		// A pack counts as owned only when every bit of its id value is set in OwnedDB. For
		// example, id 6 needs both bits 2 and 4. Owned packs are drawn at 20% opacity.
		if( (hs.OwnedDB&storedatabaseidvalue[x])==storedatabaseidvalue[x] )
			GUI.color = new Color(1,1,1,0.20f);

		GUI.DrawTexture( new Rect(boardplayarea.xloc+textureboard3.width*scale/2-texturebuttonanswer[0].width*scale/2,yloc,texturebuttonanswer[0].width*scale,texturebuttonanswer[0].height*scale),texturebuttonanswer[0],ScaleMode.StretchToFill,true,0 );

		txt = storedatabasename[x];
		drawtext(txt,boardplayarea.xloc+textureboard3.width*scale/2,yloc,basefontsize,true,Color.white);

		yloc += (texturebuttonanswer[0].height+16)*scale;

		// Restores full opacity so the tint never carries into the next pack or into later GUI
		// calls.
		GUI.color = new Color(1,1,1,1);
	}
	
	GUI.EndScrollView();
}
void drawboardcodeentry()
{
	// Shows five text boxes for a promo code with submit and cancel buttons on the row the store
	// uses for Enter Code.
	drawboardplayareablank();

	// header
	GUI.DrawTexture( new Rect(boardplayarea.xloc+textureboard3.width*scale/2-texturepromo[1].width*scale/2,boardplayarea.yloc+scafht+100*scale,texturepromo[1].width*scale,texturepromo[1].height*scale),texturepromo[1],ScaleMode.ScaleToFit,true,0 );

	// the code, in five parts
	float fieldstep = 190*scale;
	// Centres five fields at a 190-unit step. At scale 1 the first field starts 460 units left of
	// the board centre, and each field is 160 wide with a 30-unit gap.
	float xloc = boardplayarea.xloc+textureboard3.width*scale/2-fieldstep*5/2+15*scale;
	float yloc = boardplayarea.yloc+scafht+400*scale;
	// The text-field font lives on the shared GUI skin, so it is enlarged only for these five
	// calls and set back to defaultfontsize afterwards.
	GUI.skin.textField.fontSize = (int)(basefontsize*scale);
	// Each field accepts at most 4 characters.
	strinputcode1 = GUI.TextField(new Rect(xloc,yloc,160*scale,80*scale),strinputcode1,4);
	strinputcode2 = GUI.TextField(new Rect(xloc+fieldstep,yloc,160*scale,80*scale),strinputcode2,4);
	strinputcode3 = GUI.TextField(new Rect(xloc+fieldstep*2,yloc,160*scale,80*scale),strinputcode3,4);
	strinputcode4 = GUI.TextField(new Rect(xloc+fieldstep*3,yloc,160*scale,80*scale),strinputcode4,4);
	strinputcode5 = GUI.TextField(new Rect(xloc+fieldstep*4,yloc,160*scale,80*scale),strinputcode5,4);
	GUI.skin.textField.fontSize = defaultfontsize;

	// buttons: submit where the store has Enter Code, cancel across from it
	codecancelxloc = textureboard3.width*scale-texturecode[0].width*scale*1.5f;
	// Cancel shares the Enter Code row. Its x, set just above, is one and a half code-button
	// widths in from the board's right edge.
	codecancelyloc = codeentryyloc;
	// Submit reuses the store's Enter Code rectangle but draws texturecode[1].
	GUI.DrawTexture( new Rect(boardplayarea.xloc+codeentryxloc,boardplayarea.yloc+codeentryyloc,codeentryxsize,codeentryysize),texturecode[1],ScaleMode.ScaleToFit,true,0 );
	GUI.DrawTexture( new Rect(boardplayarea.xloc+codecancelxloc,boardplayarea.yloc+codecancelyloc,codecancelxsize,codecancelysize),texturecode[2],ScaleMode.ScaleToFit,true,0 );
}
void checkhandledragwindow()
{
	// deltay is the previous pointer y minus the current one, and it is added directly to the
	// scroll offset, so the content follows the drag one for one.
	deltay = lastmousey-mousey;
	if( gamestate == gamestateselectdb || gamestate == gamestatehighscores || gamestate == gamestatestore || gamestate == gamestatehelp )		// scrollable boards / store / help
	{
		// Pointer positions outside the outer rectangle of the board drawn last are ignored. Each
		// scrollable draw call rebuilds wndoblist.
		if( mousex < wndoblist.xMin || mousex > wndoblist.xMax || mousey < wndoblist.yMin || mousey > wndoblist.yMax )
			return;
		UIscroll.y += deltay;
		// A movement of more than 3 units in one call sets mousehasdragged. Nothing in this method
		// clears it.
		if( Mathf.Abs(deltay) > 3 )
			mousehasdragged = true;
	}
}
// </Draw Boards>
// <Network Connections>

void managenetwork()
{

	// Polls the single request in flight once per call and does nothing while unityurl is null.
	if( unityurl == null )
		return;
	// A timeout and an error both drop the request and reissue currentlink, so a failing link is
	// tried again each time until it completes.
	if( CurrentTimeMillis() > networkconnectstart+networktimeout )      // hit the time out
	{
		unityurl = null;
		loadURL(currentlink);
		return;
	}
	if( !String.IsNullOrEmpty(unityurl.error) ) 
	{
		errormsg = unityurl.error;
		unityurl = null;
		loadURL(currentlink);
		return;
    	} 
    	// isDone is checked only after the error check, so a failed request never reaches the
    	// parser.
    	if (!unityurl.isDone) 
    	{
		return;
    	} 
    	// got some data back so lets do something with it
	wwwbufflength = unityurl.bytesDownloaded;
	// Copies the byte count and contents into the shared buffer that unpackwwwdata reads.
	wwwbuff = unityurl.bytes;
	unpackwwwdata();			// decode the network data
	currentlink = "";
	// Clearing unityurl before any follow-up loadURL lets that call start at once instead of being
	// queued.
	unityurl = null;
	if( !DATAOK )							// err
	{
		loadURL(currentlink);
		return;
	}
	// A link queued while this request ran is started only after a response with DATAOK. On the
	// return above it stays queued.
	if( nextlink != null )		// a new link has been queued
	{
		loadURL(nextlink);
		nextlink = null;
	}
}
void loadURL(String link)
{
	// Only one request runs at a time. A link arriving while busy replaces any link already
	// queued, so at most one waits.
	if( unityurl != null )						// still busy with another page.. so queue this one
	{
		nextlink = link;
		return;
	}
	if( link == null )			// no link
		return;
	// Links under 10 characters, including an empty string, are ignored.
	if( link.Length < 10 )			// blank
		return;
	currentlink = link;
	unityurl = new WWW(link);
	// The start time is stamped here, so managenetwork measures the timeout from the moment the
	// request began.
	networkconnectstart = CurrentTimeMillis();
}
void unpackwwwdata()
{
	// DATAOK starts false and becomes true only if a <DATAOK> tag is found. Responses under 10
	// bytes are rejected with it still false.
	DATAOK = false;
	if( wwwbufflength < 10 )
		return;
	
	wwwbuffpos = 0;
	try
	{
		// Each pass consumes one tag and its value. Tags are compared with their brackets
		// included, and unknown tags are skipped.
		while( wwwbuffpos < wwwbufflength )			// get each tag and value pair until end of data
		{
			getnexttagwwwdata();
			if( wwwcurtag.Equals("<DB>") )			// download database
			{
				// <DB> replaces the whole owned set, whereas <GOODCODE> below only adds bits.
				hs.OwnedDB = parseint(wwwcurtagvalue);
			}
			if( wwwcurtag.Equals("<FLAGS>") )			// download after purchase
			{
				Flags = parseint(wwwcurtagvalue);
			}
			if( wwwcurtag.Equals("<DATAOK>") )
			{
				DATAOK = true;
			}
			if( wwwcurtag.Equals("<BADCODE>") )
			{
				initbadcodealert();
			}
			if( wwwcurtag.Equals("<GOODCODE>") )
			{
				// ORs the new bits in and saves. With OwnedDB 5 and a value of 2, OwnedDB becomes
				// 7; a pack that is already owned leaves it unchanged.
				hs.OwnedDB |= parseint(wwwcurtagvalue);
				savehs();
				initgoodcodealert();
			}
		}
		
	}
	catch (Exception e)
	{
		// An exception stops parsing at that point, and tags handled before it keep their effects.
		print("error:"+e);
	}	

	// Set after every parse that gets past the length check, even one that failed partway.
	lastResponse = "OwnedDB:"+hs.OwnedDB+"   Flags:"+Flags;
}
void getnexttagwwwdata()
{
	int c;
	int x;
	String txt = "";
	// Reads one tag from wwwbuff starting at wwwbuffpos. The opening tag with its brackets goes to
	// wwwcurtag, its closing form to wwwcurtagend, and everything up to that closing tag to
	// wwwcurtagvalue. For "<DB>5</DB>" this gives "<DB>", "</DB>" and "5".
	wwwcurtag = "";
	wwwcurtagend = "</";
	wwwcurtagvalue = "";

	// Skips any bytes before the first '<' (60). If no '<' is found, the tag stays empty.
	while( wwwbuffpos < wwwbufflength )		// advance to first <
	{
		c = wwwbuff[wwwbuffpos];
		wwwbuffpos++;
		if( c == 60 )
		{
			wwwcurtag += (char)c;
			break;
		}
	}
	// Copies bytes up to and including the first '>' (62).
	while( wwwbuffpos < wwwbufflength )		// add tag until reach first >
	{
		c = wwwbuff[wwwbuffpos];
		wwwbuffpos++;
		wwwcurtag += (char)c;
		if( c == 62 )
			break;
	}
	// Builds the end tag from "</" plus the tag after its '<', so "<FLAGS>" gives "</FLAGS>".
	for( x = 1;x < wwwcurtag.Length;x++ )		// copy tag without its < to the end tag
	{
		c = wwwcurtag[x];
		wwwcurtagend += (char)c;
	}
	// Value scan: text up to each '<' goes into the value, then the bracketed part is collected in
	// txt and compared with the end tag.
	while( true )
	{
		txt = "";
		if( wwwbuffpos >= wwwbufflength )
			break;

		while( wwwbuffpos < wwwbufflength )		// reach value until first <
		{
			c = wwwbuff[wwwbuffpos];
			wwwbuffpos++;
			if( c == 60 )
			{
				txt += (char)c;
				break;
			}
			wwwcurtagvalue += (char)c;
		}
		while( wwwbuffpos < wwwbufflength )		// reach tag end until >
		{
			c = wwwbuff[wwwbuffpos];
			wwwbuffpos++;
			txt += (char)c;
			if( c == 62 )
				break;
		}
		if( txt.Equals(wwwcurtagend) )		// reached end of tag data
			break;
		// Any other bracketed part is kept in the value as it stands. For example, "<A>x<b>y</A>"
		// gives the value "x<b>y".
		wwwcurtagvalue += txt;			// false alarm... add it to string
	}
}
// </Network Connections>
// <Host and Advisor>
void inithostanimation(int pat,String txt1,String txt2,String txt3,String txt4,String txta,int tind,bool over)
{

	// With over false, the call is ignored while any non-default pattern is running. With over
	// true, it always restarts.
	if( !over && animpattern != animpatternnone)				// don't try to override current position for another intro while in the middle of one
		return; 
	
	animpattern = pat;
	animtimer = 2.5f;
	animheadtopindex = 0;
	// Each track's table row for animpattern holds (position, duration) pairs, with entry i at
	// columns 2i and 2i+1. Every track starts at its first pair.
	animheadtoppos = (int)(animheadtop[animpattern,animheadtopindex*2]);
	animheadtopcount = animheadtop[animpattern,animheadtopindex*2+1];
	animheadbotindex = 0;
	animheadbotpos = (int)(animheadbot[animpattern,animheadbotindex*2]);
	animheadbotcount = animheadbot[animpattern,animheadbotindex*2+1];
	animarmleftindex = 0;
	animarmleftpos = (int)(animarmleft[animpattern,animarmleftindex*2]);
	animarmleftcount = animarmleft[animpattern,animarmleftindex*2+1];
	animarmrightindex = 0;
	animarmrightpos = (int)(animarmright[animpattern,animarmrightindex*2]);
	animarmrightcount = animarmright[animpattern,animarmrightindex*2+1];
	// tind selects the entry in animtextind. A value other than 99 there turns on lip-sync for
	// hosttalktextfull.
	animtextindex = tind;
	animtextcount = 0;
	hosttalktext[0] = txt1;
	hosttalktext[1] = txt2;
	hosttalktext[2] = txt3;
	hosttalktext[3] = txt4;
	hosttalktextfull = txta;
	// Upper-casing is required because handlehostanimation maps only 'A' to 'Z' onto mouth shapes.
	hosttalktextfull = hosttalktextfull.ToUpper();
	hosttalktextpos = 0;
	hosttalktextcnt = 0;
	int x;
	// Counts the non-empty lines among the four. For example, the intro gives 3 when the category
	// name is non-empty.
	for( x = 0;x < 4;x++ )
	{
		if( hosttalktext[x] != null && hosttalktext[x].Length > 0 )
			hosttalktextcnt++;
	}
}
void handlehostanimation()
{
	
	// host cycle
	int y;
	// Stays true only if no track made progress this call. In that case the last step below
	// restores the default pattern with over set.
	bool patitendone = true;

	// Entry phase: the host slides left at hostspd until it reaches hostxfinal, and no pattern
	// tracks run until then.
	if( hostx > hostxfinal )
	{
		hosttime += Time.deltaTime;
		if( hosttime > 10.2f )
		{
			hosttime = 0;
			hostcnt++;
			// hostcnt cycles from 0 to 10 and back to 0.
			if( hostcnt > 10 )
				hostcnt = 0;
		}
		hostx -= hostspd*Time.deltaTime;
		if( hostx < hostxfinal )
		{
			// Arrival clamps x, resets the bob and starts the intro speech. The timers are set
			// after starthosttalkintro, overriding its 2.5. Because managehost counts them down
			// only while no pattern plays, they delay random patterns for 10 seconds after the
			// intro ends.
			hostx = hostxfinal;
			hostcnt = 0;
			hostlit = true;
			starthosttalkintro();
			animtimer = 10;
			animtimer2 = 10;
			// move spot to host
			convertscreentodisplayxy(hostx,0,1);
			gobjSpotlight.transform.position = new Vector3(convx,convy,199);
			gobjSpotlight.SetActive(true);
		}
		// Triangle bob: hostcnt 0 to 5 gives offsets 0, 5, up to 25, then it falls back to 0 at
		// 10.
		if( hostcnt < 5 )
			hosty = hostyfinal+hostcnt*5;
		else	
			hosty = hostyfinal+(10-hostcnt)*5;
	}
	else
	{
		// text anim
		if( animtextind[animtextindex] != 99 )
		{
			// Lip-sync: every 0.1 seconds the next character of hosttalktextfull picks the
			// lower-head frame.
			patitendone = false;
			animtextcount -= Time.deltaTime;
			if( animtextcount < 0 )
			{
				if( hosttalktextpos >= hosttalktextfull.Length )
				{
					// After the last character, the text entry index moves on and this call's
					// track updates are skipped. The next entry decides whether talking continues.
					animtextindex++;
					return;
				}
				else
				{
					animtextcount = 0.1f;
					y = hosttalktextfull[hosttalktextpos];
					// Letters map to 0 to 25, a space to 27, and anything else to 26. For example,
					// "LET'S" gives 11, 4, 19, 26, 18.
					if( y == ' ' )
						y = 27;
					else if( y < 'A' )
						y = 26;
					else if( y > 'Z' )
						y = 26;
					else
						y -= 'A';	// convert to an index
					// talkheadpos therefore needs at least 28 entries, indices 0 to 27.
					animheadbotpos = talkheadpos[y];
					hosttalktextpos++;
				}
			}
		
		}		
		// head top
		animheadtopcount -= Time.deltaTime;
		// When a track's time runs out, it steps to the next pair unless its current entry is the
		// 99 end marker. On the marker, the last position stays showing.
		if( animheadtopcount < 0 )
		{
			if( (int)(animheadtop[animpattern,animheadtopindex*2]) == 99 )
			{
			}
			else
			{
				patitendone = false;
				animheadtopindex++;
				// Stepping onto the marker leaves the count negative, so the next call sees the
				// marker and counts this track as finished.
				if( (int)(animheadtop[animpattern,animheadtopindex*2]) != 99 )
				{
					animheadtoppos = (int)(animheadtop[animpattern,animheadtopindex*2]);
					animheadtopcount = animheadtop[animpattern,animheadtopindex*2+1];
				}
			}
		}
		else
			patitendone = false;
		// head bottom
		animheadbotcount -= Time.deltaTime;
		// The head-bottom track advances only while lip-sync is off. While talking it falls to the
		// else branch, which keeps the pattern from finishing.
		if( animheadbotcount < 0 && animtextind[animtextindex] == 99 )			// talking with boy can override this
		{
			if( (int)(animheadbot[animpattern,animheadbotindex*2]) == 99 )
			{
			}
			else
			{
				patitendone = false;
				animheadbotindex++;
				if( (int)(animheadbot[animpattern,animheadbotindex*2]) != 99 )
				{
					animheadbotpos = (int)(animheadbot[animpattern,animheadbotindex*2]);
					animheadbotcount = animheadbot[animpattern,animheadbotindex*2+1];
				}
			}
		}
		else
			patitendone = false;
		// left arn
		animarmleftcount -= Time.deltaTime;
		if( animarmleftcount < 0 )
		{
			if( (int)(animarmleft[animpattern,animarmleftindex*2]) == 99 )
			{
			}
			else
			{
				patitendone = false;
				animarmleftindex++;
				if( (int)(animarmleft[animpattern,animarmleftindex*2]) != 99 )
				{
					animarmleftpos = (int)(animarmleft[animpattern,animarmleftindex*2]);
					animarmleftcount = animarmleft[animpattern,animarmleftindex*2+1];
				}
			}
		}
		else
			patitendone = false;
		// right arn
		animarmrightcount -= Time.deltaTime;
		if( animarmrightcount < 0 )
		{
			if( (int)(animarmright[animpattern,animarmrightindex*2]) == 99 )
			{
			}
			else
			{
				patitendone = false;
				animarmrightindex++;
				if( (int)(animarmright[animpattern,animarmrightindex*2]) != 99 )
				{
					animarmrightpos = (int)(animarmright[animpattern,animarmrightindex*2]);
					animarmrightcount = animarmright[animpattern,animarmrightindex*2+1];
				}
			}
		}
		else
			patitendone = false;
		// switch back to default
		if( patitendone && animpattern != animpatternnone )
			inithostanimation(animpatternnone,"","","","","",1,true);
	}

}
void starthosttalkintro()
{
	// Forces the intro pattern with text entry 0, interrupting anything that is running, and puts
	// the current category's display name on the third line.
	inithostanimation(animpatternintro,"Let's play","Are you Dumber Than...",categorydisplaynames[currentdatabase],"","Let's play Are you Dumber Than... ",0,true);
}
// host and advisor
void inithost()
{
	// The host starts at the screen's right edge and stops half its body width left of the board's
	// right edge.
	hostx = Screen.width;
	hosty = (Screen.height-texturehostbody.height*scale);
	hostxfinal = (Screen.width-textureboard3.width*scale)/2;
	hostxfinal += textureboard3.width*scale-texturehostbody.width*scale/2;
	hostyfinal = hosty;
	hostcnt = 0;
	hostlit = false;
	// For example, with a 1920 screen, a board 1000 wide and a host 400 wide, hostxfinal is
	// 460+1000-200 = 1260 and hostspd is 660/3 = 220 per second.
	hostspd = (hostx-hostxfinal)/3;					// 3 second slide so distance = speed x 3
}
void clearhost()
{
}
// host and advisor
void managehost()
{

	// Random patterns are considered only while the default pattern is in place, and the timers
	// run down only then.
	if( animpattern != animpatternnone )						// buys entrance on
		return;

	if( animtimer > 0 )					// wait for new anim time
		animtimer -= Time.deltaTime;
	if( animtimer2 > 0 )					// wait for new anim time
		animtimer2 -= Time.deltaTime;
	int x;

	if( gamestate == gamestatemainmenu || gamestate == gamestateselectcategory || gamestate == gamestatequestion ||
		gamestate == gamestatefinalscore || gamestate == gamestatestore || gamestate == gamestatehelp ||
		gamestate == gamestateselectdb || gamestate == gamestateoptions || gamestate == gamestatehighscores || gamestate == gamestatehelpers )		// host in main menu != final score, store, help... use next set of intro anims
	{
		// Idle gestures: once animtimer has run out, each call has a 100 in 10000 chance of
		// starting a random silent pattern. animtimer is not reset, so another gesture can follow
		// as soon as one ends.
		if( animtimer <= 0 )		// new animation pattern
		{
			x = UnityEngine.Random.Range(0,10000);
			if( x < 100 )
			{
				x = UnityEngine.Random.Range(0,animmainmenupatterns.Length);
				inithostanimation(animmainmenupatterns[x],"","","","","",1,false);			// non interruptable
				return;
			}
		}
	}
	if( gamestate == gamestatemainmenu || gamestate == gamestatefinalscore || gamestate == gamestatestore || gamestate == gamestatehelp ||
		gamestate == gamestateoptions || gamestate == gamestatehighscores )		// host in main menu != final score, store, help... use next set of intro anims
	{
		if( animtimer2 <= 0 )		// new animation pattern
		{
			x = UnityEngine.Random.Range(0,10000);
			// Talking patterns use a 35 in 10000 chance per call, roughly one every 4.8 seconds at
			// 60 calls a second. Once one starts, further talk is held off for 12 seconds.
			if( x < 35 )
			{
				// Redraws until the index differs from the last one, so no talk repeats twice in a
				// row. The list needs at least two entries or this loop never exits.
				while(true)
				{
					x = UnityEngine.Random.Range(0,animmainmenupatterns2.Length);
					if( x != lastanimtext2 )
					{
						lastanimtext2 = x;
						break;
					}
				}
				inithostanimation(animmainmenupatterns2[x],animtext2[x,0],animtext2[x,1],animtext2[x,2],animtext2[x,3],animtext2[x,4],0,false);			// non interruptable
				animtimer2 = 12;
				return;
			}
		}
	}
	// Category selection and question screens have their own talk sets with 14 and 16 second gaps.
	// The returns above make the first matching block win on each call.
	if( gamestate == gamestateselectcategory && animtimer2 <= 0 )		// new animation pattern
	{
		x = UnityEngine.Random.Range(0,10000);
		if( x < 35 )
		{
			while(true)
			{
				x = UnityEngine.Random.Range(0,animmainmenupatterns3.Length);
				if( x != lastanimtext3 )
				{
					lastanimtext3 = x;
					break;
				}
			}
			inithostanimation(animmainmenupatterns3[x],animtext3[x,0],animtext3[x,1],animtext3[x,2],animtext3[x,3],animtext3[x,4],0,false);			// non interruptable
			animtimer2 = 14;
			return;
		}
	}
	if( gamestate == gamestatequestion && animtimer2 <= 0 )		// new animation pattern
	{
		x = UnityEngine.Random.Range(0,10000);
		if( x < 35 )
		{
			while(true)
			{
				x = UnityEngine.Random.Range(0,animmainmenupatterns4.Length);
				if( x != lastanimtext4 )
				{
					lastanimtext4 = x;
					break;
				}
			}
			inithostanimation(animmainmenupatterns4[x],animtext4[x,0],animtext4[x,1],animtext4[x,2],animtext4[x,3],animtext4[x,4],0,false);			// non interruptable
			animtimer2 = 16;
			return;
		}
	}
}
void loadnewcategory()
{
	// Switches to selecteddatabase and rebuilds its questions and images. It clears
	// alreadyinitcategory so the category board is set up again, returns to the database-select
	// state, and saves.
	currentdatabase = selecteddatabase;
	loadquestiondatabase();
	unpackquestiondata();
	processquestions();
	alreadyinitcategory = false;
	loadcategoryimages();
	gobjBG.SetActive(true);
	gamestate = gamestateselectdb;
	animtimer = 10;
	// An animtimer2 of 40 keeps the host from talking for 40 seconds of pattern-free time after a
	// switch.
	animtimer2 = 40;
	savehs();
}
void resethosttimers()
{
	// Same hold-offs as after a category switch, but idle gestures may resume after 5 seconds.
	animtimer = 5;
	animtimer2 = 40;
}
// </Host and Advisor>
// <Draw Boards>
void drawboardhelp()
{
	string txt;
	float yloc;
	// txh accumulates the measured content height for the scroll view's inner rectangle.
	float txh = 0;
	float txtw;

	drawboardplayareablank();

	// header
	GUI.DrawTexture( new Rect(boardplayarea.xloc+textureboard3.width*scale/2-texturehelp[1].width*scale/2,boardplayarea.yloc+scafht+85*scale,texturehelp[1].width*scale,texturehelp[1].height*scale),texturehelp[1],ScaleMode.ScaleToFit,true,0 );			// low to hi
	// buttons
	GUI.DrawTexture( new Rect(boardplayarea.xloc+cancelxloc,boardplayarea.yloc+cancelyloc,cancelxsize,cancelysize),texturecancel[cancelbuttonstate],ScaleMode.ScaleToFit,true,0 );			// low to hi

	// draw text to calc window size
	txtw = textureboard3.width*scale-174*scale;
	// Measuring pass: gettextblocksize leaves each block's result in size, and its height plus any
	// spacing is added to txh. Texts and font sizes here must match the drawing pass below, or the
	// scroll range will not fit the drawn text.
	txt = "At most times during the game, clicking/tapping the screen will quickly skip to the next screen to speed up play.";
	gettextblocksize(txt,mediumfontsize*basefontsize,txtw);
	txh += size.y;
	txh += 1*textysize;
	txt = "The goal:";
	gettextblocksize(txt,basefontsize,txtw);
	txh += size.y;
	txt = "To answer 10 questions and unlock the BONUS question. Answer the BONUS question to be the ultimate Know-It-All and show you're not Dumber Than..." + '\n' + '\r';
	txt+="There are 5 skill levels of questions, two of each level from 1 - 5. The questions at the top of the Category Board with the small brain next to them are the easiest and get harder as you move down the Category Board." + '\n' + '\r';
	txt+="You can choose to answer them in any order you want.";
	gettextblocksize(txt,mediumfontsize*basefontsize,txtw);
	txh += size.y;
	txh += 1*textysize;
	txt = "Once you select an answer, you have 3 seconds before it LOCKS in and can't be changed. During this time you can hit the CANCEL button to change your answer." + '\n' + '\r';
	txt+="From the OPTIONS Menu, you can turn on CONFIRM ANSWERS, this forces you to confirm all your answers with CONFIRM button.";
	gettextblocksize(txt,mediumfontsize*basefontsize,txtw);
	txh += size.y;
	txh += 1*textysize;
	txt = "Experts:";
	gettextblocksize(txt,basefontsize,txtw);
	txh += size.y;
	txt = "At the beginning of each game, 3 Experts are chosen randomly to give advice. Each Expert has a specialty and will be more helpful if the question is from the Category that matches their area of expertise." + '\n' + '\r';
	txt+="There are 3 ways they can help, REMOVE an answer, HINT, tell you what they think the answer is and SWAP the question for another one." + '\n' + '\r';
	txt+="If you make it to the BONUS question, any Experts that haven't been used are removed, you're on your own for the BONUS question.";
	gettextblocksize(txt,mediumfontsize*basefontsize,txtw);
	txh += size.y;
	txh += 1*textysize;
	txt = "Question Packs:";
	gettextblocksize(txt,basefontsize,txtw);
	txh += size.y;
	txt = "You can download new Question Packs from the STORE option on the main menu." + '\n' + '\r';
	txt+="You can choose which Question Pack to play from the PACKS option on the main menu.";
	gettextblocksize(txt,mediumfontsize*basefontsize,txtw);
	txh += size.y;
	txh += 1*textysize;
	txt = "Contact:";
	gettextblocksize(txt,basefontsize,txtw);
	txh += size.y;
	txt = "Email:help@quizstudio.example" + '\n' + '\r';
	txt+="Forums:www.quizstudio.example";
	gettextblocksize(txt,mediumfontsize*basefontsize,txtw);
	txh += size.y;
	txh += 1*textysize;
	
	yloc = boardplayarea.yloc+scafht+80*scale+texturehelp[1].height*scale;
	// The inner rectangle uses the summed height. The outer one is 74 scaled units wider than the
	// inner.
	wndiblist = new Rect(62*scale,yloc,textureboard3.width*scale-174*scale,txh);
	wndoblist = new Rect(62*scale,yloc,textureboard3.width*scale-100*scale,textureboard3.height*scale-yloc+scafht-3*textysize-texturecancel[cancelbuttonstate].height*scale);
	UIscroll = GUI.BeginScrollView(wndoblist, UIscroll , wndiblist);

	// Drawing pass: repeats every block, advancing yloc by each measured height plus one text line
	// after body paragraphs, but not after headings.
	yloc = boardplayarea.yloc+scafht+65*scale+texturehelp[1].height*scale+1*textysize;

	txt = "At most times during the game, clicking/tapping the screen will quickly skip to the next screen to speed up play.";
	gettextblocksize(txt,mediumfontsize*basefontsize,txtw);
	drawtextblock(txt,boardplayarea.xloc+68*scale,yloc,mediumfontsize*basefontsize,txtw,false,Color.black);
	yloc += size.y;
	yloc += 1*textysize;
	
	txt = "The goal:";
	gettextblocksize(txt,basefontsize,txtw);
	drawtextblock(txt,boardplayarea.xloc+68*scale,yloc,basefontsize,txtw,false,Color.black);
	yloc += size.y;
	txt = "To answer 10 questions and unlock the BONUS question. Answer the BONUS question to be the ultimate Know-It-All and show you're not Dumber Than..." + '\n' + '\r';
	txt+="There are 5 skill levels of questions, two of each level from 1 - 5. The questions at the top of the Category Board with the small brain next to them are the easiest and get harder as you move down the Category Board." + '\n' + '\r';
	txt+="You can choose to answer them in any order you want.";
	gettextblocksize(txt,mediumfontsize*basefontsize,txtw);
	drawtextblock(txt,boardplayarea.xloc+68*scale,yloc,mediumfontsize*basefontsize,txtw,false,Color.black);
	yloc += size.y;
	yloc += 1*textysize;

	txt = "Once you select an answer, you have 3 seconds before it LOCKS in and can't be changed. During this time you can hit the CANCEL button to change your answer." + '\n' + '\r';
	txt+="From the OPTIONS Menu, you can turn on CONFIRM ANSWERS, this forces you to confirm all your answers with CONFIRM button.";
	gettextblocksize(txt,mediumfontsize*basefontsize,txtw);
	drawtextblock(txt,boardplayarea.xloc+68*scale,yloc,mediumfontsize*basefontsize,txtw,false,Color.black);
	yloc += size.y;
	yloc += 1*textysize;
		
	txt = "Experts:";
	gettextblocksize(txt,basefontsize,txtw);
	drawtextblock(txt,boardplayarea.xloc+68*scale,yloc,basefontsize,txtw,false,Color.black);
	yloc += size.y;
	txt = "At the beginning of each game, 3 Experts are chosen randomly to give advice. Each Expert has a specialty and will be more helpful if the question is from the Category that matches their area of expertise." + '\n' + '\r';
	txt+="There are 3 ways they can help, REMOVE an answer, HINT, tell you what they think the answer is and SWAP the question for another one." + '\n' + '\r';
	txt+="If you make it to the BONUS question, any Experts that haven't been used are removed, you're on your own for the BONUS question.";
	gettextblocksize(txt,mediumfontsize*basefontsize,txtw);
	drawtextblock(txt,boardplayarea.xloc+68*scale,yloc,mediumfontsize*basefontsize,txtw,false,Color.black);
	yloc += size.y;
	yloc += 1*textysize;

	txt = "Question Packs:";
	gettextblocksize(txt,basefontsize,txtw);
	drawtextblock(txt,boardplayarea.xloc+68*scale,yloc,basefontsize,txtw,false,Color.black);
	yloc += size.y;
	txt = "You can download new Question Packs from the STORE option on the main menu." + '\n' + '\r';
	txt+="You can choose which Question Pack to play from the PACKS option on the main menu.";
	gettextblocksize(txt,mediumfontsize*basefontsize,txtw);
	drawtextblock(txt,boardplayarea.xloc+68*scale,yloc,mediumfontsize*basefontsize,txtw,false,Color.black);
	yloc += size.y;
	yloc += 1*textysize;
	txt = "Contact Us:";
	gettextblocksize(txt,basefontsize,txtw);
	drawtextblock(txt,boardplayarea.xloc+68*scale,yloc,basefontsize,txtw,false,Color.black);
	yloc += size.y;
	txt = "Email: help@quizstudio.example" + '\n' + '\r';
	txt+="Forums: www.quizstudio.example";
	gettextblocksize(txt,mediumfontsize*basefontsize,txtw);
	drawtextblock(txt,boardplayarea.xloc+68*scale,yloc,mediumfontsize*basefontsize,txtw,false,Color.black);
	yloc += size.y;
	yloc += 1*textysize;
	
	GUI.EndScrollView();
}
// </Draw Boards>
}

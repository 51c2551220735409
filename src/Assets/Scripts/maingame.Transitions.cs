/*
 * Draws the board for the question screen and for the animated transitions between screens, and
 * handles clicks during those screens; it also keeps the high-score table and clears pooled
 * GameObjects. Each draw routine runs once per frame. It counts a timer down by Time.deltaTime
 * and, when the timer expires, resets it and steps a counter. When a counter reaches its limit,
 * transitionstate advances and gamestate or an init routine moves the game on. Each click handler
 * acts only on a fire1up or release event and sets mouseeventtype to 0 so the event is handled
 * once, then tests the cursor against button rectangles. checkhighscore writes a placeholder entry
 * whose slot, currenthsindex, checkfinalscorelinks later fills with the typed name.
 */
using UnityEngine;

public partial class maingame : MonoBehaviour
{
   /// <summary>
   /// Per-frame draw of the live question: board, scaffolds, question box and text, answer buttons,
   /// one cycling highlight and the helper icons, in that order.
   /// </summary>
   void drawboardquestion()
  {

      int x;

		handlePAlights();

		// transitioncount3 steps once every transitiontimehint seconds and wraps from 5 back to 0.
		// That gives six steps, one per highlight slot used below.
		transitiontime3 -= Time.deltaTime;
		if (transitiontime3 <=0 )
		{
			transitiontime3 = transitiontimehint;
			transitioncount3++;
			if (transitioncount3 > 5)
			{
			   transitioncount3 = 0;
			}
		}


		// convertscreentodisplayxy leaves its result in the convx/convy fields, so each call must
		// come right before the line that reads them.
		convertscreentodisplayxy(boardplayarea.xloc,boardplayarea.yloc+scafht,1);
		gobjBoards[2].transform.position = new Vector3(convx,convy, 100.0f);
		gobjBoards[2].SetActive(true);

		convertscreentodisplayxy(boardplayarea.xloc + (75.0f * scale),boardplayarea.yloc,1);
		gobjScaffold[0].transform.position = new Vector3(convx,convy, 105.0f);
		gobjScaffold[0].SetActive(true);

		// The right scaffold mirrors the left: it sits 75*scale in from the board's right edge,
		// less its own width.
		convertscreentodisplayxy(boardplayarea.xloc + (textureboard3.width * scale-75.0f*scale-texturescaffold[0].width * scale),boardplayarea.yloc,1);
		gobjScaffold[1].transform.position = new Vector3(convx,convy, 105.0f);
		gobjScaffold[1].SetActive(true);

		float qbx;
		float qby;

		// Centres the question box on the board and shifts it by paxpos. Texture widths are ints,
		// so the halving truncates before scaling; for example, widths 1001 and 800 give 201/2 =
		// 100.
		qbx = (textureboard3.width-texturequestion.width)/2 * scale + paxpos*scale;
		qby = scafht + qboxoffset*scale;

		convertscreentodisplayxy(qbx,qby,1);
		gobjQuestion.transform.position = new Vector3(convx,convy, 75.0f);
		gobjQuestion.GetComponent<Renderer>().material.color = new Color(1.0f,1.0f,1.0f,1.0f);
		gobjQuestion.SetActive(true);

		float qx;
		float qy;

		// The text area is the box less 120 horizontally (the 60*scale left inset used below, on
		// each side) and less 60 vertically.
		qx = texturequestion.width * scale - 120 * scale;
		qy = texturequestion.height * scale - 60 * scale;


		// gettextblocksize stores its measurement in the size field, which the test below reads.
		gettextblocksize(questionstr,basefontsize,qx);

		// If the text fits at base size, it is centred vertically: qy is half the box height minus
		// half the text height. For example, a box 400 high and text 100 high gives 200 - 50 =
		// 150.
		if (size.y < qy)
		{
		    qy = texturequestion.height * scale / 2;
		    qy = qy - size.y/2;
		    // The x passed is the centre of the text area: box left + 60*scale inset + half the
		    // area width.
		    drawtextblock(questionstr,boardplayarea.xloc + qbx + 60 * scale + qx/2,boardplayarea.yloc  + qby + qy,basefontsize,qx,true,Color.white);
		}
		else
		{
		      // Text too tall at base size is re-measured and drawn at questionfontsize times the
		      // base size; the result is not checked against qy again.
		      gettextblocksize(questionstr,questionfontsize*basefontsize,qx);
		      qy = texturequestion.height * scale / 2;
		      qy = qy - size.y/2;
		      drawtextblock(questionstr,boardplayarea.xloc + qbx + 60 * scale + qx/2,boardplayarea.yloc + qby + qy,questionfontsize*basefontsize,qx,true,Color.white);
		}

		// DRAW ANSWER BUTTONS

		for (x = 0; x < menuentries[2]; x++)
		{
		  int butind;
		  butind=4;
		  // Inactive answers are drawn at 0.2 alpha and get true as the last argument; GUI.color
		  // is restored after each button so the dimming does not carry over to later draws.
		  if (answersactive[x]==0)
		   {
		   GUI.color = new Color(1.0f,1.0f,1.0f,0.2f);
		   }
		  if (answersactive[x] == 0)
		  {
		   drawanswerbox(x,boardplayarea.xloc + xloc[2,x],boardplayarea.yloc + yloc[2,x],xsize[2,x],text[2,x],butind,true);
		  }
		  else
		  {
		  drawanswerbox(x,boardplayarea.xloc + xloc[2,x],boardplayarea.yloc + yloc[2,x],xsize[2,x],text[2,x],butind,false);
		  }
		  GUI.color = new Color(1.0f,1.0f,1.0f,1.0f);
		}

		    // All six highlight objects are hidden every frame, then at most one is shown again.
		    // This is why earlier slots vanish as transitioncount3 moves on.
		    for (x=0; x < 6; x++)
		    {
		      if (gobjAnsButtonHL[x] != null) gobjAnsButtonHL[x].SetActive(false);
		    }

		   // The pooled object used is the one in slot transitioncount3, but its position comes
		   // from highlightanswerind. So a different object shows over the same answer on each
		   // step.
		   if (highlightanswerind<6)
		   {
		     x = transitioncount3;
		     if (gobjAnsButtonHL[x] == null)
		     {
                // Each highlight is created on first use: a sprite with a top-left pivot (0,1) and
                // 1 pixel per unit, scaled by scale and left inactive until placed.
                gobjAnsButtonHL[x] =new GameObject();
                gobjAnsButtonHL[x].name = "Answer Button HL " + x;
                gobjAnsButtonHL[x].AddComponent<SpriteRenderer>();
                gobjAnsButtonHL[x].GetComponent<SpriteRenderer>().sprite = new Sprite();

                Rect sprrect;
                Vector2 sprp;

                sprp = new Vector2(0.0f,1.0f);
                sprrect = new Rect(0.0f,0.0f,texturebuttonanswerHL[0].width,texturebuttonanswerHL[0].height);

                gobjAnsButtonHL[x].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuttonanswerHL[0],sprrect,sprp,1);

                gobjAnsButtonHL[x].transform.localScale =new Vector3(scale,scale,0);
                  gobjAnsButtonHL[x].SetActive(false);

             }

  		// xloc/yloc are treated as the button centre, so half the highlight texture size is
  		// subtracted to reach its top-left pivot.
  		convertscreentodisplayxy(boardplayarea.xloc + xloc[2,highlightanswerind]-texturebuttonanswerHL[0].width*scale/2,boardplayarea.yloc + yloc[2,highlightanswerind]-texturebuttonanswerHL[0].height*scale/2,1);
  		gobjAnsButtonHL[x].transform.position = new Vector3(convx,convy, 95.0f);
		gobjAnsButtonHL[x].SetActive(true);
        gobjAnsButtonHL[x].GetComponent<Renderer>().material.color = new Color(0.55f,0.77f,0.24f,1.0f);
  	   }

  drawhelpersicons(boardplayarea.xloc,boardplayarea.yloc+scafht);
  }

/// <summary>
/// Counts this progress level in hs.stats, even for a progress of 0, which returns false without
/// entering the table. Otherwise it finds the first slot whose score is at or below
/// currentprogress; on a tie the new entry goes above the old one. It shifts lower entries down one
/// place, dropping the last, fills the slot, saves and returns true. For example, with maxhs 5,
/// scores [10,8,6,4,2] and progress 6, x is 2: old entries 2 and 3 move to 3 and 4, and slot 2
/// takes the new score.
/// </summary>
private bool checkhighscore()
{
    int x;
    int y;
    
     hs.stats[currentprogress]++;
     
     if (currentprogress == 0) return false;

   	for (x=0;x<maxhs;x++)
   	{
		if (currentprogress >= hs.score[x]) break;
   	}

   	// The score is below every stored entry, so the table is left unchanged.
   	if (x == maxhs)
   	{
   	    return false;
   	}

   	// When the new entry lands in the last slot, nothing needs shifting; that slot is simply
   	// overwritten.
   	if (x != maxhs-1)
   	{
   	    for (y=maxhs-1;y>x;y--)
   	    {
   	    	hs.name[y] = hs.name[y-1];
		hs.score[y] = hs.score[y-1];
		hs.cat[y] = hs.cat[y-1];
   	    }
   	}

   	currenthsindex = x;
   	// "No Name" holds the slot until checkfinalscorelinks writes strinputname into currenthsindex.
   	hs.name[currenthsindex] = "No Name";
   	hs.score[currenthsindex] = currentprogress;
   	hs.cat[currenthsindex] = categorydisplaynames[currentdatabase];

   	savehs();

   	return true;

}

/// <summary>
/// Each of these UI wrappers draws its board first and the host after it, so the host is drawn on
/// top.
/// </summary>
void drawhighscoresUI()
{


drawboardhighscores();

drawhost();

}

void drawstoreUI()
{


drawboardstore();

drawhost();

}

void drawcodeentryUI()
{

drawboardcodeentry();

drawhost();

}


void drawstore2UI()
{


drawboardstore2();

drawhost();

}


void drawhelpUI()
{


drawboardhelp();

drawhost();

}

/// <summary>
/// Handles the options screen. Each hit toggles one persisted hs flag, plays the button sound and
/// saves. The cancel rectangle returns to the main menu.
/// </summary>
void checkoptionslinks(int mx, int my)
{
  int x;

  if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease))
  {
      mouseeventtype = 0;

      // The event has already been cleared, so a release that comes before the board is ready is
      // dropped rather than kept for later.
      if (!boardmainmenu.ready) return;

      for (x=0;x<menuentries[0];x++)
      {

         // Option buttons are hit-tested as rectangles centred on xloc/yloc, shifted right by
         // scafwd. The vertical test has no such shift.
         if ((mx>(boardmainmenu.xloc + scafwd + xloc[0,x]-xsize[0,x]/2)) && (mx<(boardmainmenu.xloc + xloc[0,x] + scafwd +xsize[0,x]/2)))
         {
            if ((my>(boardmainmenu.yloc+yloc[0,x]-ysize[0,x]/2)) && (my<(boardmainmenu.yloc+yloc[0,x]+ysize[0,x]/2)))
            {
               if (action[0,x] == actionoptionssound)
               {
                 hs.soundflag = !hs.soundflag;
               }
               if (action[0,x] == actionoptionsmusic)
               {
                 hs.musicflag = !hs.musicflag;
                 nextmusicid = soundidmenulooping;
                 maxvolume = 0.15f;
                 lastmusicid = 0;
               }
               if (action[0,x] == actionoptionsconfirm)
               {
                 hs.confirmflag = !hs.confirmflag;
               }
               // The sound and the save run for any button hit, even one whose action matches none
               // of the three options. The break stops at the first button hit.
               playsound(soundidbutton);
               savehs();
               break;
            }
         }

      }

      // Unlike the option buttons, the cancel rectangle is measured from its top-left corner. It
      // is tested even after an option button was hit, because the break above only leaves the
      // loop.
      if ((mx > (boardmainmenu.xloc + cancelxloc)) && (mx < (boardmainmenu.xloc + cancelxloc+cancelxsize)))
      {
          if ((my > (boardmainmenu.yloc + cancelyloc)) && (my<(boardmainmenu.yloc + cancelyloc + cancelysize)))
          {
            clearmenubutton();
            clearmenubuttonHL();

            gamestate = gamestatemainmenu;
            initmainmenu();

            playsound(soundidbutton);
          }
      }

   }
}


/// <summary>
/// Clears the event and does nothing else, so clicks made during this transition are discarded. The
/// mmbutton and catIN handlers below do the same.
/// </summary>
void checktransitionqINlinks(int mx,int my)
{


if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease))
{
    mouseeventtype = 0;

}

}


/// <summary>
/// Handles clicks while the result is pending. These rectangles use absolute coordinates, not ones
/// offset by the board. Panic cancels the answer, clears the answer highlights and reopens the
/// helpers; confirm starts the confirm timer.
/// </summary>
void checktransitionresultINlinks(int mx,int my)
{

if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease))
{
   mouseeventtype = 0;

   if (hs.confirmflag) // confirm and panic buttons shown
   {
      if ((mx > confirmxloc) && (mx < (confirmxloc+(textureconfirm[0].width*scale))))
      {
          if ((my > confirmyloc) && (my < (confirmyloc + textureconfirm[0].height*scale)) )
          {
             playsound(soundidconfirm);
             gamestate = gamestatetransitionconfirm;
             transitiontime = transitiontimeconfirm;
          }
       }
       if ((mx > panicxloc) && (mx < (panicxloc+(texturepanic[0].width*scale))))
       {
          if ((my > panicyloc) && (my < (panicyloc + texturepanic[0].height*scale)) )
          {
            playsound(soundidbuzzer);
            gamestate = gamestatetransitioncancel;
            transitiontime = transitiontimecancel;
            clearanswerbuttonHL();
            openhelpers();
          }
       }
   }
  else
  {
    // With confirmation turned off, only the panic button exists. Any release left of or at
    // panicxloc commits straight to the result. A release to the right of panicxloc but outside
    // the panic rectangle does nothing.
    if (mx > panicxloc) // only show panic
    {
       if (mx < (panicxloc+(texturepanic[0].width*scale)))
       {
          if ((my > panicyloc) && (my < (panicyloc + texturepanic[0].height*scale)) )
          {
             playsound(soundidbuzzer);
              gamestate = gamestatetransitioncancel;
              transitiontime = transitiontimecancel;
              clearanswerbuttonHL();
              openhelpers();
          }
       }
    }
    else // no confirm/panic - move to results
    {
        initresult();
    }
  }

}

}

/// <summary>
/// No cursor test is made, so a release anywhere skips the start transition and goes straight to
/// category selection.
/// </summary>
void checktransitionstartlinks(int mx,int my)
{
  if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease))
  {
      mouseeventtype = 0;

      // skip transition

      gamestate = gamestateselectcategory;

      // Both boards are re-initialised with fixed values, the main menu with -10000 values and the
      // play area at paxpos*scale, instead of being left mid-animation.
      boardmainmenu.init(-10000,-10000,0.0f,-10000,0.0f,-10000);

      boardplayarea.init(paxpos*scale,0.0f,0.0f,paxpos*scale,0.0f,0.0f);

  }

}

void checktransitionmmbuttonlinks(int mx,int my)
{

if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease))
{
    mouseeventtype = 0;
}
}

/// <summary>
/// A click skips the category-out animation. It does the same teardown as the end of
/// drawboardtransitioncatOUT, but then sets gamestate straight to gamestatequestion, so the
/// question-in reveal is skipped too.
/// </summary>
void checktransitioncatOUTlinks(int mx,int my)
{

    if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease))
    {
    	mouseeventtype = 0;
        clearcatbuttons();
        clearbrains();
        clearmenubuttonHL();
        gamestate = gamestatetransitionqin;



        inittransitionqIN();
        initnextquestion(nextquestionindex,0);

        gamestate = gamestatequestion;


        openhelpers();
	}

}

void checktransitioncatINlinks(int mx,int my)
{

if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease))
{
    mouseeventtype = 0;

}

}

/// <summary>
/// On the final score screen, the cancel rectangle (relative to boardplayarea) removes the effects
/// and the final message. It saves the typed name if a high score was set, then returns to the main
/// menu with its boards re-initialised and the menu loop playing.
/// </summary>
void checkfinalscorelinks(int mx,int my)
{

  if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease))
  {
       mouseeventtype = 0;

        if ((mx > (boardplayarea.xloc + cancelxloc)) && (mx < (boardplayarea.xloc + cancelxloc+cancelxsize)))
        {
          if ((my > (boardplayarea.yloc + cancelyloc)) && (my<(boardplayarea.yloc + cancelyloc + cancelysize)))
          {
            cleareffects();
            if (gobjFinalMsg != null)
            {
              // Clearing the reference after Destroy keeps the null check above true on later
              // presses.
              GameObject.Destroy(gobjFinalMsg,0);
              gobjFinalMsg = null;
            }

            if (havehighscore)
            {
              hs.name[currenthsindex] = strinputname;
              savehs();
            }


            gamestate = gamestatemainmenu;
            initmainmenu();

            boardmainmenu.init((int)(-textureboard1.width * scale)-scafwd,64.0f*scale,(textureboard1.width / 2.0f)*scale,0.0f,0.0f,(64.0f*scale));

            boardplayarea.init(paxpos*scale,0.0f,0.0f,paxpos*scale,-textureboard3.height/2.0f*scale,-(textureboard3.height*scale+scafht));

            playmusic(soundidmenulooping,0.15f,true);


          }
        }

     }

}

/// <summary>
/// Category buttons, effects and answer buttons are destroyed rather than hidden, so the next
/// screen must create them again. Their array entries are not set to null here.
/// </summary>
void clearcatbuttons()
{
  int x;

  for (x=0;x<11;x++)
  {

    if (gobjCatButton[x] != null) GameObject.Destroy(gobjCatButton[x],0);


  }

}

void cleareffects()
{
  int x;

  for (x=0;x<16;x++)
  {

    if (gobjEffects[x] != null) GameObject.Destroy(gobjEffects[x],0);


  }

}


void clearbrains()
{
  int x;
  // There are no null checks here, so both select-category sprites and all ten brain objects must
  // exist before this is called.
  gobjSelectCat[0].SetActive(false);
  gobjSelectCat[1].SetActive(false);

  for (x=0;x<5;x++)
  {
      gobjBrains[x,0].SetActive(false);
      gobjBrains[x,1].SetActive(false);


  }

}


void clearanswerbuttons()
{
  int x;

  for (x=0;x<6;x++)
  {

    if (gobjAnsButton[x] != null) GameObject.Destroy(gobjAnsButton[x],0);


  }

}

/// <summary>
/// Menu buttons, checkboxes and highlights are only deactivated, so they stay pooled for reuse.
/// </summary>
void clearmenubutton()
{
  int x;

  for (x = 0; x < 16; x++)
  {
    if (gobjMenuButton[x] != null) gobjMenuButton[x].SetActive(false);
  }

  for (x = 0; x < 8;x++)
  {
   if (gobjCheckbox[x,0] != null) gobjCheckbox[x,0].SetActive(false);
   if (gobjCheckbox[x,1] != null) gobjCheckbox[x,1].SetActive(false);
  }

}

void clearmenubuttonHL()
{
  int x;

  for (x = 0; x < 6; x++)
  {
    if (gobjMenuButtonHL[x] != null) gobjMenuButtonHL[x].SetActive(false);
  }

}



void clearanswerbuttonHL()
{
  int x;

  for (x = 0; x < 6; x++)
  {
    if (gobjAnsButtonHL[x] != null) gobjAnsButtonHL[x].SetActive(false);
  }

}


void clearhelperheads()
{
  int x;

  if (gobjHelperLight != null) gobjHelperLight.SetActive(false);

  // Loops over totalhelpers rather than a fixed count, unlike the other clear routines.
  for (x = 0; x < totalhelpers; x++)
  {
    if (gobjHelperHead[x] != null) gobjHelperHead[x].SetActive(false);
  }

}


void drawtransitioncatOUTUI()
{

drawboardtransitioncatOUT();

drawhost();

}

/// <summary>
/// qind is stored both as the category to highlight and as the question to load when the animation
/// ends. Both timers and counters are reset, and gamestate is switched so drawboardtransitioncatOUT
/// runs next.
/// </summary>
void inittransitioncatOUT(int qind)
{
    nextquestionindex = qind;
    currentcatind = qind;

    gamestate = gamestatetransitioncatout;
    transitionstate = 0;
    transitiontime = transitiontimecat;
    transitioncount = 0;
    transitiontime2 = transitiontimecat2;
    transitioncount2 = 0;

}

/// <summary>
/// The first step is timed with transitiontimecat; drawboardtransitionqIN reloads the timer with
/// transitiontimeq for the steps after it.
/// </summary>
void inittransitionqIN()
{
    gamestate = gamestatetransitionqin;
    transitionstate = 0;
    transitiontime = transitiontimecat;
    transitioncount = 0;

    openhelpers();
}


/// <summary>
/// Two-phase animation. First, transitiontime2 ticks transitioncount2 up to 6, stacking one more
/// highlight on the chosen category per tick. Once the count is 6, transitiontime ticks
/// transitioncount; each time it reaches 6 it wraps to 0 and transitionstate increments. When
/// transitionstate reaches 2 the category screen is torn down and the question-in transition
/// starts.
/// </summary>
void drawboardtransitioncatOUT()
{

int x,y;
float thex;
int butind,butind2;

		handlePAlights();

		transitiontime2 -= Time.deltaTime;
			if (transitiontime2 <=0 )
			{
			   transitiontime2 = transitiontimecat2;
			   transitioncount2++;
			   // Every tick of transitiontime2 after the sixth pushes transitioncount2 to 7,
			   // clamps it back to 6 and sets transitionstate to 1. This happens again on each
			   // later tick while this screen lasts.
			   if (transitioncount2 > 6)
			   {
			      transitioncount2 = 6;
			      transitionstate = 1;
			   }
			}


    if (transitioncount2 >= 6)
    {
      transitiontime -= Time.deltaTime;
			if (transitiontime <=0 )
			{
			   transitiontime = transitiontimecat;
			   transitioncount++;
			   if (transitioncount == 6)
			   {
			      transitioncount = 0;
			      transitionstate++;
			      if (transitionstate == 2)
			      {
			        clearcatbuttons();
			        clearbrains();
		            clearmenubuttonHL();
 		            gamestate = gamestatetransitionqin;


		            inittransitionqIN();
		            initnextquestion(nextquestionindex,0);
		            // The return skips the rest of the draw, because the objects it would position
		            // were just cleared or destroyed.
		            return;

			      }
			   }
			}
    }

    for (x=0; x < 5; x++)
    {

        gobjBrains[x,0].SetActive(false);
        gobjBrains[x,1].SetActive(false);
    }

		convertscreentodisplayxy(boardplayarea.xloc,boardplayarea.yloc+scafht,1);
		gobjBoards[2].transform.position = new Vector3(convx,convy, 100.0f);
		gobjBoards[2].SetActive(true);

		convertscreentodisplayxy(boardplayarea.xloc + (75.0f * scale),boardplayarea.yloc,1);
		gobjScaffold[0].transform.position = new Vector3(convx,convy, 105.0f);
		gobjScaffold[0].SetActive(true);

		convertscreentodisplayxy(boardplayarea.xloc + (textureboard3.width * scale-75.0f*scale-texturescaffold[0].width * scale),boardplayarea.yloc,1);
		gobjScaffold[1].transform.position = new Vector3(convx,convy, 105.0f);
		gobjScaffold[1].SetActive(true);


    for (x=0;x<menuentries[1];x++)
    {

       if (transitionstate == 0)
       {
             butind = 0;
             if (questionsactive[x] == 0)
             {
                 butind = 1;
             }
       }
       else
       {
             butind = 0;
             if (questionsactive[x] == 0)
             {
                 butind = 1;
             }
             y = x / 2 ;
             if (y <= transitioncount) butind = 2; // recent - hide
       }

       butind2 = 4;
       // The chosen category is always drawn normally with style 3, so it stays visible while its
       // row is hidden.
       if (x == currentcatind)
       {
           butind = 0;
           butind2 = 3;
       }

       if (butind == 0)
       {
           drawcategorybox(x,boardplayarea.xloc + xloc[1,x],boardplayarea.yloc + yloc[1,x],xsize[1,x],text[1,x],butind2,false);
       }
       else if (butind == 1)
       {
           drawcategorybox(x,boardplayarea.xloc + xloc[1,x],boardplayarea.yloc + yloc[1,x],xsize[1,x],text[1,x],butind2,true);
       }
       else
       {
           gobjCatButton[x].SetActive(false);
       }
    }


        // One highlight per tick of transitioncount2, all placed on the chosen category. The
        // offset uses the plain button texture's size. Because x/6 is integer division, z stays 45
        // for indices 0–5.
        for (x=0;x<transitioncount2;x++)
        {
             if (gobjMenuButtonHL[x] == null)
             {
                gobjMenuButtonHL[x] =new GameObject();
                gobjMenuButtonHL[x].name = "Cat Button HL " + x;
                gobjMenuButtonHL[x].AddComponent<SpriteRenderer>();
                gobjMenuButtonHL[x].GetComponent<SpriteRenderer>().sprite = new Sprite();

                Rect sprrect;
                Vector2 sprp;

                sprp = new Vector2(0.0f,1.0f);
                sprrect = new Rect(0.0f,0.0f,texturebuttonmenuHL[0].width,texturebuttonmenuHL[0].height);

                gobjMenuButtonHL[x].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuttonmenuHL[0],sprrect,sprp,1);

                gobjMenuButtonHL[x].transform.localScale =new Vector3(scale,scale,0);
                  gobjMenuButtonHL[x].SetActive(false);


             }

  		     convertscreentodisplayxy(boardplayarea.xloc + xloc[1,currentcatind]-texturebuttonmenu[0].width*scale/2,boardplayarea.yloc + yloc[1,currentcatind]-texturebuttonmenu[0].height*scale/2,1);
  		     gobjMenuButtonHL[x].transform.position = new Vector3(convx,convy, 45+x/6);
		     gobjMenuButtonHL[x].SetActive(true);
             gobjMenuButtonHL[x].GetComponent<Renderer>().material.color = new Color(0.55f,0.77f,0.24f,1.0f);

         }


    for (x=0;x<5;x++)
    {
       // There is one brain per pair of categories, centred horizontally between the two. It is
       // dimmed to 0.25 alpha when both categories are inactive, and hidden row by row like the
       // buttons.
       thex = boardplayarea.xloc + xloc[1,x*2]+(xloc[1,x*2+1]-xloc[1,x*2])/2.0f;

       butind = 0;
       if (transitionstate == 0)
       {
             butind = 0;
             if ((questionsactive[x*2] == 0) && (questionsactive[x*2+1] == 0))
             {
                 butind = 1;
             }
       }
       else
       {
             butind = 0;
             if ((questionsactive[x*2] == 0) && (questionsactive[x*2+1] == 0))
             {
                 butind = 1;
             }
             y = x ;
             if (y <= transitioncount) butind = 2;
       }

       // For the first brain, a quarter of the texture size is subtracted instead of a half.
       if (x == 0) convertscreentodisplayxy(thex-texturelevels[x,0].width*scale/4,boardplayarea.yloc+yloc[1,x*2]-texturelevels[x,0].height*scale/4,1);
       else convertscreentodisplayxy(thex-texturelevels[x,0].width*scale/2,boardplayarea.yloc+yloc[1,x*2]-texturelevels[x,0].height*scale/2,1);

       if (butind == 0)
       {
            gobjBrains[x,0].GetComponent<Renderer>().material.color = new Color(1.0f,1.0f,1.0f,1.0f);
            gobjBrains[x,0].transform.position = new Vector3(convx,convy, 94.0f);
            gobjBrains[x,0].SetActive(true);
       }
       else if (butind == 1)
       {
            gobjBrains[x,0].GetComponent<Renderer>().material.color = new Color(1.0f,1.0f,1.0f,0.25f);
            gobjBrains[x,0].transform.position = new Vector3(convx,convy, 94.0f);
            gobjBrains[x,0].SetActive(true);
       }
       else
       {
            gobjBrains[x,0].SetActive(false);
       }
    }


}




/// <summary>
/// Reverses the category-out animation: every transitiontimecat seconds, one more row of category
/// buttons and brains is revealed. When transitioncount reaches 6, transitionstate becomes 1 and
/// gamestate moves to category selection.
/// </summary>
void drawboardtransitioncatIN()
{

int x,butind,butind2;
float thex;

   handlePAlights();

   transitiontime -= Time.deltaTime;
	if (transitiontime <=0 )
	{
	   transitiontime = transitiontimecat;
	   transitioncount++;
	   if (transitioncount == 6)
	   {
	      transitioncount = 0;
	      transitionstate++;
	      if (transitionstate == 1)
	       {
			// Setting transitioncount to 6 after it wraps keeps every row (rows 0–4 for 5 brains)
			// passing the x/2 <= transitioncount test, so nothing disappears on the last frame.
			transitioncount  = 6;

		      gamestate = gamestateselectcategory;
        } // done
	   }
	}


          for (x=0; x < 5; x++)
          {
             gobjBrains[x,0].SetActive(false);
             gobjBrains[x,1].SetActive(false);
          }

            convertscreentodisplayxy(boardplayarea.xloc,boardplayarea.yloc+scafht,1);
		gobjBoards[2].transform.position = new Vector3(convx,convy, 100.0f);
		gobjBoards[2].SetActive(true);

		convertscreentodisplayxy(boardplayarea.xloc + (75.0f * scale),boardplayarea.yloc,1);
		gobjScaffold[0].transform.position = new Vector3(convx,convy, 105.0f);
		gobjScaffold[0].SetActive(true);

		convertscreentodisplayxy(boardplayarea.xloc + (textureboard3.width * scale-75.0f*scale-texturescaffold[0].width * scale),boardplayarea.yloc,1);
		gobjScaffold[1].transform.position = new Vector3(convx,convy, 105.0f);
		gobjScaffold[1].SetActive(true);


  // The select-category banner shows sprite 0 for the first two steps and sprite 1 after that.
  if (transitioncount < 2)
  {
   convertscreentodisplayxy(boardplayarea.xloc + (textureboard3.width-textureselectcat[0].width)*scale/2,boardplayarea.yloc+scafht+selectcatoffset*scale,1);
   	    gobjSelectCat[0].transform.position = new Vector3(convx,convy,98);
		    gobjSelectCat[0].SetActive(true);
		    gobjSelectCat[1].SetActive(false);
  }
  else
  {
  convertscreentodisplayxy(boardplayarea.xloc + (textureboard3.width-textureselectcat[0].width)*scale/2,boardplayarea.yloc+scafht+selectcatoffset*scale,1);
   	    gobjSelectCat[1].transform.position = new Vector3(convx,convy,98);
		    gobjSelectCat[1].SetActive(true);
		    gobjSelectCat[0].SetActive(false);
  }



for (x=0;x<menuentries[1];x++)
{
   // Each button is deactivated first and redrawn only if its row is revealed. For example, at
   // transitioncount 1, buttons 0–3 and brains 0–1 are shown.
   if (gobjCatButton[x] != null) gobjCatButton[x].SetActive(false);
   if ((x/2) <=transitioncount)
   {
     butind = 0;
     butind2 = 4;

      if (questionsactive[x] == 0)
             {
                 butind = 1;
             }

      if (butind == 0)
      {
         drawcategorybox(x,boardplayarea.xloc + xloc[1,x],boardplayarea.yloc + yloc[1,x],xsize[1,x],text[1,x],butind2,false);
      }
      else if (butind == 1)
      {
         drawcategorybox(x,boardplayarea.xloc + xloc[1,x],boardplayarea.yloc + yloc[1,x],xsize[1,x],text[1,x],butind2,true);
      }

   }
}

 for (x=0;x<5;x++)
 {
   	    thex = boardplayarea.xloc + xloc[1,x*2]+(xloc[1,x*2+1]-xloc[1,x*2])/2.0f;

     butind2 = 0;
     if (x <= transitioncount)
     {

          if ((questionsactive[x*2] == 0) && (questionsactive[x*2+1] == 0))
          {
             butind2 = 1;
          }

         if (x == 0) convertscreentodisplayxy(thex-texturelevels[x,0].width*scale/4,boardplayarea.yloc+yloc[1,x*2]-texturelevels[x,0].height*scale/4,1);
         else convertscreentodisplayxy(thex-texturelevels[x,0].width*scale/2,boardplayarea.yloc+yloc[1,x*2]-texturelevels[x,0].height*scale/2,1);
         if (butind2 == 0)
         {
                gobjBrains[x,0].GetComponent<Renderer>().material.color = new Color(1.0f,1.0f,1.0f,1.0f);
         }
         else
         {
                gobjBrains[x,0].GetComponent<Renderer>().material.color = new Color(1.0f,1.0f,1.0f,0.25f);
         }
         gobjBrains[x,0].transform.position = new Vector3(convx,convy, 94.0f);
         gobjBrains[x,0].SetActive(true);
     }
 }




}


void drawtransitionqINUI()
{

   // Helpers are handled before the board is drawn in both UI routines below.
   handlehelpers();

   drawboardtransitionqIN();

   drawhost();

}


void drawtransitionresultIN()
{
}


void drawtransitionresultINUI()
{

  handlehelpers();

  drawboardtransitionresultIN();

  // The confirm/panic buttons are drawn over the board but under the host.
  drawconfirmpanicbuttons();

  drawhost();
}

/// <summary>
/// Reveals the question step by step, one step every transitiontimeq seconds: the text appears from
/// count 1, and from count 2 one more answer appears per step. When transitioncount reaches 8,
/// transitionstate becomes 1, the count is held at 8, gamestate moves to the live question and the
/// helpers open.
/// </summary>
void drawboardtransitionqIN()
{

int x,y;

		handlePAlights();

		transitiontime -= Time.deltaTime;
		if (transitiontime <= 0)
			{
			   transitiontime = transitiontimeq;
			   transitioncount++;
			   if (transitioncount == 8)
			   {
			      transitioncount = 0;
			      transitionstate++;
			         if (transitionstate == 1)
   					 {
						transitioncount = 8;
						gamestate = gamestatequestion;
						openhelpers();
     				}
			   }
			}


		convertscreentodisplayxy(boardplayarea.xloc,boardplayarea.yloc+scafht,1);
		gobjBoards[2].transform.position = new Vector3(convx,convy, 100.0f);
		gobjBoards[2].SetActive(true);

		convertscreentodisplayxy(boardplayarea.xloc + (75.0f * scale),boardplayarea.yloc,1);
		gobjScaffold[0].transform.position = new Vector3(convx,convy, 105.0f);
		gobjScaffold[0].SetActive(true);

		convertscreentodisplayxy(boardplayarea.xloc + (textureboard3.width * scale-75.0f*scale-texturescaffold[0].width * scale),boardplayarea.yloc,1);
		gobjScaffold[1].transform.position = new Vector3(convx,convy, 105.0f);
		gobjScaffold[1].SetActive(true);

		float qbx;
		float qby;

		qbx = (textureboard3.width-texturequestion.width)/2 * scale + paxpos*scale;
		qby = scafht + qboxoffset*scale;

		convertscreentodisplayxy(qbx,qby,1);
		gobjQuestion.transform.position = new Vector3(convx,convy, 75.0f);
		gobjQuestion.GetComponent<Renderer>().material.color = new Color(1.0f,1.0f,1.0f,1.0f);
		gobjQuestion.SetActive(true);



    if (transitioncount > 0)
    {

           float qx;
           float qy;
           qx = texturequestion.width * scale - 120 * scale;
		   qy = texturequestion.height * scale - 60 * scale;


		gettextblocksize(questionstr,basefontsize,qx);

		if (size.y < qy)
		{
		    qy = texturequestion.height * scale / 2;
		    qy = qy - size.y/2;
		    drawtextblock(questionstr,boardplayarea.xloc + qbx + 60 * scale + qx/2,boardplayarea.yloc  + qby + qy,basefontsize,qx,true,Color.white);
		}
		else
		{
		      gettextblocksize(questionstr,questionfontsize*basefontsize,qx);
		      qy = texturequestion.height * scale / 2;
		      qy = qy - size.y/2;
		      drawtextblock(questionstr,boardplayarea.xloc + qbx + 60 * scale + qx/2,boardplayarea.yloc + qby + qy,questionfontsize*basefontsize,qx,true,Color.white);
		}


    }
    if (transitioncount > 1)
    {

        // The number of answers shown is one less than the count, capped at menuentries[2]. For
        // example, count 3 shows answers 0 and 1.
        y = transitioncount - 1;
        if (y > menuentries[2]) y = menuentries[2];

		// DRAW ANSWER BUTTONS

		for (x = 0; x < y; x++)
		{
		  int butind;

		  butind = 4;

		  // During the reveal every answer is drawn undimmed, whatever answersactive holds.
		  drawanswerbox(x,boardplayarea.xloc + xloc[2,x],boardplayarea.yloc + yloc[2,x],xsize[2,x],text[2,x],butind,false);
		  GUI.color = new Color(1.0f,1.0f,1.0f,1.0f);

		}
    }


   drawhelpersicons(boardplayarea.xloc,boardplayarea.yloc+scafht);

}


}

/*
 * Runs the answer-reveal phase of a quiz round and the transitions out of the main menu. After an
 * answer is picked, inittransitionresult arms a timed reveal and drawboardtransitionresultIN
 * advances it frame by frame until initresult scores the answer. drawboardresult then plays popups
 * and confetti before moving on to the next category or to the final score. The transition timers
 * and counters (transitiontime, transitioncount and their "2" twins) are shared: each init method
 * resets them and the matching per-frame draw method consumes them, so an init must run before its
 * draw loop starts. Helper panels slide through a small numeric state machine.
 */
using UnityEngine;
using System;

public partial class maingame : MonoBehaviour{

	/// <summary>
	/// Steps each of the three helper panels by state: 1 moves down at helpersspd*scale per second
	/// and becomes 2 once clamped at (texture height - 15)*scale; 3 moves back up and becomes 0
	/// once clamped at 0. For example, a height of 115 at scale 1 stops at 100. States 0 and 2 do
	/// not move, and multiplying by Time.deltaTime keeps the speed independent of frame rate.
	/// </summary>
	void handlehelpers(){
		for(int i=0;i<3;i++){
			if(helpersstate[i]==1){
				helpersypos[i]+=(helpersspd[i]*scale)*Time.deltaTime;
				if(helpersypos[i]>(texturehelper[i].height-15)*scale){
					helpersypos[i]=(texturehelper[i].height-15)*scale;
					helpersstate[i]=2;
				}
			}
			if(helpersstate[i]==3){
				helpersypos[i]-=(helpersspd[i]*scale)*Time.deltaTime;
				if(helpersypos[i]<0){
					helpersypos[i]=0;
					helpersstate[i]=0;
				}
			}
		}
	}
	
	/// <summary>
	/// Only helpers flagged in helpersactive start opening; inactive ones keep their current state.
	/// </summary>
	void openhelpers(){
		for(int i=0;i<3;i++){
			if(helpersactive[i]==1){
				helpersstate[i]=1;
			}
		}
	}
	/// <summary>
	/// Sets all three helpers closing, active or not; a helper already at 0 clamps and returns to
	/// state 0 on the next handlehelpers call.
	/// </summary>
	void closehelpers(){
		for(int i=0;i<3;i++){
				helpersstate[i]=3;
		}
	}
	/// <summary>
	/// Scores the answer stored by inittransitionresult. A correct answer advances currentprogress
	/// and clears that question's questionsactive entry. Reaching 10 correct answers turns off
	/// every helper. Either way it switches to the result state with fresh timers.
	/// </summary>
	void initresult(){
		if(selectedanswer==correctanswerind){
			correctwrong=1;
			currentprogress++;
			questionsactive[currentquestion]=0;
			if(currentprogress==10){
				for(int j=0;j<3;j++){
					helpersactive[j]=0;
				}
			}
		} else {
			correctwrong=0;
		}
		initlightpatternPArnd();
		gamestate=gamestateresult;
		transitionstate=0;
		// A near-zero first interval makes drawboardresult fire its first step, the popup, almost
		// at once.
		transitiontime=0.01f;
		transitioncount=0;
		transitiontime2=timeresult2;
		transitioncount2=0;
		if(correctwrong==1){
			// Integer division picks a rising sound every two correct answers: progress 1 or 2
			// gives offset 0, 3 or 4 gives 1, and 10 gives 4.
			playsound(soundidselect1+((currentprogress-1)/2));
		}else{
			playsound(soundidwrong);
		}
		clearhost();
	}
	
	/// <summary>
	/// Begins the reveal for answer index ch. The index is stored both as chosenanswerind (used for
	/// drawing) and selectedanswer (used by initresult). It closes the helpers, resets the timers,
	/// starts the host animation and places the confirm/panic buttons below the screen so they can
	/// slide in.
	/// </summary>
	void inittransitionresult(int ch){
		chosenanswerind=ch;
		resultautotime=CurrentTimeMillis();
		closehelpers();
	
		transitionstate=0;
		transitiontime=transitiontimeresult;
		transitioncount=0;
		transitiontime2=transitiontimeresult2;
		transitioncount2=0;
		selectedanswer = ch;
		gamestate=gamestatetransitionresultin;
		initlightpatternPA(1);
		
		// The integer overload of Random.Range excludes its maximum, so this yields 0 to 4, one
		// per host line below.
		int randtext=UnityEngine.Random.Range(0,5);
		string text1,text2;
		if(randtext==0){
			text1="You are...    ";
			text2="";
		}else if(randtext==1){
			text1="Let's take ";
			text2="a look...";
		}else if(randtext==2){
			text1="I think that's...";
			text2="";
		}else if(randtext==3){
			text1="I don't ";
			text2="believe it...";
		}else {
			text1="Is that a guess?";
			text2="";
		}
		inithostanimation(animpatternlookcard,text1,text2,"","",text1+text2,0,true);
		
		// With confirmflag set, the confirm button sits left of centre and panic right of centre,
		// each a quarter texture width from the middle; otherwise panic alone is centred. Both
		// start at Screen.height, the bottom edge in GUI coordinates. The speed covers one
		// confirm-texture height in 0.25 seconds.
		if(hs.confirmflag){
			confirmxloc=Screen.width/2-textureconfirm[0].width*scale-textureconfirm[0].width*scale/4;
			confirmyloc=Screen.height;
			panicxloc=Screen.width/2+texturepanic[0].width*scale/4;
			panicyloc=Screen.height;
			panicyspd=(textureconfirm[0].height*scale)/0.25f;
		} else {
			panicxloc=Screen.width/2-texturepanic[0].width*scale/2;
			panicyloc=Screen.height;
			panicyspd=(textureconfirm[0].height*scale)/0.25f;
		}
	}
	
	/// <summary>
	/// Slides the panic button up until its top rests at Screen.height minus its scaled height,
	/// clamping so a large deltaTime cannot overshoot. The confirm button then copies its y.
	/// </summary>
	void drawconfirmpanicbuttons(){
		if(panicyloc>(Screen.height-texturepanic[0].height*scale)){
			panicyloc=panicyloc-panicyspd*Time.deltaTime;
			if(panicyloc<(Screen.height-texturepanic[0].height*scale)){
				panicyloc=(Screen.height-texturepanic[0].height*scale);
			}
		}
		confirmyloc=panicyloc;
		
		if(hs.confirmflag){
			// Texture index 1 is drawn while the game is in the confirm transition (and, below,
			// the cancel transition); index 0 is drawn otherwise.
			if(gamestate==gamestatetransitionconfirm){
				GUI.DrawTexture(new Rect(confirmxloc, confirmyloc, textureconfirm[0].width*scale, textureconfirm[0].height*scale), textureconfirm[1], ScaleMode.StretchToFill, true, 0);
			} else {
				GUI.DrawTexture(new Rect(confirmxloc, confirmyloc, textureconfirm[0].width*scale, textureconfirm[0].height*scale), textureconfirm[0], ScaleMode.StretchToFill, true, 0);			
			}
		}
		if(gamestate==gamestatetransitioncancel){
			GUI.DrawTexture(new Rect(panicxloc, panicyloc, texturepanic[0].width*scale, texturepanic[0].height*scale), texturepanic[1], ScaleMode.StretchToFill, true, 0);
		} else {
			GUI.DrawTexture(new Rect(panicxloc, panicyloc, texturepanic[0].width*scale, texturepanic[0].height*scale), texturepanic[0], ScaleMode.StretchToFill, true, 0);			
		}
	}
	
	/// <summary>
	/// Per-frame draw of the reveal. transitioncount2 ticks every transitiontimeresult2 seconds,
	/// capped at 6, and sets how many highlight objects are shown. transitioncount ticks every
	/// transitiontimeresult seconds and rolls over every 6 ticks into transitionstate.
	/// </summary>
	void drawboardtransitionresultIN(){
		handlePAlights();
		
		if(gamestate==gamestatetransitionresultin){
			transitiontime2-=Time.deltaTime;
			if(transitiontime2<=0){
				transitiontime2=transitiontimeresult2;
				transitioncount2++;
				if(transitioncount2>6){
					transitioncount2=6;
				}
			}
			transitiontime-=Time.deltaTime;
			if(transitiontime<=0){
				transitiontime=transitiontimeresult;
				transitioncount++;
				if(transitioncount==6){
					transitioncount=0;
					transitionstate++;
					// Without the confirm option, the result is scored on the third rollover and
					// the method returns before drawing this frame. With it, scoring waits for the
					// confirm state.
					if(transitionstate==3 && !hs.confirmflag){
						initresult();
						return;
					}
				}
			}
		}else if(gamestate==gamestatetransitioncancel){
			transitiontime-=Time.deltaTime;
			if(transitiontime<=0){
				// Cancel returns to the question once its timer runs out; there is no return, so
				// this frame still draws the reveal layout.
				gamestate=gamestatequestion;
			}
		}else if(gamestate==gamestatetransitionconfirm){
			transitiontime-=Time.deltaTime;
			if(transitiontime<=0){
				initresult();
			}
		}
		// convertscreentodisplayxy writes convx/convy, so each position must be read right after
		// its own call and before the next conversion.
		convertscreentodisplayxy(boardplayarea.xloc,boardplayarea.yloc+scafht,1.0f);
		gobjBoards[2].transform.position = new Vector3(convx,convy,100);
		gobjBoards[2].SetActive(true);
		
		convertscreentodisplayxy(boardplayarea.xloc+75*scale,boardplayarea.yloc,1.0f);
		gobjScaffold[0].transform.position = new Vector3(convx,convy,105);
		gobjScaffold[0].SetActive(true);
		convertscreentodisplayxy(boardplayarea.xloc+textureboard3.width*scale-75*scale-texturescaffold[0].width*scale,boardplayarea.yloc,1.0f);
		gobjScaffold[1].transform.position = new Vector3(convx,convy,105);
		gobjScaffold[1].SetActive(true);
		
		// Centres the question box on the board horizontally, shifted by paxpos, and sets it below
		// the scaffold by qboxoffset.
		float qbx=((textureboard3.width-texturequestion.width)/2)*scale+(paxpos*scale);
		float qby=scafht+qboxoffset*scale;
		convertscreentodisplayxy(qbx,qby,1.0f);
		gobjQuestion.transform.position = new Vector3(convx,convy,75);
		gobjQuestion.GetComponent<Renderer>().material.color = new Color( 1.0f,1.0f,1.0f,1.0f);
		gobjQuestion.SetActive(true);
		
		float qbwd=texturequestion.width*scale-120*scale;
		float qbht=texturequestion.height*scale-60*scale;
		// gettextblocksize fills size. If the text fits the inner height at the base font, it is
		// vertically centred at that size; otherwise it is measured again at questionfontsize
		// times the base size and centred using that height.
		gettextblocksize(questionstr,basefontsize,qbwd);
		
		GUI.color=new Color(1,1,1,1);
		if(size.y<qbht){
			qbht=texturequestion.height*scale/2;
			qbht-=size.y/2;
			drawtextblock(questionstr,boardplayarea.xloc+qbx+60*scale+qbwd/2,boardplayarea.yloc+qby+qbht,basefontsize,qbwd,true,Color.white);
		}else{
			gettextblocksize(questionstr,questionfontsize*basefontsize,qbwd);
			qbht=texturequestion.height*scale/2;
			qbht-=size.y/2;
			drawtextblock(questionstr,boardplayarea.xloc+qbx+60*scale+qbwd/2,boardplayarea.yloc+qby+qbht,questionfontsize*basefontsize,qbwd,true,Color.white);
		}
		
		GUI.color=new Color(1,1,1,1);
		// Unchosen answers are drawn faded to alpha 0.2 and the chosen one at full opacity.
		// GUI.color is reset after each so later GUI drawing is not tinted.
		for(int i=0;i<menuentries[2];i++){
			int butind = 4;
			gobjAnsButton[i].SetActive(false);
			if(i!=chosenanswerind){
				GUI.color=new Color(1,1,1,0.2f);
				drawanswerbox(i, boardplayarea.xloc+xloc[2,i], boardplayarea.yloc+yloc[2,i], xsize[2,i], text[2,i],butind,true);
			}else{
				GUI.color=new Color(1,1,1,1);
				drawanswerbox(i, boardplayarea.xloc+xloc[2,i], boardplayarea.yloc+yloc[2,i], xsize[2,i], text[2,i],butind,false);
			}
			GUI.color=new Color(1,1,1,1);
		}		
		
		// All six highlights are hidden first, then the first transitioncount2 are re-enabled, so
		// the number shown grows by one per tick up to six.
		for(int i=0;i<6;i++){
			gobjAnsButtonHL[i].SetActive(false);
		}
		
		for(int j=0;j<transitioncount2;j++){
			// Highlights are created on first use. The sprite pivot (0,1) anchors the top-left
			// corner, and the position is offset by half the scaled texture so the highlight
			// centres on the chosen answer's location.
			if(gobjAnsButtonHL[j]==null){
				gobjAnsButtonHL[j]= new GameObject();
				gobjAnsButtonHL[j].name="Answer Button HL "+j;
				gobjAnsButtonHL[j].AddComponent<SpriteRenderer>();
				gobjAnsButtonHL[j].GetComponent<SpriteRenderer>().sprite =new Sprite();
				Rect rect=new Rect(0,0, texturebuttonanswerHL[0].width, texturebuttonanswerHL[0].height);
				Vector2 pivot=new Vector2(0,1);
				gobjAnsButtonHL[j].GetComponent<SpriteRenderer>().sprite=Sprite.Create(texturebuttonanswerHL[0],rect,pivot,1f);
				gobjAnsButtonHL[j].transform.localScale=new Vector3(scale,scale,0);	
				gobjAnsButtonHL[j].SetActive(false);
			}
			convertscreentodisplayxy(boardplayarea.xloc+xloc[2,chosenanswerind]-((texturebuttonanswerHL[0].width*scale)/2),
				boardplayarea.yloc+yloc[2,chosenanswerind]-((texturebuttonanswerHL[0].height*scale)/2),1.0f);
			gobjAnsButtonHL[j].transform.position = new Vector3(convx,convy,95);
			gobjAnsButtonHL[j].SetActive(true);
			gobjAnsButtonHL[j].GetComponent<Renderer>().material.color = new Color( 0.55f,0.77f,0.24f,1f);	
		}
		drawhelpersicons(boardplayarea.xloc,boardplayarea.yloc+scafht);
	}
	
	/// <summary>
	/// Same layout as the reveal, but everything is dimmed to alpha 0.1, all six highlights are
	/// shown, and no timers run. The question sits at depth 95 rather than 75.
	/// </summary>
	void drawboardtransitionresultDONE(){
		
		convertscreentodisplayxy(boardplayarea.xloc,boardplayarea.yloc+scafht,1.0f);
		gobjBoards[2].transform.position = new Vector3(convx,convy,100);
		gobjBoards[2].SetActive(true);
		
		convertscreentodisplayxy(boardplayarea.xloc+75*scale,boardplayarea.yloc,1.0f);
		gobjScaffold[0].transform.position = new Vector3(convx,convy,105);
		gobjScaffold[0].SetActive(true);
		convertscreentodisplayxy(boardplayarea.xloc+textureboard3.width*scale-75*scale-texturescaffold[0].width*scale,boardplayarea.yloc,1.0f);
		gobjScaffold[1].transform.position = new Vector3(convx,convy,105);
		gobjScaffold[1].SetActive(true);
		
		float qbx=((textureboard3.width-texturequestion.width)/2)*scale+(paxpos*scale);
		float qby=scafht+qboxoffset*scale;
		convertscreentodisplayxy(qbx,qby,1.0f);
		gobjQuestion.transform.position = new Vector3(convx,convy,95);
		gobjQuestion.GetComponent<Renderer>().material.color = new Color( 1.0f,1.0f,1.0f,0.1f);
		gobjQuestion.SetActive(true);
		
		float qbwd=texturequestion.width*scale-120*scale;
		float qbht=texturequestion.height*scale-60*scale;
		gettextblocksize(questionstr,basefontsize,qbwd);
		
		GUI.color=new Color(1,1,1,0.1f);
		if(size.y<qbht){
			qbht=texturequestion.height*scale/2;
			qbht-=size.y/2;
			drawtextblock(questionstr,boardplayarea.xloc+qbx+60*scale+qbwd/2,boardplayarea.yloc+qby+qbht,basefontsize,qbwd,true,Color.white);
		}else{
			gettextblocksize(questionstr,questionfontsize*basefontsize,qbwd);
			qbht=texturequestion.height*scale/2;
			qbht-=size.y/2;
			drawtextblock(questionstr,boardplayarea.xloc+qbx+60*scale+qbwd/2,boardplayarea.yloc+qby+qbht,questionfontsize*basefontsize,qbwd,true,Color.white);
		}
		
		GUI.color=new Color(1,1,1,1);
		for(int i=0;i<menuentries[2];i++){
			int butind=4;
			gobjAnsButton[i].SetActive(false);
			if(i!=chosenanswerind){
				GUI.color=new Color(1,1,1,0.2f);
				drawanswerbox(i, boardplayarea.xloc+xloc[2,i], boardplayarea.yloc+yloc[2,i], xsize[2,i], text[2,i],butind,true);
			}else{
				GUI.color=new Color(1,1,1,0.1f);
				drawanswerbox(i, boardplayarea.xloc+xloc[2,i], boardplayarea.yloc+yloc[2,i], xsize[2,i], text[2,i],butind,false);
			}
			GUI.color=new Color(1,1,1,1);
		}		
		
		for(int i=0;i<6;i++){
			gobjAnsButtonHL[i].SetActive(false);
		}
		
		for(int j=0;j<6;j++){
			if(gobjAnsButtonHL[j]==null){
				gobjAnsButtonHL[j]= new GameObject();
				gobjAnsButtonHL[j].name="Answer Button HL "+j;
				gobjAnsButtonHL[j].AddComponent<SpriteRenderer>();
				gobjAnsButtonHL[j].GetComponent<SpriteRenderer>().sprite =new Sprite();
				Rect rect=new Rect(0,0, texturebuttonanswerHL[0].width, texturebuttonanswerHL[0].height);
				Vector2 pivot=new Vector2(0,1);
				gobjAnsButtonHL[j].GetComponent<SpriteRenderer>().sprite=Sprite.Create(texturebuttonanswerHL[0],rect,pivot,1f);
				gobjAnsButtonHL[j].transform.localScale=new Vector3(scale,scale,0);	
				gobjAnsButtonHL[j].SetActive(false);
			}
			convertscreentodisplayxy(boardplayarea.xloc+xloc[2,chosenanswerind]-((texturebuttonanswerHL[0].width*scale)/2),
				boardplayarea.yloc+yloc[2,chosenanswerind]-((texturebuttonanswerHL[0].height*scale)/2),1.0f);
			gobjAnsButtonHL[j].transform.position = new Vector3(convx,convy,95);
			gobjAnsButtonHL[j].SetActive(true);
			gobjAnsButtonHL[j].GetComponent<Renderer>().material.color = new Color( 0.55f,0.77f,0.24f,0.1f);	
		}
		drawhelpersicons(boardplayarea.xloc,boardplayarea.yloc+scafht);
	}
	
	/// <summary>
	/// Advances one step every timeresult seconds. Step 1 shows a correct or wrong popup in effect
	/// slot 0.
	/// </summary>
	void drawboardresult(){
		handlePAlights();
		transitiontime2-=Time.deltaTime;
		if(transitiontime2<=0){
			transitiontime2=timeresult2;
			transitioncount2++;
		}
		transitiontime-=Time.deltaTime;
		if(transitiontime<=0){
			transitiontime=timeresult;
			transitioncount++;
			
			if(transitioncount==1){
				if(chosenanswerind==correctanswerind){
					convertscreentodisplayxy(boardplayarea.xloc+textureboard3.width/2*scale,boardplayarea.yloc+textureboard3.height/2*scale+scafht,1f);
					createeffect(0,"correctpopup",boardplayarea.xloc+textureboard3.width/2*scale,boardplayarea.yloc+textureboard3.height/2*scale+scafht,90);
				} else {
					convertscreentodisplayxy(boardplayarea.xloc+textureboard3.width/2*scale,boardplayarea.yloc+textureboard3.height/2*scale+scafht,1f);
					createeffect(0,"wrongpopup",boardplayarea.xloc+textureboard3.width/2*scale,boardplayarea.yloc+textureboard3.height/2*scale+scafht,90);
				}
			} else if(transitioncount==2){
				// On a correct answer, step 2 spawns confetti in slots 1 to 4 and bumps the
				// counter past 3, so the correct marker appears in the same frame. Each piece
				// lands within -200..200 scaled units horizontally and -350..50 vertically around
				// the board centre.
				if(chosenanswerind==correctanswerind){
					for(int i=0;i<4;i++){
						float ecx,ecy;
						ecx=UnityEngine.Random.Range(0, 400*scale);
						ecx-=200*scale;
						ecx+=boardplayarea.xloc+textureboard3.width/2*scale;
						ecy=UnityEngine.Random.Range(0, 400*scale);
						ecy-=350*scale;
						ecy+=textureboard3.height/2*scale+scafht;
						createeffect(i+1,"confetti2d",ecx,ecy,19);
					}
					transitioncount++;
				}
			} else if(transitioncount>9){
				clearresultscreen();
				if(chosenanswerind==correctanswerind){
					
					
					if(currentprogress==11){
						initfinalscore();
					}else{
						inittransitioncatIN();
					}
				}else{
					initfinalscore();
				}
				return;
			}
		}
		
		// From step 3 onward, the correct or wrong object is centred on the board at depth 85.
		if(transitioncount>2){
			if(chosenanswerind==correctanswerind){
				convertscreentodisplayxy(boardplayarea.xloc+textureboard3.width/2*scale-texturecorrect.width/2*scale,boardplayarea.yloc+textureboard3.height/2*scale-texturecorrect.height/2*scale+scafht,1f);	
				gobjCorrect.transform.position = new Vector3(convx,convy,85);
				gobjCorrect.SetActive(true);
				
			} else {
				convertscreentodisplayxy(boardplayarea.xloc+textureboard3.width/2*scale-texturewrong.width/2*scale,boardplayarea.yloc+textureboard3.height/2*scale-texturewrong.height/2*scale+scafht,1f);	
				gobjWrong.transform.position = new Vector3(convx,convy,85);
				gobjWrong.SetActive(true);
			}
		}
		
		convertscreentodisplayxy(boardplayarea.xloc,boardplayarea.yloc+scafht,1.0f);
		gobjBoards[2].transform.position = new Vector3(convx,convy,100);
		gobjBoards[2].SetActive(true);
		
		convertscreentodisplayxy(boardplayarea.xloc+75*scale,boardplayarea.yloc,1.0f);
		gobjScaffold[0].transform.position = new Vector3(convx,convy,105);
		gobjScaffold[0].SetActive(true);
		convertscreentodisplayxy(boardplayarea.xloc+textureboard3.width*scale-75*scale-texturescaffold[0].width*scale,boardplayarea.yloc,1.0f);
		gobjScaffold[1].transform.position = new Vector3(convx,convy,105);
		gobjScaffold[1].SetActive(true);
		
		drawhelpersicons(boardplayarea.xloc,boardplayarea.yloc+scafht);
	}
	
	/// <summary>
	/// Maps currentprogress to a tier from 0 to 6: 0 gives 0, 1 to 2 give 1, 3 to 4 give 2, and so
	/// on, 9 to 10 give 5, and 11 or more give 6. For example, progress 7 gives tier 4, so
	/// finalpopsindmax is 5.
	/// </summary>
	void initfinalscore(){
		havehighscore = checkhighscore();
		gamestate=gamestatefinalscore;
		
		float ecx,ecy;
		int finalpass;
		if(currentprogress<1){
			finalpass=0;
		}else if(currentprogress<3){
			finalpass=1;
		}else if(currentprogress<5){
			finalpass=2;
		}else if(currentprogress<7){
			finalpass=3;
		}else if(currentprogress<9){
			finalpass=4;
		}else if(currentprogress<11){
			finalpass=5;
		}else {
			finalpass=6;
		}
		finalpopsind=8;
		finalpopsindmax=1+finalpass;
		// Only the top tier loops the winner music and fires 3D confetti above the middle of each
		// scaffold.
		if(finalpass==6){
			playmusic(soundidwinner,0.9f,true);
			ecx=boardplayarea.xloc+75*scale+((texturescaffold[0].width)*scale/2);
			ecy=boardplayarea.yloc+scafht+10*scale;
			createeffect(0,"confetti3d",ecx,ecy,19);
				
			ecx=boardplayarea.xloc+textureboard3.width*scale-75*scale-texturescaffold[0].width*scale/2;
			ecy=boardplayarea.yloc+scafht+10*scale;
			createeffect(1,"confetti3d",ecx,ecy,19);	
		}
		
		// The cancel button is placed two of its own widths in from the board's right edge and two
		// heights up from its bottom, using the texture for the current cancelbuttonstate.
		cancelxloc=textureboard3.width*scale-texturecancel[cancelbuttonstate].width*scale-texturecancel[cancelbuttonstate].width*scale;
		cancelyloc=textureboard3.height*scale+scafht-texturecancel[cancelbuttonstate].height*scale-texturecancel[cancelbuttonstate].height*scale;
		cancelxsize=texturecancel[cancelbuttonstate].width*scale;
		cancelysize=texturecancel[cancelbuttonstate].height*scale;
	}
	
	/// <summary>
	/// Each slot holds at most one effect: any existing object there is destroyed before a new one
	/// is instantiated from the Resources prefab "effects/"+name. Screen x/y are converted to
	/// display space, and z is used as the depth.
	/// </summary>
	void createeffect(int ind, string name,float x, float y, float z){
		if(gobjEffects[ind]!=null){
			Destroy(gobjEffects[ind], 0);
		}
		gobjEffects[ind]= Instantiate(Resources.Load("effects/"+name, typeof(GameObject))) as GameObject;
		convertscreentodisplayxy(x,y,1f);
		gobjEffects[ind].transform.position=new Vector3(convx,convy,z);	
	}
	
	/// <summary>
	/// The answer and highlight arrays are null-checked because highlights are created only on
	/// demand; the question, correct and wrong objects are deactivated directly.
	/// </summary>
	void clearresultscreen(){
		for(int i=0;i<6;i++){
			if(gobjAnsButton[i]!=null){	
				gobjAnsButton[i].SetActive(false);
			}
		}
		for(int i=0;i<6;i++){
			if(gobjAnsButtonHL[i]!=null){	
				gobjAnsButtonHL[i].SetActive(false);
			}
		}
		gobjQuestion.SetActive(false);
		gobjCorrect.SetActive(false);
		gobjWrong.SetActive(false);
	}
	
	/// <summary>
	/// Resets the shared timers with the category values, so the category transition starts from
	/// step 0.
	/// </summary>
	void inittransitioncatIN(){	//for game only
		gamestate=gamestatetransitioncatin;
		initcategoriesmenu();
		transitionstate=0;
		transitiontime=transitiontimecat;
		transitioncount=0;
		transitiontime2=transitiontimecat2;
		transitioncount2=0;
	}
	void drawtransitioncatINUI(){
		drawboardtransitioncatIN();
		drawhost();
	}	
	/// <summary>
	/// Draws the board and both scaffolds with no question content, behind the menu-to-game
	/// transitions.
	/// </summary>
	void drawboardplayareablank(){
		drawboardxmas();
		handlePAlights();
		convertscreentodisplayxy(boardplayarea.xloc,boardplayarea.yloc+scafht,1.0f);
		gobjBoards[2].transform.position = new Vector3(convx,convy,100);
		gobjBoards[2].SetActive(true);
		
		convertscreentodisplayxy(boardplayarea.xloc+75*scale,boardplayarea.yloc,1.0f);
		gobjScaffold[0].transform.position = new Vector3(convx,convy,105);
		gobjScaffold[0].SetActive(true);
		convertscreentodisplayxy(boardplayarea.xloc+textureboard3.width*scale-75*scale-texturescaffold[0].width*scale,boardplayarea.yloc,1.0f);
		gobjScaffold[1].transform.position = new Vector3(convx,convy,105);
		gobjScaffold[1].SetActive(true);
	}
	
	//start
	void drawtransitionstartUI(){
		// Each frame, the main-menu board animates out while the play area animates in. Once the
		// play area reports ready, the category transition begins.
		boardmainmenu.handleOut();
		drawboardmainmenu();
		boardplayarea.handleIn();
		drawboardplayareablank();
		drawhost();
		if(boardplayarea.ready){
			inittransitioncatIN();
		}
	}
	/// <summary>
	/// Same slide as the start transition, but the high-score screen opens once the play area is
	/// ready.
	/// </summary>
	void drawtransitionhighscoreUI(){
		boardmainmenu.handleOut();
		drawboardmainmenu();
		boardplayarea.handleIn();
		drawboardplayareablank();
		drawhost();
		if(boardplayarea.ready){
			inithighscores();
		}
	}	
	/// <summary>
	/// Same slide, ending in the store screen.
	/// </summary>
	void drawtransitionstoreUI(){
		boardmainmenu.handleOut();
		drawboardmainmenu();
		boardplayarea.handleIn();
		drawboardplayareablank();
		drawhost();
		if(boardplayarea.ready){
			initstore();
		}
	}	
	/// <summary>
	/// Same slide, ending in the help screen.
	/// </summary>
	void drawtransitionhelpUI(){
		boardmainmenu.handleOut();
		drawboardmainmenu();
		boardplayarea.handleIn();
		drawboardplayareablank();
		drawhost();
		if(boardplayarea.ready){
			inithelp();
		}
	}
	/// <summary>
	/// Shows the background and the main-menu button board with the host.
	/// </summary>
	void drawtransitionmmbuttonUI(){
		gobjBG.SetActive(true);
		drawboardmainmenubutton();
		drawhost();
	}

}

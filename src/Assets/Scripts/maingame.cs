/*
 * Runs the game's Unity lifecycle: a lazily created singleton component that sets up screen
 * scaling, question data, artwork and menu boards in init, and switches the game into its starting
 * states. Methods draw by switching on the shared gamestate field: OnGUI picks the immediate-mode
 * UI routine for the current state each GUI pass, and drawgamestate does the same for the non-UI
 * scene drawing. Screen-derived scale factors computed in init are reused by the splash door
 * layout and by the sprite setup in loadcategoryimages, so init must run before those.
 */
using System;

using UnityEngine;


using System.IO;
 
public partial class maingame : MonoBehaviour

{
	/// <summary>
	/// Returns the single component, creating a new "maingame" GameObject on first access when none
	/// is stored.
	/// </summary>
	public static maingame Instance

	{
		get
		{
			if (maingame.instance == null)
			{
				maingame.instance = new GameObject("maingame").AddComponent<maingame>();
			}

			return maingame.instance;
		}
	}
	
	public void OnApplicationQuit()
	{
		// Clearing the stored reference means any access after quit builds a fresh object instead
		// of returning the old one.
		maingame.instance = null;
	}

	/// <summary>
	/// OnGUI reads size.y right after calling gettextsize to get the height of the test string.
	/// </summary>
	public static Vector2 size = new Vector2(0f, 1f);
	public static Vector2 size2 = new Vector2(0f, 1f);
	public static float basefontsize = 50f;

	
	public static long CurrentTimeMillis()
	{
		// Ticks count 100-nanosecond units, so dividing by 10000 gives milliseconds counted from
		// 0001-01-01 UTC, not from the Unix epoch.
		return System.DateTime.UtcNow.Ticks / 10000L;
	}

	private int parseint(string str)
	{
		int result;
		// Only FormatException is caught and mapped to 0; other exceptions from Convert reach the
		// caller, and a null string already yields 0 from Convert.
		try
		{
			result = Convert.ToInt32(str);
		}
		catch (FormatException ex)
		{
			print(ex);
			result = 0;
		}
		return result;
	}

	private static long parselong(string str)
	{
		long result;
		// Same contract as parseint but for 64-bit values: badly formatted text logs the exception
		// and returns 0L.
		try
		{
			result = Convert.ToInt64(str);
		}
		catch (FormatException ex)
		{
			print(ex);
			result = 0L;
		}
		return result;
	}

	public void resetgame()
	{
		// An orthographic size of half the screen height makes one world unit equal one pixel
		// vertically.
		Camera.main.orthographicSize = Screen.height / 2f;
		running = true;
		initintro();
		joyxpos = Screen.width / 2;
		joyypos = Screen.height / 2;
		scanforjoysticks();
		initmusic();
	}

	private void scanforjoysticks()
	{
		// Rate-limits the scan: nothing happens until the time stored in nextjoyscan, which is
		// pushed networktimeout milliseconds ahead on each real scan.
		if (CurrentTimeMillis() < nextjoyscan)
		{
			return;
		}

		nextjoyscan = CurrentTimeMillis() + networktimeout;
		if (Input.GetJoystickNames().Length != 0)
		{
			joystickactive = true;
		}
		 
		else
		{
			joystickactive = false;
		}
	}

	public void initsplash()
	{
		gamestate = gamestatesplash;
		// Centres six door textures side by side: with a 1920-pixel screen, hscale 1 and a
		// 200-pixel door, the left edge is (1920 - 1200) / 2 = 360, and doors sit at 360, 560, up
		// to 1360.
		float doorsleft = doorlocs[0] = (Screen.width - texturedoors[0].width * hscale * 6f) / 2f;
		float doorwidth = texturedoors[0].width * hscale;
		doorlocs[1] = doorsleft + doorwidth * 1f;
		doorlocs[2] = doorsleft + doorwidth * 2f;
		doorlocs[3] = doorsleft + doorwidth * 3f;
		doorlocs[4] = doorsleft + doorwidth * 4f;
		doorlocs[5] = doorsleft + doorwidth * 5f;
		// Relative to doorlocs, the first three entries here sit one door width further left and
		// the last three one door width further right, each inset 10*scale toward the centre.
		doorlocsx[0] = doorsleft + doorwidth * -1f + 10f * scale;
		doorlocsx[1] = doorsleft + doorwidth * 0f + 10f * scale;
		doorlocsx[2] = doorsleft + doorwidth * 1f + 10f * scale;
		doorlocsx[3] = doorsleft + doorwidth * 4f - 10f * scale;
		doorlocsx[4] = doorsleft + doorwidth * 5f - 10f * scale;
		doorlocsx[5] = doorsleft + doorwidth * 6f - 10f * scale;
		initfadein();
	}

	public void initopening()
	{
		gamestate = gamestateopening;
	}

	public void initintro()
	{
		gamestate = gamestateintro;
	}

	public void init()
	{

		if (liveweb)
		{
			trackerurl = "http://www.tracker-host.example:8080/DumberThanFB/Tracker?";
		}

		else
		{
			trackerurl = "http://localhost:8080/DumberThanFB/Tracker?";
		}

		animtimer = 1000f;
		animtimer2 = 1000f;
		hs = new HighScores();
		loadhs();
		content = new GUIContent("blank");
		wxsize = Screen.width;
		wysize = Screen.height;
		// Averages the vertical and horizontal ratios against 1920x1080: 1280x720 gives 0.667,
		// while 1920x1200 gives (1.111 + 1) / 2 = 1.056.
		scale = Screen.height / 1080f;
		scale += Screen.width / 1920f;
		scale /= 2f;
		hscale = Screen.width / 1920f;
		vscale = Screen.height / 1080f;
		// Load, unpack, then process: these three steps run in this order on the question
		// database.
		loadquestiondatabase();
		unpackquestiondata();
		processquestions();
		for (int i = 0; i < 10; i++)
		{
			for (int j = 0; j < 12; j++)
			{
				// Every slot of the 10 by 12 lastquestions table starts at -1 before play.
				lastquestions[i, j] = -1;
			}
		}

		loadstockimages();
		loadcategoryimages();
		loadsounds();
		Resources.UnloadUnusedAssets();
		boardmainmenu = new GameShowBoard1();
		boardplayarea = new GameShowBoard1();
		boardresult = new GameShowBoard1();
		boardhelpers = new GameShowBoard1();
		boarddbopt = new GameShowBoard1();
		boardmainmenu.init(-10000f, -10000f, 0f, -10000f, 0f, -10000f);
		boardplayarea.init(-10000f, -10000f, 0f, -10000f, 0f, -10000f);
		boardresult.init(-10000f, -10000f, 0f, -10000f, 0f, -10000f);
		boardhelpers.init(-10000f, -10000f, 0f, -10000f, 0f, -10000f);
		boarddbopt.init(-10000f, -10000f, 0f, -10000f, 0f, -10000f);
		animheadtoppos = 0;
		animheadtopcount = 0f;
		animheadbotpos = 8;
		animheadbotcount = 0f;
		animarmleftpos = 0;
		animarmleftcount = 0f;
		animarmrightpos = 0;
		animarmrightcount = 0f;
		animtextindex = 0;
		animtextcount = 0f;
		inithostanimation(animpatternnone, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 1, true);
		initIAPprimeANDROID();
	}
	
	private void handlegamestate()
	{
		if (gamestate == gamestatesplash)
		{
		}
	}
 
	private void drawgamestate()
	{
		if (gamestate == gamestateintro)
		{
			drawintro();
		}
		else if (gamestate == gamestatesplash)
		{
			drawsplash();
		}
		else if (gamestate == gamestateopening)
		{
			drawopening();
		}
		else if (gamestate == gamestatepause)
		{
			drawpause();
		}
		else if (gamestate == gamestatehelpers)
		{
			drawhelpers();
		}
	}

	private void OnGUI()
	{
		// Text height is measured only once, while textysize is still zero; the three listed
		// UnitySource values scale it by scale*1.25, any other source by 0.75.
		if (textysize == 0f)
		{
			gettextsize("TEST", basefontsize);
			textysize = size.y;
			if (!UnitySource.Equals("WEB") && !UnitySource.Equals("FB") && !UnitySource.Equals("KONG"))
			{
				textysize *= 0.75f;
			}

			else
			{
				textysize *= scale * 1.25f;
			}
		}

		checkbuttonsflag = false;
		if (gamestate == gamestateintro)
		{
			drawintroUI();
		}

		if (gamestate == gamestatesplash)
		{
			drawsplashUI();
		}

		if (gamestate == gamestateopening)
		{
			drawopeningUI();
		}

		if (gamestate == gamestatemainmenu)
		{
			drawmainmenuUI();
		}

		// The pingstore state reuses the main menu UI.
		if (gamestate == gamestatepingstore)
		{
			drawmainmenuUI();
		}

		if (gamestate == gamestatehighscores)
		{
			drawhighscoresUI();
		}

		if (gamestate == gamestatestore)
		{
			drawstoreUI();
		}

		if (gamestate == gamestatecodeentry)
		{
			drawcodeentryUI();
		}
		 
		if (gamestate == gamestatehelp)
		{
			drawhelpUI();
		}

		if (gamestate == gamestateselectdbload)
		{
			drawselectdbloadUI();
		}

		if (gamestate == gamestateselectdb)
		{
			drawselectdbUI();
		}

		// From here on, states that return early skip the reset of changefocus and changekeyboard
		// at the end, so those flags stay as they are until a pass through a non-returning state.
		if (gamestate == gamestateoptions)
		{
			drawoptionsUI();
			return;
		}
		else if (gamestate == gamestatetransitioncatout)
		{
			drawtransitioncatOUTUI();
			return;
		}
		else if (gamestate == gamestatetransitioncatin)
		{
			drawtransitioncatINUI();
			return;
		}
		else if (gamestate == gamestatefinalscore)
		{
			drawfinalscoreUI();
			return;
		}
		else if (gamestate == gamestatetransitionqin)
		{
			drawtransitionqINUI();
			return;
		}
		else if (gamestate == gamestatetransitionresultin)
		{
			drawtransitionresultINUI();
			return;
		}
		else if (gamestate == gamestatetransitioncancel)
		{
			// Cancel and confirm transitions both reuse the result-in transition drawer.
			drawtransitionresultINUI();
			return;
		}
		else if (gamestate == gamestatetransitionconfirm)
		{
			drawtransitionresultINUI();
			return;
		}
		else
		{
			if (gamestate == gamestateselectcategory)
			{
				drawselectcategoryUI();
			}

			if (gamestate == gamestatestore2)
			{
				drawstore2UI();
			}
			else if (gamestate == gamestatetransitionstart)
			{
				drawtransitionstartUI();
				return;
			}
			else if (gamestate == gamestatetransitionhighscore)
			{
				drawtransitionhighscoreUI();
				return;
			}
			else if (gamestate == gamestatetransitionstore)
			{
				drawtransitionstoreUI();
				return;
			}
			else if (gamestate == gamestatetransitionhelp)
			{
				drawtransitionhelpUI();
				return;
			}
			else if (gamestate == gamestatetransitionmmbutton)
			{
				drawtransitionmmbuttonUI();
				return;
			}
			else
			{
				if (gamestate == gamestatequestion)
				{
					drawquestionUI();
				}

				if (gamestate == gamestatepause)
				{
					drawpauseUI();
				}

				if (gamestate == gamestateresult)
				{
					drawresultUI();
				}

				if (gamestate == gamestatehelpers)
				{
					drawhelpersUI();
				}
			}
		}

		changefocus = false;
		changekeyboard = false;
	}
	

	public void loadsounds()
	{
	}

	public void loadcategoryimages()
	{
		// Runs once per database choice: alreadyinitcategory must be cleared before a call will
		// reload anything.
		if (alreadyinitcategory)
		{
			return;
		}

		// Destroys the previous helper head and background GameObjects and drops texture
		// references so UnloadUnusedAssets can free the old database's art before the new set
		// loads.
		for (int i = 0; i < 10; i++)
		{
			if (gobjHelperHead[i] != null)
			{
				Destroy(gobjHelperHead[i]);
				gobjHelperHead[i] = null;
			}

			texturehelperheads[i] = null;
		}

		if (gobjBG != null)
		{
			Destroy(gobjBG);
			gobjBG = null;
		}

		texturebackground = null;
		texturehostheadbase = null;
		texturehostbody = null;
		texturehostbody2 = null;
		texturehosthead[0] = null;
		texturehostrightarm[0] = null;
		texturehostrightarm[1] = null;
		texturehostrightarm[2] = null;
		texturehostleftarm[0] = null;
		texturehostleftarm[1] = null;
		texturehostleftarm[2] = null;
		textureheads1 = null;
		textureheads2 = null;
		textureheads3 = null;
		Resources.UnloadUnusedAssets();
		// Assets come from a Resources folder named after the database number, e.g. database 2
		// loads "db2/lifeline_0" through "db2/lifeline_9".
		string path = "db" + currentdatabase;
		for (int j = 0; j < 10; j++)
		{
			texturehelperheads[j] = Resources.Load<Texture2D>(path + "/lifeline_" + j);
			gobjHelperHead[j] = new GameObject();
			gobjHelperHead[j].name = "Healper Head " + j;
			gobjHelperHead[j].AddComponent<SpriteRenderer>();
			gobjHelperHead[j].GetComponent<SpriteRenderer>().sprite = new Sprite();
			Vector2 pivot = new Vector2(0f, 1f);
			Rect rect = new Rect(0f, 0f, texturehelperheads[j].width, texturehelperheads[j].height);
			// Pivot (0,1) anchors each sprite at its top-left corner, and one pixel per unit
			// matches the pixel-sized camera set in resetgame.
			gobjHelperHead[j].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturehelperheads[j], rect, pivot, 1f);
			gobjHelperHead[j].transform.localScale = new Vector3(scale, scale, 0f);
			gobjHelperHead[j].SetActive(false);
		}
		texturebackground = Resources.Load<Texture2D>(path + "/BG");
		gobjBG = new GameObject();
		gobjBG.name = "Background";
		gobjBG.AddComponent<SpriteRenderer>();
		gobjBG.GetComponent<SpriteRenderer>().sprite = new Sprite();
		Vector2 pivot2 = new Vector2(0f, 1f);
		Rect rect2 = new Rect(0f, 0f, texturebackground.width, texturebackground.height);
		gobjBG.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebackground, rect2, pivot2, 1f);
		// Right-aligns the background: its left edge goes at screen width minus its scaled width,
		// and z 200 places it behind nearer sprites.
		convertscreentodisplayxy(Screen.width - texturebackground.width * hscale, 0f, 1f);
		gobjBG.transform.position = new Vector3(convx, convy, 200f);
		gobjBG.transform.localScale = new Vector3(hscale, vscale, 0f);
		gobjBG.SetActive(false);
		texturehostheadbase = Resources.Load<Texture2D>(path + "/host_head_base");
		texturehostbody = Resources.Load<Texture2D>(path + "/host_torso");
		texturehostbody2 = Resources.Load<Texture2D>(path + "/host_torso_plus");
		texturehosthead[0] = Resources.Load<Texture2D>(path + "/host_head_idle");
		texturehostrightarm[0] = Resources.Load<Texture2D>(path + "/host_mic_down");
		texturehostrightarm[1] = Resources.Load<Texture2D>(path + "/host_mic_mid");
		texturehostrightarm[2] = Resources.Load<Texture2D>(path + "/host_mic_up");
		texturehostleftarm[0] = Resources.Load<Texture2D>(path + "/host_cue_down");
		texturehostleftarm[1] = Resources.Load<Texture2D>(path + "/host_cue_mid");
		texturehostleftarm[2] = Resources.Load<Texture2D>(path + "/host_cue_up");
		textureheads1 = Resources.Load<Texture2D>(path + "/host_head_top");
		textureheads2 = Resources.Load<Texture2D>(path + "/host_head_bottom_1");
		textureheads3 = Resources.Load<Texture2D>(path + "/host_head_bottom_2");
		chopheadstrips();
		if (currentdatabase == 1)
		{
			// Only database 1 loads texturething, and a slot already filled is kept, since the
			// teardown above never clears texturething.
			for (int k = 0; k < 1; k++)
			{
				if (texturething[k] == null)
				{
					texturething[k] = Resources.Load<Texture2D>(path + "/thing_" + k);
				}
			}
		}
		alreadyinitcategory = true;
	}
}

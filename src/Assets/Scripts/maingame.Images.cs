/*
 * Builds the game's stock imagery once. It loads textures from Resources by name, and for most of
 * them wraps each in a new GameObject with a SpriteRenderer, sized from the shared scale fields
 * and left inactive so other code can place and show it. The alreadyinit flag gates the whole
 * load, so later calls reuse the existing objects and only recompute the bubble offsets. Many
 * button and overlay textures, plus a GUISkin, are kept as plain fields with no sprite object. The
 * few positions set here come from convertscreentodisplayxy, which returns its result through
 * convx and convy.
 */
using UnityEngine;

public partial class maingame : MonoBehaviour
{
    /// <summary>
    /// Needs scale, hscale, vscale, lifelinescale and the lightsmm location arrays already set,
    /// because sprites are sized and placed from them at creation and are not resized on later
    /// calls. Every object and texture array indexed below must already be allocated at least as
    /// long as its loop runs, for example 20 for the MM lights and 24 for the PA lights.
    /// </summary>
    public void loadstockimages ()
    {
        // The body runs only until alreadyinit becomes true at the end. If any load throws part
        // way, the flag stays false, and a later call starts again from the top, creating a second
        // set of the objects made before the failure.
        if (!alreadyinit) {
            // Resources.Load takes a path under a Resources folder, without file extension, and
            // returns null when nothing matches. The cast then yields null, so a missing name only
            // shows up when the texture is read, such as at the width lookups below.
            texturehelperHL = (Texture2D)Resources.Load ("lifeline_portraitbg");
            texturefbrecommend = (Texture2D)Resources.Load ("fb_like");
            texturestorebuy = (Texture2D)Resources.Load ("button_buynow");
            texturestorecancel = (Texture2D)Resources.Load ("button_cancel");
            texturelightoff = (Texture2D)Resources.Load ("bulb");
            texturelighton = (Texture2D)Resources.Load ("bulb_lit");
            // Scratch values reused for every sprite below: rect selects the full texture and
            // vector is the pivot.
            Rect rect;
            Vector2 vector;
            // Each of the twenty MM light slots gets an unlit and a lit object at the same spot,
            // so showing one and hiding the other toggles the bulb.
            for (int i = 0; i < 20; i++) {
                gobjLightsMMoff [i] = new GameObject ();
                gobjLightsMMoff [i].name = "Light MM Off";
                gobjLightsMMoff [i].AddComponent<SpriteRenderer> ();
                gobjLightsMMoff [i].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                // The pivot is normalized, so (0,1) puts the sprite's top-left corner at
                // transform.position rather than its centre.
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturelightoff.width, texturelightoff.height);
                // A pixels-per-unit value of 1.0 makes one texture pixel one world unit before the
                // transform scale, so localScale alone sets the drawn size.
                gobjLightsMMoff [i].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturelightoff, rect, vector, 1.0f);
                // convertscreentodisplayxy leaves its result in convx and convy, which the next
                // line reads, so no other conversion may run between the two.
                convertscreentodisplayxy (lightsmmxlocs [i], lightsmmylocs [i], 1);
                // Every object positioned in this method uses a z of 50.
                gobjLightsMMoff [i].transform.position = new Vector3 (convx, convy, 50.0f);
                // Lights are drawn at twice the base scale; a z scale of 0 is harmless for a flat
                // sprite.
                gobjLightsMMoff [i].transform.localScale = new Vector3 (scale * 2, scale * 2, 0f);
                // Created hidden; whichever of the on/off pair is wanted must be activated
                // elsewhere.
                gobjLightsMMoff [i].SetActive (false);
                
                gobjLightsMMon [i] = new GameObject ();
                gobjLightsMMon [i].name = "Light MM On";
                gobjLightsMMon [i].AddComponent<SpriteRenderer> ();
                gobjLightsMMon [i].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturelighton.width, texturelighton.height);
                gobjLightsMMon [i].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturelighton, rect, vector, 1.0f);
                // Same inputs as the unlit bulb with this index, so the lit sprite lands exactly
                // over it.
                convertscreentodisplayxy (lightsmmxlocs [i], lightsmmylocs [i], 1);
                gobjLightsMMon [i].transform.position = new Vector3 (convx, convy, 50.0f);
                gobjLightsMMon [i].transform.localScale = new Vector3 (scale * 2, scale * 2, 0f);
                gobjLightsMMon [i].SetActive (false);
            }
            // The 24 PA light pairs are built like the MM lights but get no position here, so they
            // stay at a new GameObject's default position.
            for (int i = 0; i < 24; i++) {
                gobjLightsPAoff [i] = new GameObject ();
                gobjLightsPAoff [i].name = "Light PA Off";
                gobjLightsPAoff [i].AddComponent<SpriteRenderer> ();
                gobjLightsPAoff [i].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturelightoff.width, texturelightoff.height);
                gobjLightsPAoff [i].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturelightoff, rect, vector, 1.0f);
                gobjLightsPAoff [i].transform.localScale = new Vector3 (scale * 2, scale * 2, 0f);
                gobjLightsPAoff [i].SetActive (false);
                gobjLightsPAon [i] = new GameObject ();
                gobjLightsPAon [i].name = "Light PA On";
                gobjLightsPAon [i].AddComponent<SpriteRenderer> ();
                gobjLightsPAon [i].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturelighton.width, texturelighton.height);
                gobjLightsPAon [i].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturelighton, rect, vector, 1.0f);
                gobjLightsPAon [i].transform.localScale = new Vector3 (scale * 2, scale * 2, 0f);
                gobjLightsPAon [i].SetActive (false);
            }
            // Lifeline icons are kept as textures only; no sprite object is made for them here.
            texturelifelineicon [0] = (Texture2D)Resources.Load ("lifeline_remove");
            texturelifelineicon [1] = (Texture2D)Resources.Load ("lifeline_hint");
            texturelifelineicon [2] = (Texture2D)Resources.Load ("lifeline_swap");
            texturesplash = (Texture2D)Resources.Load ("splash_title");
            gobjSplash = new GameObject ();
            gobjSplash.name = "Background";
            gobjSplash.AddComponent<SpriteRenderer> ();
            gobjSplash.GetComponent<SpriteRenderer> ().sprite = new Sprite ();
            vector = new Vector2 (0, 1);
            rect = new Rect (0, 0, texturesplash.width, texturesplash.height);
            gobjSplash.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturesplash, rect, vector, 1.0f);
            // The splash is the only single object placed in this method, at converted screen
            // point (0,0).
            convertscreentodisplayxy (0, 0, 1);
            gobjSplash.transform.position = new Vector3 (convx, convy, 50.0f);
            gobjSplash.transform.localScale = new Vector3 (scale * 2, scale * 2, 0f);
            gobjSplash.SetActive (false);
            texturespotlight = (Texture2D)Resources.Load ("spot");
            gobjSpotlight = new GameObject ();
            gobjSpotlight.name = "Background";
            gobjSpotlight.AddComponent<SpriteRenderer> ();
            gobjSpotlight.GetComponent<SpriteRenderer> ().sprite = new Sprite ();
            vector = new Vector2 (0, 1);
            rect = new Rect (0, 0, texturespotlight.width, texturespotlight.height);
            gobjSpotlight.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturespotlight, rect, vector, 1.0f);
            // The spotlight uses the base scale, not the doubled scale of the lights and splash.
            gobjSpotlight.transform.localScale = new Vector3 (scale, scale, 0f);
            // Setting material.color tints the sprite white at half alpha, making it 50 percent
            // transparent. Reading Renderer.material gives this object its own material instance,
            // so the tint stays on the spotlight.
            gobjSpotlight.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, 0.5f);
            gobjSpotlight.SetActive (false);
            
            // Three board frames share gobjBoards; indices 0 and 2 use different frame textures at
            // base scale.
            textureboard1 = (Texture2D)Resources.Load ("maingameframe2");
            gobjBoards [0] = new GameObject ();
            gobjBoards [0].name = "Game Board 1";
            gobjBoards [0].AddComponent<SpriteRenderer> ();
            gobjBoards [0].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
            vector = new Vector2 (0, 1);
            rect = new Rect (0, 0, textureboard1.width, textureboard1.height);
            gobjBoards [0].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (textureboard1, rect, vector, 1.0f);
            gobjBoards [0].transform.localScale = new Vector3 (scale, scale, 0f);
            gobjBoards [0].SetActive (false);
            
            textureboard2 = (Texture2D)Resources.Load ("lifelinescreen_big");
            gobjBoards [1] = new GameObject ();
            gobjBoards [1].name = "Game Board 2";
            gobjBoards [1].AddComponent<SpriteRenderer> ();
            gobjBoards [1].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
            vector = new Vector2 (0, 1);
            rect = new Rect (0, 0, textureboard2.width, textureboard2.height);
            gobjBoards [1].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (textureboard2, rect, vector, 1.0f);
            // Only this board is also multiplied by lifelinescale. With scale 0.5 and
            // lifelinescale 1.5, each texture pixel is drawn as 0.75 units.
            gobjBoards [1].transform.localScale = new Vector3 (scale * lifelinescale, scale * lifelinescale, 0f);
            gobjBoards [1].SetActive (false);
            
            textureboard3 = (Texture2D)Resources.Load ("maingameframe");
            gobjBoards [2] = new GameObject ();
            gobjBoards [2].name = "Game Board 3";
            gobjBoards [2].AddComponent<SpriteRenderer> ();
            gobjBoards [2].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
            vector = new Vector2 (0, 1);
            rect = new Rect (0, 0, textureboard3.width, textureboard3.height);
            gobjBoards [2].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (textureboard3, rect, vector, 1.0f);
            gobjBoards [2].transform.localScale = new Vector3 (scale, scale, 0f);
            gobjBoards [2].SetActive (false);
            
            texturequestion = (Texture2D)Resources.Load ("questionfield");
            gobjQuestion = new GameObject ();
            gobjQuestion.name = "Question Area";
            gobjQuestion.AddComponent<SpriteRenderer> ();
            gobjQuestion.GetComponent<SpriteRenderer> ().sprite = new Sprite ();
            vector = new Vector2 (0, 1);
            rect = new Rect (0, 0, texturequestion.width, texturequestion.height);
            gobjQuestion.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturequestion, rect, vector, 1.0f);
            gobjQuestion.transform.localScale = new Vector3 (scale, scale, 0f);
            gobjQuestion.SetActive (false);
            
            texturecorrect = (Texture2D)Resources.Load ("answer_correct");
            gobjCorrect = new GameObject ();
            gobjCorrect.name = "Correct";
            gobjCorrect.AddComponent<SpriteRenderer> ();
            gobjCorrect.GetComponent<SpriteRenderer> ().sprite = new Sprite ();
            vector = new Vector2 (0, 1);
            rect = new Rect (0, 0, texturecorrect.width, texturecorrect.height);
            gobjCorrect.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturecorrect, rect, vector, 1.0f);
            gobjCorrect.transform.localScale = new Vector3 (scale, scale, 0f);
            gobjCorrect.SetActive (false);
            
            texturewrong = (Texture2D)Resources.Load ("answer_wrong");
            gobjWrong = new GameObject ();
            gobjWrong.name = "Wrong";
            gobjWrong.AddComponent<SpriteRenderer> ();
            gobjWrong.GetComponent<SpriteRenderer> ().sprite = new Sprite ();
            vector = new Vector2 (0, 1);
            rect = new Rect (0, 0, texturewrong.width, texturewrong.height);
            gobjWrong.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturewrong, rect, vector, 1.0f);
            gobjWrong.transform.localScale = new Vector3 (scale, scale, 0f);
            gobjWrong.SetActive (false);
            
            // The alert popup texture gets no sprite object.
            texturealert = (Texture2D)Resources.Load ("textpop");
            
            textureheader = (Texture2D)Resources.Load ("categoryfield");
            gobjHeader = new GameObject ();
            gobjHeader.name = "Cat Field";
            gobjHeader.AddComponent<SpriteRenderer> ();
            gobjHeader.GetComponent<SpriteRenderer> ().sprite = new Sprite ();
            vector = new Vector2 (0, 1);
            rect = new Rect (0, 0, textureheader.width, textureheader.height);
            gobjHeader.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (textureheader, rect, vector, 1.0f);
            gobjHeader.transform.localScale = new Vector3 (scale, scale, 0f);
            gobjHeader.SetActive (false);
            
            // Index 0 holds the normal button and index 1 the lit one; both objects share a name,
            // so only the index tells them apart.
            textureselectcat [0] = (Texture2D)Resources.Load ("selectcategorybutton");
            gobjSelectCat [0] = new GameObject ();
            gobjSelectCat [0].name = "Select Category Text";
            gobjSelectCat [0].AddComponent<SpriteRenderer> ();
            gobjSelectCat [0].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
            vector = new Vector2 (0, 1);
            rect = new Rect (0, 0, textureselectcat [0].width, textureselectcat [0].height);
            gobjSelectCat [0].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (textureselectcat [0], rect, vector, 1.0f);
            gobjSelectCat [0].transform.localScale = new Vector3 (scale, scale, 0f);
            gobjSelectCat [0].SetActive (false);
            
            textureselectcat [1] = (Texture2D)Resources.Load ("selectcategorybutton_lit");
            gobjSelectCat [1] = new GameObject ();
            gobjSelectCat [1].name = "Select Category Text";
            gobjSelectCat [1].AddComponent<SpriteRenderer> ();
            gobjSelectCat [1].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
            vector = new Vector2 (0, 1);
            rect = new Rect (0, 0, textureselectcat [1].width, textureselectcat [1].height);
            gobjSelectCat [1].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (textureselectcat [1], rect, vector, 1.0f);
            gobjSelectCat [1].transform.localScale = new Vector3 (scale, scale, 0f);
            gobjSelectCat [1].SetActive (false);
            
            // main menu buttons and highlight
            texturefinalmsg [0, 0] = (Texture2D)Resources.Load ("dumberthana");
            // Seven final-message entries, each indexed [row, state] with state 0 normal and 1
            // lit, the same 0/1 convention the button arrays below use.
            texturefinalmsg [0, 1] = (Texture2D)Resources.Load ("dumberthana_lit");
            texturefinalmsg [1, 0] = (Texture2D)Resources.Load ("couldbebetter");
            texturefinalmsg [1, 1] = (Texture2D)Resources.Load ("couldbebetter_lit");
            texturefinalmsg [2, 0] = (Texture2D)Resources.Load ("notbad");
            texturefinalmsg [2, 1] = (Texture2D)Resources.Load ("notbad_lit");
            texturefinalmsg [3, 0] = (Texture2D)Resources.Load ("welldone");
            texturefinalmsg [3, 1] = (Texture2D)Resources.Load ("welldone_lit");
            texturefinalmsg [4, 0] = (Texture2D)Resources.Load ("excellent");
            texturefinalmsg [4, 1] = (Texture2D)Resources.Load ("excellent_lit");
            texturefinalmsg [5, 0] = (Texture2D)Resources.Load ("brilliant");
            texturefinalmsg [5, 1] = (Texture2D)Resources.Load ("brilliant_lit");
            texturefinalmsg [6, 0] = (Texture2D)Resources.Load ("knowitall");
            texturefinalmsg [6, 1] = (Texture2D)Resources.Load ("knowitall_lit");
            texturepromo [0] = (Texture2D)Resources.Load ("enterpromocode");
            texturepromo [1] = (Texture2D)Resources.Load ("enterpromocode_lit");
            texturehelp [0] = (Texture2D)Resources.Load ("help");
            texturehelp [1] = (Texture2D)Resources.Load ("help_lit");
            texturetopscores [0] = (Texture2D)Resources.Load ("topscores");
            texturetopscores [1] = (Texture2D)Resources.Load ("topscores_lit");
            texturestore [0] = (Texture2D)Resources.Load ("store");
            texturestore [1] = (Texture2D)Resources.Load ("store_lit");
            textureconfirm [0] = (Texture2D)Resources.Load ("buzz_confirm");
            textureconfirm [1] = (Texture2D)Resources.Load ("buzz_confirm_lit");
            texturepanic [0] = (Texture2D)Resources.Load ("buzz_panic");
            texturepanic [1] = (Texture2D)Resources.Load ("buzz_panic_lit");
            textureoptions [0] = (Texture2D)Resources.Load ("options");
            textureoptions [1] = (Texture2D)Resources.Load ("options_lit");
            
            // Only indices 0 to 4 of texturebuttonmenu are written, all with the same base
            // texture; the result does not depend on the outer count.
            for (int i = 0; i < 16; i++) {
                for (int j = 0; j < 5; j++) {
                    texturebuttonmenu [j] = (Texture2D)Resources.Load ("button_category_base");
                }
            }
            // Six edge textures, button_category_edge_0 through button_category_edge_5, each get
            // their own hidden sprite at base scale.
            for (int i = 0; i < 6; i++) {
                texturebuttonmenuHL [i] = (Texture2D)Resources.Load ("button_category_edge_" + i);
                gobjMenuButtonHL [i] = new GameObject ();
                gobjMenuButtonHL [i].name = "Menu Button " + i;
                gobjMenuButtonHL [i].AddComponent<SpriteRenderer> ();
                gobjMenuButtonHL [i].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturebuttonmenuHL [i].width, texturebuttonmenuHL [i].height);
                gobjMenuButtonHL [i].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturebuttonmenuHL [i], rect, vector, 1.0f);
                gobjMenuButtonHL [i].transform.localScale = new Vector3 (scale, scale, 0f);
                gobjMenuButtonHL [i].SetActive (false);
            }
            // Eight checkbox rows: column 0 is the radio_off sprite and column 1 the radio_on
            // sprite. The two shared texturebuttoncheckbox entries are reloaded on every pass and
            // end up holding those same two textures.
            for (int i = 0; i < 8; i++) {
                texturebuttoncheckbox [0] = (Texture2D)Resources.Load ("radio_off");
                gobjCheckbox [i, 0] = new GameObject ();
                gobjCheckbox [i, 0].name = "Checkbox " + i;
                gobjCheckbox [i, 0].AddComponent<SpriteRenderer> ();
                gobjCheckbox [i, 0].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturebuttoncheckbox [0].width, texturebuttoncheckbox [0].height);
                gobjCheckbox [i, 0].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturebuttoncheckbox [0], rect, vector, 1.0f);
                gobjCheckbox [i, 0].transform.localScale = new Vector3 (scale, scale, 0f);
                gobjCheckbox [i, 0].SetActive (false);
                
                texturebuttoncheckbox [1] = (Texture2D)Resources.Load ("radio_on");
                gobjCheckbox [i, 1] = new GameObject ();
                gobjCheckbox [i, 1].name = "Checkbox " + i;
                gobjCheckbox [i, 1].AddComponent<SpriteRenderer> ();
                gobjCheckbox [i, 1].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturebuttoncheckbox [1].width, texturebuttoncheckbox [1].height);
                gobjCheckbox [i, 1].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturebuttoncheckbox [1], rect, vector, 1.0f);
                gobjCheckbox [i, 1].transform.localScale = new Vector3 (scale, scale, 0f);
                gobjCheckbox [i, 1].SetActive (false);
            }
            // Indices 0 to 4 of texturebuttonanswer all get the answer base texture, with no
            // sprite object.
            for (int i = 0; i < 5; i++) {
                texturebuttonanswer [i] = (Texture2D)Resources.Load ("button_answer_base");
                
            }
            // Answer highlights mirror the category highlights: six edge textures, each with its
            // own hidden sprite at base scale.
            for (int i = 0; i < 6; i++) {
                texturebuttonanswerHL [i] = (Texture2D)Resources.Load ("button_answer_edge_" + i);
                gobjAnsButtonHL [i] = new GameObject ();
                gobjAnsButtonHL [i].name = "Menu Button " + i;
                gobjAnsButtonHL [i].AddComponent<SpriteRenderer> ();
                gobjAnsButtonHL [i].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturebuttonanswerHL [i].width, texturebuttonanswerHL [i].height);
                gobjAnsButtonHL [i].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturebuttonanswerHL [i], rect, vector, 1.0f);
                gobjAnsButtonHL [i].transform.localScale = new Vector3 (scale, scale, 0f);
                gobjAnsButtonHL [i].SetActive (false);
            }
            
            texturebubble = (Texture2D)Resources.Load ("bubble_word");
            
            // Lifeline Components
            texturehelper [0] = (Texture2D)Resources.Load ("lifelinescreen");
            texturehelper [1] = (Texture2D)Resources.Load ("lifelinescreen");
            texturehelper [2] = (Texture2D)Resources.Load ("lifelinescreen");
            // All three helper slots load the same lifelinescreen texture, so they differ only by
            // index.
            for (int i = 0; i < 3; i++) {
                texturehelper [i] = (Texture2D)Resources.Load ("lifelinescreen");
                gobjHelper [i] = new GameObject ();
                gobjHelper [i].name = "Helper " + i;
                gobjHelper [i].AddComponent<SpriteRenderer> ();
                gobjHelper [i].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturehelper [i].width, texturehelper [i].height);
                gobjHelper [i].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturehelper [i], rect, vector, 1.0f);
                gobjHelper [i].transform.localScale = new Vector3 (scale, scale, 0f);
                gobjHelper [i].SetActive (false);
            }
            
            // The helper light is one overlay object at base scale.
            texturehelperlight = (Texture2D)Resources.Load ("lifelinescreen_light");
            gobjHelperLight = new GameObject ();
            gobjHelperLight.name = "Helper Light";
            gobjHelperLight.AddComponent<SpriteRenderer> ();
            gobjHelperLight.GetComponent<SpriteRenderer> ().sprite = new Sprite ();
            vector = new Vector2 (0, 1);
            rect = new Rect (0, 0, texturehelperlight.width, texturehelperlight.height);
            gobjHelperLight.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturehelperlight, rect, vector, 1.0f);
            gobjHelperLight.transform.localScale = new Vector3 (scale, scale, 0f);
            gobjHelperLight.SetActive (false);
            
            // texturecancel holds four frames, done1 to done4, and texturecode holds entercode,
            // submit and cancel in that index order.
            texturecancel [0] = (Texture2D)Resources.Load ("done1");
            texturecancel [1] = (Texture2D)Resources.Load ("done2");
            texturecancel [2] = (Texture2D)Resources.Load ("done3");
            texturecancel [3] = (Texture2D)Resources.Load ("done4");
            
            texturecode [0] = (Texture2D)Resources.Load ("entercode");
            texturecode [1] = (Texture2D)Resources.Load ("submit");
            texturecode [2] = (Texture2D)Resources.Load ("cancel");
            
            
            // Texture names are one-based, so i = 0 loads brain1 and brain1_hover. In both
            // texturelevels and gobjBrains, column 0 is the normal image and column 1 the hover
            // image.
            for (int i = 0; i < 5; i++) {
                texturelevels [i, 0] = (Texture2D)Resources.Load ("brain" + (i + 1));
                texturelevels [i, 1] = (Texture2D)Resources.Load ("brain" + (i + 1) + "_hover");
                
                gobjBrains [i, 0] = new GameObject ();
                gobjBrains [i, 0].name = "Brain " + (i + 1);
                gobjBrains [i, 0].AddComponent<SpriteRenderer> ();
                gobjBrains [i, 0].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturelevels [i, 0].width, texturelevels [i, 0].height);
                gobjBrains [i, 0].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturelevels [i, 0], rect, vector, 1.0f);
                // The first level's sprites are drawn at half the base scale: with scale 0.8 that
                // is 0.4, against 0.8 for levels 2 to 5. Both columns follow the same rule, so
                // swapping normal and hover keeps the size.
                if (i == 0) {
                    gobjBrains [i, 0].transform.localScale = new Vector3 (scale / 2, scale / 2, 0f);
                } else {
                    gobjBrains [i, 0].transform.localScale = new Vector3 (scale, scale, 0f);
                }
                
                gobjBrains [i, 0].SetActive (false);
                
                gobjBrains [i, 1] = new GameObject ();
                gobjBrains [i, 1].name = "Brain " + (i + 1);
                gobjBrains [i, 1].AddComponent<SpriteRenderer> ();
                gobjBrains [i, 1].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturelevels [i, 1].width, texturelevels [i, 1].height);
                gobjBrains [i, 1].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturelevels [i, 1], rect, vector, 1.0f);
                
                if (i == 0) {
                    gobjBrains [i, 1].transform.localScale = new Vector3 (scale / 2, scale / 2, 0f);
                } else {
                    gobjBrains [i, 1].transform.localScale = new Vector3 (scale, scale, 0f);
                }
                gobjBrains [i, 1].SetActive (false);
            }
            // Doors are stretched by hscale across and vscale down, so their aspect ratio changes
            // whenever the two differ.
            for (int i = 0; i < 6; i++) {
                texturedoors [i] = (Texture2D)Resources.Load ("door" + (i + 1));
                gobjDoors [i] = new GameObject ();
                gobjDoors [i].name = "Door " + (i + 1);
                gobjDoors [i].AddComponent<SpriteRenderer> ();
                gobjDoors [i].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturedoors [i].width, texturedoors [i].height);
                gobjDoors [i].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturedoors [i], rect, vector, 1.0f);
                gobjDoors [i].transform.localScale = new Vector3 (hscale, vscale, 0f);
                gobjDoors [i].SetActive (false);
            }
            // Scaffolds use vscale on both axes, keeping their aspect ratio.
            for (int i = 0; i < 4; i++) {
                texturescaffold [i] = (Texture2D)Resources.Load ("scaffold" + (i + 1));
                gobjScaffold [i] = new GameObject ();
                gobjScaffold [i].name = "Scaffold " + (i + 1);
                gobjScaffold [i].AddComponent<SpriteRenderer> ();
                gobjScaffold [i].GetComponent<SpriteRenderer> ().sprite = new Sprite ();
                vector = new Vector2 (0, 1);
                rect = new Rect (0, 0, texturescaffold [i].width, texturescaffold [i].height);
                gobjScaffold [i].GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturescaffold [i], rect, vector, 1.0f);
                gobjScaffold [i].transform.localScale = new Vector3 (vscale, vscale, 0f);
                gobjScaffold [i].SetActive (false);
            }
            // scafht is the first scaffold's height in scaled units less 10 scaled pixels. A 200
            // pixel texture at scale 0.5 gives 100 minus 5, so 95.
            scafht = texturescaffold [0].height * scale;
            scafht -= 10 * scale;
            // scafwd uses the third scaffold's width less 16 scaled pixels. A 120 pixel width at
            // scale 0.5 gives 60 minus 8, so 52.
            scafwd = texturescaffold [2].width * scale;
            scafwd -= 16 * scale;
            // doorspeed is half the first door's width in raw texture pixels, with no scale
            // applied. Dividing by 2f keeps the fraction, so a 301 pixel door gives 150.5, not
            // 150.
            doorspeed = texturedoors [0].width / 2f;
            
            // FADE
            texturefade = (Texture2D)Resources.Load ("blacktexture");
            
            // With as, an asset of another type leaves gameshowskin null instead of throwing,
            // unlike the Texture2D casts above, which throw InvalidCastException on a type
            // mismatch.
            gameshowskin = Resources.Load ("GameShowGUI") as GUISkin;
        }
        // These offsets are recomputed on every call, even after the first, so they follow the
        // current scale: scale 0.5 gives -62.5 and -60.
        bubblexoff = -125 * scale;
        bubbleyoff = -120 * scale;
        // Set only after the full load has succeeded, which is what the guard at the top tests.
        alreadyinit = true;
    }
}

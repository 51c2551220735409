/*
 * Lays out the main menu, category grid and answer buttons as parallel arrays, where the first
 * index is the menu (0 main, 1 categories, 2 answers) and the second is the entry. Each entry
 * holds a centre x, y, width, height, action code and label. A question database is loaded from a
 * Resources text asset into the byte buffer questiondata and parsed tag by tag into per-question
 * arrays. processquestions then indexes the questions by category and level, and getquestionset
 * draws ten grid questions plus a final one. These steps must run in that order, and
 * initcategoriesmenu and initnextquestion read what getquestionset stored. The draw methods
 * position GameObjects through convertscreentodisplayxy, which leaves its result in convx/convy
 * for the lines right after each call.
 */
using System;
using System.IO;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class maingame : MonoBehaviour {

    /// <summary>
    /// Fills row 0 with the main menu buttons in a fixed order. Coordinates are relative to the
    /// board, because drawboardmainmenu adds boardmainmenu.xloc/yloc when drawing, so the buttons
    /// slide with the board.
    /// </summary>
    private void initmainmenu() {
        resethosttimers();

        float init_y;
        int mentries;
        // The WEB, FB and KONG builds get no EXIT entry, so only five rows are counted. mentries
        // is used only to centre the column, so it must agree with the check before the EXIT entry
        // below.
        if (!UnitySource.Equals("WEB") && !UnitySource.Equals("FB") && !UnitySource.Equals("KONG")) { // quit button for non web
            mentries = 6;
        } else {
            mentries = 5;
        }
        // Centres the column on the board. For example, board height 600, scale 1 and button
        // height 48 give a spacing of 64. Six entries start at 300 - 64*6/2 = 108, then 172, 236
        // and so on.
        init_y = textureboard1.height * scale / 2;
        init_y -= (texturebuttonmenu[0].height + 16) * scale * mentries / 2;
        menuentries[0] = 0;
        xloc[0, menuentries[0]] = scafwd + textureboard1.width * scale / 2;
        // menuentries[0] is read before it is incremented, so it is both this entry's slot and its
        // row number in the spacing.
        yloc[0, menuentries[0]] = init_y + (texturebuttonmenu[0].height + 16) * scale * menuentries[0];
        xsize[0, menuentries[0]] = texturebuttonmenu[0].width * scale;
        ysize[0, menuentries[0]] = texturebuttonmenu[0].height * scale;
        action[0, menuentries[0]] = actionmainmenuplay;
        text[0, menuentries[0]] = "PLAY";
        menuentries[0]++;

        xloc[0, menuentries[0]] = scafwd + textureboard1.width * scale / 2;
        yloc[0, menuentries[0]] = init_y + (texturebuttonmenu[0].height + 16) * scale * menuentries[0];
        xsize[0, menuentries[0]] = texturebuttonmenu[0].width * scale;
        ysize[0, menuentries[0]] = texturebuttonmenu[0].height * scale;
        action[0, menuentries[0]] = actionmainmenucategories;//goto packs
        text[0, menuentries[0]] = "PACKS";
        menuentries[0]++;

        xloc[0, menuentries[0]] = scafwd + textureboard1.width * scale / 2;
        yloc[0, menuentries[0]] = init_y + (texturebuttonmenu[0].height + 16) * scale * menuentries[0];
        xsize[0, menuentries[0]] = texturebuttonmenu[0].width * scale;
        ysize[0, menuentries[0]] = texturebuttonmenu[0].height * scale;
        action[0, menuentries[0]] = actionmainmenustore;//goto store
        text[0, menuentries[0]] = "STORE";
        menuentries[0]++;

        xloc[0, menuentries[0]] = scafwd + textureboard1.width * scale / 2;
        yloc[0, menuentries[0]] = init_y + (texturebuttonmenu[0].height + 16) * scale * menuentries[0];
        xsize[0, menuentries[0]] = texturebuttonmenu[0].width * scale;
        ysize[0, menuentries[0]] = texturebuttonmenu[0].height * scale;
        action[0, menuentries[0]] = actionmainmenuhighscores; // goto player
        text[0, menuentries[0]] = "BRAINIACS";
        menuentries[0]++;

        xloc[0, menuentries[0]] = scafwd + textureboard1.width * scale / 2;
        yloc[0, menuentries[0]] = init_y + (texturebuttonmenu[0].height + 16) * scale * menuentries[0];
        xsize[0, menuentries[0]] = texturebuttonmenu[0].width * scale;
        ysize[0, menuentries[0]] = texturebuttonmenu[0].height * scale;
        action[0, menuentries[0]] = actionmainmenuoptions; // goto options
        text[0, menuentries[0]] = "OPTIONS";
        menuentries[0]++;

        xloc[0, menuentries[0]] = scafwd + textureboard1.width * scale / 2;
        yloc[0, menuentries[0]] = init_y + (texturebuttonmenu[0].height + 16) * scale * menuentries[0];
        xsize[0, menuentries[0]] = texturebuttonmenu[0].width * scale;
        ysize[0, menuentries[0]] = texturebuttonmenu[0].height * scale;
        action[0, menuentries[0]] = actionmainmenuhelp; // goto help
        text[0, menuentries[0]] = "HELP";
        menuentries[0]++;

        // Keep this condition the same as the one that set mentries, or the centring is off by
        // half a row.
        if (!UnitySource.Equals("WEB") && !UnitySource.Equals("FB") && !UnitySource.Equals("KONG")) { // quit button for non web
            xloc[0, menuentries[0]] = scafwd + textureboard1.width * scale / 2;
            yloc[0, menuentries[0]] = init_y + (texturebuttonmenu[0].height + 16) * scale * menuentries[0];
            xsize[0, menuentries[0]] = texturebuttonmenu[0].width * scale;
            ysize[0, menuentries[0]] = texturebuttonmenu[0].height * scale;
            action[0, menuentries[0]] = actionmainmenuexit;
            text[0, menuentries[0]] = "EXIT";
            menuentries[0]++;
        }
    }

    /// <summary>
    /// Builds 11 category entries: rows 0 to 4 with two columns each, stored at slot 2*row+col,
    /// then the final entry at slot 10. That slot numbering matches questionsactive and the qn used
    /// by initnextquestion.
    /// </summary>
    private void initcategoriesmenu() {
        playmusic(soundidselectcategory, 0.35f, true);
        resethosttimers();
        // -1 highlights no entry; drawboardcategories compares each slot index with this value.
        currentcatind = -1;
        int i;
        // Starts the grid below the select-category header, its offset and one button height of
        // gap.
        float init_y = textureselectcat[0].height*scale + scafht + selectcatoffset*scale + texturebuttonmenu[0].height * scale;
        menuentries[1] = 0;
        for (i = 0; i < 5; i++) {
            // Column centres sit at 9/32 and 23/32 of the board width; for a width of 960 that is
            // 270 and 690.
            xloc[1, menuentries[1]] = textureboard3.width * scale / 32*9;
            yloc[1, menuentries[1]] = init_y + (texturebuttonmenu[0].height + 10) * scale * i;
            xsize[1, menuentries[1]] = textureboard3.width * scale / 3;
            ysize[1, menuentries[1]] = texturebuttonmenu[0].height * scale;
            action[1, menuentries[1]] = 1;
            // The labels come from gamecategories, so getquestionset must already have chosen the
            // categories.
            text[1, menuentries[1]] = categories[gamecategories[i, 0]];
            menuentries[1]++;

            xloc[1, menuentries[1]] = textureboard3.width * scale / 32*23;
            yloc[1, menuentries[1]] = init_y + (texturebuttonmenu[0].height + 10) * scale * i;
            xsize[1, menuentries[1]] = textureboard3.width * scale / 3;
            ysize[1, menuentries[1]] = texturebuttonmenu[0].height * scale;
            // Left-column entries get action 1, while right-column entries and the final get
            // action 2.
            action[1, menuentries[1]] = 2;
            text[1, menuentries[1]] = categories[gamecategories[i, 1]];
            menuentries[1]++;
        }
        xloc[1, menuentries[1]] = textureboard3.width * scale / 2;
        yloc[1, menuentries[1]] = init_y + (texturebuttonmenu[0].height + 10) * scale * 5;
        xsize[1, menuentries[1]] = textureboard3.width * scale / 3;
        ysize[1, menuentries[1]] = texturebuttonmenu[0].height * scale;
        action[1, menuentries[1]] = 2;
        // The final category stays hidden as ????? until currentprogress reaches 10.
        if (currentprogress < 10) {
            text[1, menuentries[1]] = "?????";
        } else {
            text[1, menuentries[1]] = categories[gamecategories[5, 0]];
        }
        menuentries[1]++;
    }

    /// <summary>
    /// Maps currentdatabase 0 to 5 to a resource name; any other value leaves dbname empty.
    /// </summary>
    private void loadquestiondatabase() {
        string dbname = string.Empty;
        if (currentdatabase == 0) { // general
            dbname = "dbGeneral";
        }
        if (currentdatabase == 1) {
            dbname ="dbRetroTV";
        }
        if (currentdatabase == 2) {
            dbname = "dbMusic";
        }
        if (currentdatabase == 3) {
            dbname = "dbGeneral2";
        }
        if (currentdatabase == 4) {
            dbname = "dbMovies";
        }
        if (currentdatabase == 5) {
            dbname = "dbMovieFranchises";
        }

        try {

            // If the asset is missing, the as-cast gives null and file.bytes throws. The catch
            // only prints, so bufflength keeps its earlier value.
            TextAsset file = Resources.Load("dbs/"+dbname) as TextAsset;
            Stream stream = new MemoryStream(file.bytes);
            BinaryReader reader = new BinaryReader(stream);
            // Copies at most 400000 bytes, so questiondata must hold that many and longer files
            // are cut short. bufflength is the number of bytes actually read and bounds all later
            // parsing.
            bufflength = reader.Read(questiondata,0,400000);
        } catch (Exception e) {
            print("error:" + e);
        }
    }

    /// <summary>
    /// Walks the buffer one tag at a time. Each Category tag opens a new question record, and the
    /// later Skill, Question, Correct and Wrong tags fill that record. questioncount ends as the
    /// index of the last question, -1 when there are none.
    /// </summary>
    private void unpackquestiondata() {
        categorycount = 0;
        questioncount = -1;
        int i = 0;
        int j = 0;
        // Fewer than 10 bytes counts as no data; the question arrays keep whatever they held
        // before.
        if (bufflength  < 10) {
            print("no data");
            return;
        }
        buffpos = 0; 
        try {
            while (true) {
                if (buffpos >= bufflength) break;
                getnexttagitemdata();
                if (curtag.Equals("<Title>")) {
                    categorytitle = curtagvalue;
                }
                if (curtag.Equals("<Categories>")) {
                    categories[categorycount] = curtagvalue;
                    categorycount++;
                }
                if (curtag.Equals("<Category>")) {
                    // Resets the wrong-answer column so each question's Wrong tags fill slots 0,
                    // 1, 2 and so on.
                    i = 0;
                    questioncount++;
                    category[questioncount] = parseint(curtagvalue);
                }
                if (curtag.Equals("<Skill>")) {
                    // A question tag that appears before any Category would index -1 and throw.
                    // The catch below then ends parsing, keeping what was read so far.
                    level[questioncount] = parseint(curtagvalue);
                }
                if (curtag.Equals("<Question>")) {
                    question[questioncount] = curtagvalue;
                }
                if (curtag.Equals("<Correct>")) {
                    correctanswer[questioncount] = curtagvalue;
                }
                if (curtag.Equals("<Wrong>")) {
                    wronganswers[questioncount, i] = curtagvalue;
                    i++;
                }
                if (curtag.Equals("<HelperName>")) {
                    // A helper name and bio share slot j, which advances only after the bio, so
                    // each name must come before its bio.
                    helpername[j] = curtagvalue;
                }
                if (curtag.Equals("<HelperBio>")) {
                    helperbio[j] = curtagvalue;
                    j++;
                }
            }
        } catch (Exception e) {
            print("error:" + e);
        }
    }

    /// <summary>
    /// Turns the last index into a count, then buckets question indexes by category and level. For
    /// example, questions 0 and 1 in category 2 level 1 and question 2 in category 0 level 3 give
    /// questionids[2,1,0]=0, [2,1,1]=1 and [0,3,0]=2, with counts of 2 and 1.
    /// </summary>
    private void processquestions() {
        // Run this once per unpack; a second call would count one question more than was parsed.
        questioncount++;
        int i;
        for (i = 0; i < maxcategories; i++) {
            for (int j = 0; j < maxlevels; j++) {
                questioncounts[i, j] = 0;
            }
        }
        for (i = 0; i < questioncount; i++) {
            questionids[category[i], level[i], questioncounts[category[i], level[i]]] = i;
            questioncounts[category[i], level[i]]++;
        }
    }

    /// <summary>
    /// Chooses the categories and questions for a new game. Grid row i takes questions of level i+1
    /// and the final takes level 0, so rows grow harder as i rises.
    /// </summary>
    private void getquestionset() {
        inithelpersdata();
        clearlastquestions();
        int i, j, k;
        //set to unused
        for (i = 0; i < 5; i++) {
            for (j = 0; j < 2; j++) {
                gamecategories[i, j] = -1;
            }
        }
        gamecategories[5, 0] = -1;
        currentprogress = 0;
        // Eleven flags, one for each grid question and one for the final, at slots 0 to 10.
        for (i = 0; i < 11; i++) {
            questionsactive[i] = 1;
        }
        for (i = 0; i < 3; i++) {
            helpersactive[i] = 1;
            lifelinesactive[i] = 1;
            // Spreads the three helpers at quarter points of the board. A width of 960 gives
            // centres at 240, 480 and 720, each shifted left by half the helper texture width.
            helpersxloc[i] = (textureboard3.width * scale / 4) * (i + 1) - texturehelper[i].width * scale / 2;
            helpersxsize[i] = texturehelper[i].width * scale;
            helpersyloc[i] = 0;
            helpersysize[i] = texturehelper[i].height * scale;
        }
        getcurrenthelpers();
        lifelinesstring[0] = "Remove an Answer";
        lifelinesstring[1] = "Hint";
        lifelinesstring[2] = "Swap Questions";
        int index = 0;
        for (i = 0; i < 5; i++) {
            for (j = 0; j < 2; j++) {
                // The category returned differs from the other column in the same row and from
                // every pick already in this column.
                int c = getcategory(i, j);
                gamecategories[i, j] = c;
                lastqcount = 0;
                int n;
                while (true) {
                    // Picks a random question from the bucket for this category and level. An
                    // empty bucket gives n = 0, so slot 0 of the bucket is used.
                    n = Random.Range(0, questioncounts[c, i + 1]);
                    if (!isquestionarepeat(questionids[c, i + 1, n])) {
                        break;
                    }
                    lastqcount++;
                    // After 101 repeats the current pick is accepted anyway, so a bucket with few
                    // fresh questions cannot stall the loop.
                    if (lastqcount > 100) {
                        print("NO SWAP 2");
                        break;
                    }
                }
                gamequestions[i, j] = questionids[c, i + 1, n];
                // Records each pick in row 9 of lastquestions at slots 0 to 9, and the final at
                // slot 10.
                lastquestions[9, index] = questionids[c, i + 1, n];
                index++;
            }
        }
        // The final category may be any category, including ones already in the grid.
        int ci = Random.Range(0, categorycount);
        gamecategories[5, 0] = ci;
        lastqcount = 0;
        while (true) {
            k = Random.Range(0, questioncounts[ci, 0]);
            if (!isquestionarepeat(questionids[ci, 0, k])) {
                break;
            }
            lastqcount++;
            if (lastqcount > 100) {
                print("NO SWAP 3");
                break;
            }
        }
        gamequestions[5, 0] = questionids[ci, 0, k];
        lastquestions[9, index] = questionids[ci, 0, k];
        index++;
    }

    /// <summary>
    /// Picks categories at random until one passes the checks. The loop ends only when some
    /// category remains that fits both constraints, so categorycount must be large enough for the
    /// last rows. For example, row 2, column 1 rejects the value in gamecategories[2,0] and every
    /// column-1 value already set.
    /// </summary>
    private int getcategory(int row, int col) {
        int randomcat;
        int n;
        while (true) {
            randomcat = Random.Range(0, categorycount);
            // Rejects the category beside this cell in the same row; 1-col flips between column 0
            // and column 1.
            if (randomcat == gamecategories[row, 1 - col]) {
                randomcat = -1;
            }
            for (n = 0; n < 5; n++) {
                if (randomcat == gamecategories[n, col]) {
                    randomcat = -1;
                }
            }
            if (randomcat != -1) {
                break;
            }
        }
        return randomcat;
    }

    /// <summary>
    /// Reads the next element from questiondata at buffpos. It skips to a '&lt;', collects the tag
    /// through '&gt;', builds the matching closing tag, then gathers text until that exact closing
    /// tag. For example, &lt;Question&gt;Who?&lt;/Question&gt; gives curtag &lt;Question&gt; and
    /// curtagvalue Who?.
    /// </summary>
    private void getnexttagitemdata() {
        int i, j;
        string curstr = string.Empty;
        curtag = string.Empty;
        curtagend = "</";
        curtagvalue = string.Empty;
        while (true) { // get tag
            if (buffpos >= bufflength) break; // should never happen
            // Each byte becomes one char, so a character stored as several bytes turns into
            // several chars.
            j = questiondata[buffpos];
            buffpos++;
            if (j == 60) { // <
                curtag += (char)j;
                break;
            }
        }
        while (true) {
            if (buffpos >= bufflength) break; // should never happen
            j = questiondata[buffpos];
            buffpos++;
            curtag += (char)j;
            if (j == 62) { //>
                break;
            }
        }
        // Skips the '<' at index 0 and appends the rest to "</", so <Wrong> becomes </Wrong>.
        for (i = 1; i < curtag.Length; i++) {
            j = curtag[i];
            curtagend += (char)j;
        }
        while (true) { // get data
            curstr = string.Empty;
             if (buffpos >= bufflength) break; // should never happen
            while (true) {
                if (buffpos >= bufflength) break;
                j = questiondata[buffpos];
                buffpos++;
                if (j == 60) { // <
                    curstr += (char)j;
                    break;
                }
                curtagvalue += (char)j;
            }
            while (true) {
                if (buffpos >= bufflength) break;
                j = questiondata[buffpos];
                buffpos++;
                curstr += (char)j;
                if (j == 62) { //>
                    break;
                }
            }
            // Only the matching closing tag ends the value. Any other tag text, such as <b> in
            // a<b>c</Question>, is added to the value unchanged.
            if (curstr.Equals(curtagend)) {
                break;
            }
            curtagvalue += curstr;
        }
    }

    /// <summary>
    /// These three transitions set the two boards identically and differ only in the gamestate they
    /// enter.
    /// </summary>
    private void inittransitionhighscore() {
        gamestate = gamestatetransitionhighscore; // scroll board out off screen....
        boardmainmenu.init(0, 64*scale, 0 - textureboard1.width / 1.5f * scale, 0 - (int)(textureboard1.width * scale) - 64 * scale - scafwd, 0, 64 * scale);
        boardplayarea.init(paxpos * scale, 0 - (textureboard3.height * scale + scafht), 0, paxpos * scale, (float)textureboard3.height / 2 * scale, 0);
    }

    private void inittransitionstore() {
        gamestate = gamestatetransitionstore; // scroll board out off screen....
        boardmainmenu.init(0, 64 * scale, 0 - textureboard1.width / 1.5f * scale, 0 - (int)(textureboard1.width * scale) - 64 * scale - scafwd, 0, 64 * scale);
        boardplayarea.init(paxpos * scale, 0 - (textureboard3.height * scale + scafht), 0, paxpos * scale, (float)textureboard3.height / 2 * scale, 0);
    }

    private void inittransitionhelp() {
        gamestate = gamestatetransitionhelp;
        boardmainmenu.init(0, 64 * scale, 0 - textureboard1.width / 1.5f * scale, 0 - (int)(textureboard1.width * scale) - 64 * scale - scafwd, 0, 64 * scale);
        boardplayarea.init(paxpos * scale, 0 - (textureboard3.height * scale + scafht), 0, paxpos * scale, (float)textureboard3.height / 2 * scale, 0);
    }

    /// <summary>
    /// qn 0 to 9 selects a grid cell (row qn/2, column qn%2), and qn 10 selects the final at row 5,
    /// column 0. anscntfix shifts which entry of answerlevelcount sets the number of answers.
    /// </summary>
    private void initnextquestion(int qn, int anscntfix) {
        resethosttimers();
        int row = qn / 2;
        int col = qn % 2;
        int i;
        currentquestion = qn;
        questionid = gamequestions[row, col];
        chosenanswerind = -1;
        questionstr = question[questionid];
        for (i = 0; i < 6; i++) {
            answersactive[i] = 0;
            answerstr[i] = null;
        }
        string[] pre_answer_array = new string[6];
        for (i = 0; i < 6; i++) {
            pre_answer_array[i] = null;
        }
        pre_answer_array[0] = correctanswer[questionid];
        // Maps the question to an answer-count level. qn 0 or 1 gives 1 and qn 8 or 9 gives 5,
        // while the final (qn 10) gives 6, which wraps to 0.
        int wrongdifflevel = qn / 2;
        wrongdifflevel++;
        if (wrongdifflevel == 6) {
            wrongdifflevel = 0;
        }
        // answerlevelcount holds the total number of answers shown, including the correct one, so
        // the wrong answers number one fewer.
        int wrongs = answerlevelcount[wrongdifflevel + anscntfix];
        wrongs--;
        // Uses the question's first wrongs wrong answers, placed in slots 1 and up; slot 0 holds
        // the correct answer.
        for (i = 0; i < wrongs; i++) {
            pre_answer_array[1 + i] = wronganswers[questionid, i];
        }
        // Shuffles by drawing random slots and retrying empty ones; i advances only when a slot is
        // taken. For example, with 4 answers, draws of 2 and then 0 put wrong answer 1 first and
        // the correct answer second, so correctanswerind is 1.
        for (i = 0; i < answerlevelcount[wrongdifflevel + anscntfix];) {
            int rand;
            rand = Random.Range(0, answerlevelcount[wrongdifflevel + anscntfix]);
            if (pre_answer_array[rand] != null) {
                answerstr[i] = pre_answer_array[rand];
                pre_answer_array[rand] = null;
                if (rand == 0) {
                    correctanswerind = i;
                }
            } else {
                continue;
            }
            i++;
        }
        // 6 lies outside the answer slots 0 to 5.
        highlightanswerind = 6;
        menuentries[2] = 0;
        float dy;
        // Centres the answer stack in the space below the question box. For example, a board
        // height of 600, qboxoffset 40 and question height 120 give boxarea 220 and dy 380. Four
        // answers at a spacing of 60 then pull dy up by 120, to 260, before scafht is added.
        float boxarea = textureboard3.height * scale;
        boxarea -= qboxoffset * scale;
        boxarea -= texturequestion.height * scale;
        boxarea /= 2;
        dy = boxarea + qboxoffset * scale + texturequestion.height * scale;
        dy -= answerlevelcount[wrongdifflevel + anscntfix] * ((texturebuttonanswer[0].height + aboxspace) * scale) / 2;
        dy += scafht;
        // Only the first count slots are activated and laid out; the rest stay inactive from the
        // reset at the top.
        for (i = 0; i < answerlevelcount[wrongdifflevel + anscntfix]; i++) {
            answersactive[i] = 1;
            xloc[2, menuentries[2]] = textureboard3.width * scale / 2;
            yloc[2, menuentries[2]] = dy + (texturebuttonanswer[0].height + aboxspace) * scale * i;
            xsize[2, menuentries[2]] = texturebuttonanswer[0].width * scale;
            ysize[2, menuentries[2]] = texturebuttonanswer[0].height * scale;
            action[2, menuentries[2]] = 1;
            text[2, menuentries[2]] = answerstr[i];
            menuentries[2]++;
        }
        playmusic(soundidanswerquestion, 0.35f, true);
    }

    private void drawselectcategoryUI() {
        boardmainmenu.handleOut();
        drawboardmainmenu();
        boardplayarea.handleIn();
        drawboardcategories();
        drawhost();
    }

    private void drawquestionUI() {
        handlehelpers();
        drawboardquestion();
        boardhelpers.handleOut();
        drawboardhelpers();
        drawhost();
    }

    private void drawpause() {
    }

    private void drawpauseUI() {
        drawboardquestion();
        drawhost();
    }

    private void drawresultUI() {
        handlehelpers();
        drawboardtransitionresultDONE();
        drawboardresult();
        drawhelpers();
        drawhost();
    }

    /// <summary>
    /// Each convertscreentodisplayxy call overwrites convx/convy, so each position must be read
    /// right after its own call.
    /// </summary>
    private void drawboardmainmenu() {
        handleMMlights();
        convertscreentodisplayxy(boardmainmenu.xloc + scafwd, boardmainmenu.yloc, 1);
        gobjBoards[0].transform.position = new Vector3(convx, convy, 40);
        gobjBoards[0].SetActive(true);
        convertscreentodisplayxy(boardmainmenu.xloc, boardmainmenu.yloc + 75 * scale, 1);
        gobjScaffold[2].transform.position = new Vector3(convx, convy, 42);
        gobjScaffold[2].SetActive(true);
        convertscreentodisplayxy(boardmainmenu.xloc, boardmainmenu.yloc + textureboard1.height * scale - 75 * scale - texturescaffold[2].height * scale, 1);
        gobjScaffold[3].transform.position = new Vector3(convx, convy, 42);
        gobjScaffold[3].SetActive(true);
        convertscreentodisplayxy(boardmainmenu.xloc + (scafwd - 76*scale), boardmainmenu.yloc + textureboard1.height * scale - 18 * scale, 1);
        gobjHeader.transform.position = new Vector3(convx, convy, 42);
        gobjHeader.SetActive(true);
        // The header text shows the display name of the loaded database.
        drawtext(categorydisplaynames[currentdatabase], boardmainmenu.xloc + scafwd + textureboard1.width * scale/2, boardmainmenu.yloc + textureboard1.height * scale - 12 * scale, basefontsize, true, Color.white);

        for (int i = 0; i < menuentries[0]; i++) {
            drawmainmenubox(i, boardmainmenu.xloc + xloc[0, i], boardmainmenu.yloc + yloc[0, i], xsize[0, i], text[0, i]);
        }
    }

    /// <summary>
    /// Hides every brain icon first, then shows and places one per row below.
    /// </summary>
    private void drawboardcategories() {
        handlePAlights();
        int i;
        for (i = 0; i < 5; i++) {
            gobjBrains[i, 0].SetActive(false);
            gobjBrains[i, 1].SetActive(false);
        }
        convertscreentodisplayxy(boardplayarea.xloc, boardplayarea.yloc + scafht, 1);
        gobjBoards[2].transform.position = new Vector3(convx, convy, 100);
        gobjBoards[2].SetActive(true);
        drawboardxmas();
        
        convertscreentodisplayxy(boardplayarea.xloc + 75 * scale, boardplayarea.yloc, 1);
        gobjScaffold[0].transform.position = new Vector3(convx, convy, 105);
        gobjScaffold[0].SetActive(true);
        convertscreentodisplayxy(boardplayarea.xloc + textureboard3.width * scale - 75 * scale - texturescaffold[0].width * scale, boardplayarea.yloc, 1);
        gobjScaffold[1].transform.position = new Vector3(convx, convy, 105);
        gobjScaffold[1].SetActive(true);
        convertscreentodisplayxy(boardplayarea.xloc + (((float)textureboard3.width) - ((float)textureselectcat[0].width)) * scale / 2, boardplayarea.yloc + scafht + selectcatoffset*scale, 1);
        gobjSelectCat[1].transform.position = new Vector3(convx, convy, 98);
        gobjSelectCat[1].SetActive(true);

        for (i = 0; i < menuentries[1]; i++) {
            int tx = 4; // horizontal interactive box graphic
            if (i == currentcatind) {
                tx = 3; // horizontal active box graphic
            }
            // An entry fades once its questionsactive slot is 0; the slot index matches the
            // 2*row+col layout.
            if (questionsactive[i] == 1) {
                drawcategorybox(i, boardplayarea.xloc + xloc[1, i], boardplayarea.yloc + yloc[1, i], xsize[1, i], text[1, i], tx, false);
            } else {
                drawcategorybox(i, boardplayarea.xloc + xloc[1, i], boardplayarea.yloc + yloc[1, i], xsize[1, i], text[1, i], tx, true);
            }
        }
        for (i = 0; i < 5; i++) {
            // tmpx is the midpoint between the row's two columns. A row fades only when both of
            // its questions are used.
            float tmpx = boardplayarea.xloc + xloc[1, i * 2] + (xloc[1, i * 2 + 1] - xloc[1, i * 2]) / 2;
            bool fade = false;
            if (questionsactive[i * 2] == 0 && questionsactive[i * 2 + 1] == 0) {
                fade = true;
            }
            // Row 0 offsets its icon by a quarter of the texture size instead of half.
            if (i == 0) {
                convertscreentodisplayxy(tmpx - texturelevels[i, 0].width * scale / 4, boardplayarea.yloc + yloc[1, i * 2] - texturelevels[i, 0].height * scale / 4, 1);
            } else {
                convertscreentodisplayxy(tmpx - texturelevels[i, 0].width * scale / 2, boardplayarea.yloc + yloc[1, i * 2] - texturelevels[i, 0].height * scale / 2, 1);
            }
            if(fade) {
                gobjBrains[i, 0].GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0.25f);
            } else {
                gobjBrains[i, 0].GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);
            }
            gobjBrains[i, 0].transform.position = new Vector3(convx, convy, 94);
            gobjBrains[i, 0].SetActive(true);
        }
    }

    /// <summary>
    /// Creates the sprite object for a slot on the first draw only. Its texture is chosen from
    /// boxind at that moment, and later calls reuse the object whatever boxind they pass.
    /// </summary>
    private void drawcategorybox(int ind, float xloc, float yloc, float xsize, string msg, int boxind, bool fade) {
        // The GUI tint fades the label drawn below, and it is reset to opaque at the end.
        if (fade) {
            GUI.color = new Color(1, 1, 1, 0.25f);
        }
        if (gobjCatButton[ind] == null) {
            gobjCatButton[ind] = new GameObject();
            gobjCatButton[ind].name = "Cat Button " + ind;
            gobjCatButton[ind].AddComponent<SpriteRenderer>();
            gobjCatButton[ind].GetComponent<SpriteRenderer>().sprite = new Sprite();
            Rect rec;
            Vector2 piv = new Vector2(0, 1);
            rec = new Rect(0, 0, texturebuttonmenu[0].width, texturebuttonmenu[0].height);
            gobjCatButton[ind].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuttonmenu[boxind], rec, piv, 1);
            gobjCatButton[ind].transform.localScale = new Vector3(scale, scale, 0);
            gobjCatButton[ind].SetActive(false);
        }
        if (fade) {
            gobjCatButton[ind].GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0.25f);
        } else {
            gobjCatButton[ind].GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);
        }
        convertscreentodisplayxy(xloc - texturebuttonmenu[0].width * scale / 2, yloc - texturebuttonmenu[0].height * scale / 2, 1);
        gobjCatButton[ind].transform.position = new Vector3(convx, convy, 95);
        gobjCatButton[ind].SetActive(true);
        gettextsize(msg, basefontsize);
        // Uses the base font if the text fits within the box width minus a 20*scale margin.
        // Otherwise it switches to the medium size without checking the width again.
        if (size.x <= xsize - 20 * scale) {
            drawtext(msg, xloc, yloc - size.y / 2 + textoff * scale, basefontsize, true, Color.white);
        } else {
            gettextsize(msg, mediumfontsize * basefontsize);
            drawtext(msg, xloc, yloc - size.y / 2 + textoff * scale, mediumfontsize * basefontsize, true, Color.white);
        }
        GUI.color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Follows the same lazy creation as drawcategorybox, but with a 64*scale margin and a third
    /// fallback: small-font text wrapped to the box width.
    /// </summary>
    private void drawanswerbox(int ind, float xloc, float yloc, float xsize, string msg, int boxind, bool fade) {
        if (fade) {
            GUI.color = new Color(1, 1, 1, 0.25f);
        }
        if (gobjAnsButton[ind] == null) {
            gobjAnsButton[ind] = new GameObject();
            gobjAnsButton[ind].name = "Answer Button " + ind;
            gobjAnsButton[ind].AddComponent<SpriteRenderer>();
            gobjAnsButton[ind].GetComponent<SpriteRenderer>().sprite = new Sprite();
            Rect rec;
            Vector2 piv = new Vector2(0, 1);
            rec = new Rect(0, 0, texturebuttonanswer[0].width, texturebuttonanswer[0].height);
            gobjAnsButton[ind].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuttonanswer[boxind], rec, piv, 1);
            gobjAnsButton[ind].transform.localScale = new Vector3(scale, scale, 0);
            gobjAnsButton[ind].SetActive(false);
        }
        if (fade) {
            gobjAnsButton[ind].GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0.25f);
        } else {
            gobjAnsButton[ind].GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);
        }
        convertscreentodisplayxy(xloc - texturebuttonanswer[0].width * scale / 2, yloc - texturebuttonanswer[0].height * scale / 2,1);
        gobjAnsButton[ind].transform.position = new Vector3(convx, convy, 96);
        gobjAnsButton[ind].SetActive(true);

        gettextsize(msg, basefontsize);
        if (size.x <= xsize - 64 * scale) {
            drawtext(msg, xloc, yloc - size.y / 2 + textoff * scale, basefontsize, true, Color.white);
        } else {
            gettextsize(msg, mediumfontsize * basefontsize);
            if (size.x <= xsize - 64 * scale) {
                drawtext(msg, xloc, yloc - size.y / 2 + textoff * scale, mediumfontsize * basefontsize, true, Color.white);
            } else {
                gettextblocksize(msg, smallfontsize * basefontsize, xsize - 64 * scale);
                // The x offset cancels out to xloc, so the wrapped block is placed at the box
                // centre.
                drawtextblock(msg, xloc - (xsize - 64 * scale) / 2 + (xsize - 64 * scale) / 2, yloc - size.y / 2 + textoff * scale, smallfontsize * basefontsize, xsize - 64 * scale, true, Color.white);
            }
        }
    }
}

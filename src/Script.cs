/*
 * Runs a branching picture dialogue with a menu around it. The one piece of state is whichimage.
 * Update shows paths[whichimage] every frame. The answer handlers text1, text2 and text3 jump to a
 * new index chosen by the current one and blank the answer texts. next steps through frames that
 * take no answer, writing the next answers and moving or swapping the two cover panels. Start
 * records where the covers and first answers stand, and playgame puts them and the index back so a
 * run can start over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Script : MonoBehaviour {

    //Images/graphics related stuff
    public Image warperimage;
    /// <summary>
    /// Index of the frame being shown, and every handler branches on it. Update reads paths at this
    /// index, so paths needs at least 25 sprites, since next can take 23 to 24.
    /// </summary>
    public int whichimage;

    public List<Sprite> paths = new List<Sprite>();

    //text related stuff(ok this one was easy)
    public Text text1x;
    public Text text2x;
    public Text text1x2;
    public Text text2x2;
    public Text text3x;

    /// <summary>
    /// Panels over the answers. Which one is active is switched through a CanvasGroup each must
    /// carry: alpha hides or shows it, and blocksRaycasts decides whether it catches clicks.
    /// </summary>
    public RectTransform textcover;
    public RectTransform textcover2;

    //where the covers and the first answers stand when the game starts, for playing again
    Vector2 textcoverstart, textcover2start;
    string text1start, text2start, text3start;

    //menu stuff
    public Canvas main;
    public Canvas surequit;
    public Canvas game;



    void Start()
    {
        // Saved before nudgetextcover runs. The Vector3 to Vector2 conversion keeps x and y only,
        // so playgame later restores z as 0.
        textcoverstart = textcover.transform.position;
        textcover2start = textcover2.transform.position;
        text1start = text1x.text;
        text2start = text2x.text;
        text3start = text3x.text;
        // Half a second later the coroutine moves the cover and shifts the saved start by the same
        // amount, so a restart puts the cover back at the nudged place.
        StartCoroutine(nudgetextcover());
    }

    // Update is called once per frame
    void Update ()
    {
        // The sprite is set every frame, not just on change, so any index past the end of paths
        // throws here.
        warperimage.sprite = paths[whichimage];
    }
    
    /// <summary>
    /// First answer: 0→1, 2→3, 6→7, 10→11, 15→16, 17→18, 20→21. At 0 and 2 only text1x, text2x and
    /// text3x are blanked; from 6 on, text1x2 and text2x2 are blanked as well. Any other index
    /// leaves everything unchanged, so a click there does nothing.
    /// </summary>
    public void text1()//I know, there's an entire if - else block and you're going to hate yourself for even looking into this...
    {
        if (whichimage == 0)
        {
            whichimage = 1;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
        }
        else if (whichimage == 2)
        {
            // This gives 3, the same frame text3 reaches from 2.
            whichimage++;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;


        }
        else if (whichimage == 6)
        {
            whichimage++;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
            text2x2.text = string.Empty;
            text1x2.text = string.Empty;
        }

        else if (whichimage == 10)
        {
            whichimage++;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
            text2x2.text = string.Empty;
            text1x2.text = string.Empty;
        }
        else if (whichimage == 15)
        {
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
            text2x2.text = string.Empty;
            text1x2.text = string.Empty;
            whichimage++;
        }
        else if (whichimage == 17)
        {
            whichimage++;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
            text2x2.text = string.Empty;
            text1x2.text = string.Empty;
        }
        else if (whichimage == 20)
        {
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
            text2x2.text = string.Empty;
            text1x2.text = string.Empty;
            whichimage++;
        }
    }

    /// <summary>
    /// Second answer: 0→5, 2→4, 6→13, 10→12, 15→23, 17→19, 20→22. Other indices are ignored.
    /// </summary>
    public void text2()
    {
        if (whichimage == 2)
        {
            whichimage = 4;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
        }
        else if (whichimage == 0)
        {
            whichimage = 5;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
        }
        else if (whichimage == 10)
        {
            whichimage = 12;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
            text2x2.text = string.Empty;
            text1x2.text = string.Empty;
        }
        else if (whichimage == 6)
        {
            whichimage = 13;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
            text2x2.text = string.Empty;
            text1x2.text = string.Empty;
        }
        else if (whichimage == 17)
        {
            whichimage = 19;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
            text2x2.text = string.Empty;
            text1x2.text = string.Empty;
        }

        else if (whichimage == 20)
        {
            whichimage = 22;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
            text2x2.text = string.Empty;
            text1x2.text = string.Empty;
        }
        else if (whichimage == 15)
        {
            whichimage = 23;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
            text2x2.text = string.Empty;
            text1x2.text = string.Empty;
        }
    }

    /// <summary>
    /// Third answer is handled only at 0 and 2, the two frames offering three answers: 0→14 and
    /// 2→3.
    /// </summary>
    public void text3()
    {
        if (whichimage == 2)
        {
            whichimage++;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
        }
        else if (whichimage == 0)
        {
            whichimage = 14;
            text3x.text = string.Empty;
            text2x.text = string.Empty;
            text1x.text = string.Empty;
        }
    }

    /// <summary>
    /// Advances frames that take no answer: 1, 5, 7, 8, 9, 14, 16, 19 and 23. None of the handlers
    /// moves on from 3, 4, 11, 12, 13, 18, 21, 22 or 24, so those frames stay until playgame resets
    /// the index.
    /// </summary>
    public void next()
    {
        if (whichimage == 1)
        {
            whichimage++;
            // Moves are relative to the current spot (58 right, 4.5 down), so a second run relies
            // on playgame restoring the start position first.
            textcover.transform.position = new Vector2(textcover.transform.position.x + 58f, textcover.transform.position.y - 4.5f);
            text1x.text = "1: Can't you leave? Can't you do what you want?";
            text2x.text = "2: Oh. That's too bad.";
            text3x.text = "2: Any way I could help?";
        }
        else if (whichimage == 5)
        {
            whichimage++;
            // Swaps covers: the first is hidden and stops catching clicks, while the second
            // appears and takes them, so text1x2 and text2x2 become the answers in play.
            textcover.GetComponent<CanvasGroup>().alpha = 0;
            textcover.GetComponent<CanvasGroup>().blocksRaycasts = false;
            textcover2.GetComponent<CanvasGroup>().alpha = 1;
            textcover2.GetComponent<CanvasGroup>().blocksRaycasts = true;
            text1x2.text = "1: Don't mention it. If you don't mind me asking, what do they feel like?";
            text2x2.text = "2: No, They're cool! It must be useful having seven hands...";
            textcover2.transform.position = new Vector2(textcover2.transform.position.x + 110f, textcover2.transform.position.y + 7f);
        }
        else if (whichimage == 7 || whichimage == 8)
        {
            // 7 goes to 8 and 8 to 9, with no text change.
            whichimage++;
        }
        else if (whichimage == 9)
        {
            whichimage++;
            text1x2.text = "1: That...That felt kind of... pleasant, for some reason.  ";
            text2x2.text = "2: It was ok. A bit squishy for my tastes.";
        }
        else if (whichimage == 14)
        {
            whichimage = 15;
            textcover.GetComponent<CanvasGroup>().alpha = 0;
            textcover.GetComponent<CanvasGroup>().blocksRaycasts = false;
            textcover2.GetComponent<CanvasGroup>().alpha = 1;
            textcover2.GetComponent<CanvasGroup>().blocksRaycasts = true;
            text1x2.text = "1: Don't kill me. I'm trying to find a cure for this disease.";
            text2x2.text = "2: Please don't kill me";
            textcover2.transform.position = new Vector2(textcover2.transform.position.x + 110f, textcover2.transform.position.y + 7f);
        }
        else if (whichimage == 16)
        {
            whichimage++;
            text1x2.text = "1: Yeah.";
            text2x2.text = "2: Refresh my memory.";
            // Moves add up along a route. For 0→14→15→16→17→19→20, cover2 goes +110,+7, then
            // +183,-9.7, then -218,+3, ending 75 right and 0.3 up from its start.
            textcover2.transform.position = new Vector2(textcover2.transform.position.x + 183f, textcover2.transform.position.y - 9.7f);

        }
        else if (whichimage == 19)
        {
            whichimage++;
            text1x2.text = "1: Yeah, if we could find a cure, and mass -produce it.";
            text2x2.text = "2: One step at a time. Any way to cure myself before I die?";
            textcover2.transform.position = new Vector2(textcover2.transform.position.x - 218f, textcover2.transform.position.y + 3f);
        }
        else if (whichimage == 23)
        {
            whichimage++;
        }

    }

    //menu stuff
    public void menu()
    {
        // Only shows the main canvas; the game canvas and the index are left as they are.
        main.enabled = true;
    }

    public void exit()
    {
        // Opens the quit confirmation. yes quits and no hides it again.
        surequit.enabled = true;
    }

    public void playgame()
    {
        // Resets the index, canvases, cover visibility and positions, and the three first answers
        // to what Start saved. text1x2 and text2x2 keep their text, but their cover is hidden.
        whichimage = 0;
        main.enabled = false;
        game.enabled = true;
        textcover.GetComponent<CanvasGroup>().alpha = 1;
        textcover.GetComponent<CanvasGroup>().blocksRaycasts = true;
        textcover2.GetComponent<CanvasGroup>().alpha = 0;
        textcover2.GetComponent<CanvasGroup>().blocksRaycasts = false;
        textcover.transform.position = textcoverstart;
        textcover2.transform.position = textcover2start;
        text1x.text = text1start;
        text2x.text = text2start;
        text3x.text = text3start;
    }

    public void yes()
    {
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
    }

    public void no()
    {
        surequit.enabled = false;
    }

    /// <summary>
    /// Runs once. After half a second of scaled time it shifts the cover 0.66666 right and adds the
    /// same to the saved start. If playgame runs before the delay ends, the cover still moves
    /// afterwards.
    /// </summary>
    public IEnumerator nudgetextcover()
    {
        yield return new WaitForSeconds(.5f);
        textcover.transform.position = new Vector2(textcover.transform.position.x + .66666f, textcover.transform.position.y);
        textcoverstart.x += .66666f;
    }

}

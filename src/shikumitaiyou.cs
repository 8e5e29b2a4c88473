/*
 * Runs a title screen: Update fades the camera background up to grey and then down to dark blue
 * over the first seconds. From six seconds onward, keyboard input in Update and mouse clicks in
 * OnGUI both drive the same four-row menu. The keyboard moves a cursor index and the arrow's y
 * position together, while buttons and Return set the flags OnGUI reads to show a confirmation or
 * a text box.
 */
using UnityEngine;

public class shikumitaiyou : MonoBehaviour
{
    public Texture2D logo;
    float speed;
    /// <summary>
    /// Grey level of the background; blu is the extra blue added on top.
    /// </summary>
    float co;
    float t;
    float blu;
    bool startfrag;
    bool loadfrag;
    bool confrag;
    int galfrag;
    //逆矢印
    public Texture2D arrow;
    //ﾒﾆｭｰ
    int c;
    float arx = 150;
    /// <summary>
    /// Starts at 450, the y of the Start button, and moves 50 per row like the buttons.
    /// </summary>
    float ary = 450;

    void Start()
    {
        
        co = 0;
        startfrag = false;
        loadfrag = false;
        confrag = false;
        galfrag = 0;
        
    }
    void Update()
    {
        speed = 0.01f;
        // Time.time counts seconds since the game started, so the phases below are keyed to
        // absolute time.
        t = Time.time;
        // Moves 0.01 units per frame, so the speed depends on frame rate.
        transform.Translate(speed, 0, 0);
        if (t >= 3)
        {
            co += 0.01f;
            Camera.main.backgroundColor = new Color(co, co, co);
        }
        // From 4.5 s both blocks run each frame: +0.01 then −0.012 gives a net drop of 0.002, and
        // this later color wins; co settles at 0 and blu at 0.1, giving (0, 0, 0.1).
        if (t >= 4.5)
        {
            co -= 0.012f;
            if (co <= 0)
            {
                co = 0;
            }
            blu += 0.001f;
            if (blu > 0.1f)
            {
                blu = 0.1f;
            }
            Camera.main.backgroundColor = new Color(co, co, co + blu);
        }
        if (t >= 6)
        {
            menuinput();
        }
    }
    void OnGUI()
    {
        if (t >= 6)
        {
            if (GUI.Button(new Rect(200, 450, 200, 50), "Start"))
            {
                startfrag = true;
            }
            if (GUI.Button(new Rect(200, 500, 200, 50), "Load"))
            {
                loadfrag = true;
            }
            if (GUI.Button(new Rect(200, 550, 200, 50), "Config"))
            {
                confrag = true;
            }
            if (GUI.Button(new Rect(200, 600, 200, 50), "Gallery"))
            {
                galfrag++;
                // Counts 1 to 5, then returns to 0, which hides the gallery text.
                if(galfrag > 5)
                {
                    galfrag = 0;
                }
            }
            GUI.DrawTexture(new Rect(100, -50, 1000, 700), logo);
            // The Start button asks for confirmation, unlike Return in menuinput, which loads the
            // scene at once.
            if (startfrag == true)
            {
                GUI.TextField(new Rect(400, 400, 100, 50), "Start Game?");
                if (GUI.Button(new Rect(400, 450, 200, 25), "yes"))
                {
                    Application.LoadLevel("field");
                }
                if (GUI.Button(new Rect(400, 475, 200, 25), "no"))
                {
                    startfrag = false;
                }
            }
            if (confrag == true)
            {
                GUI.TextField(new Rect(400, 550, 400, 50), "(っ'ヮ'c)ンンンオォン゛メ゛ェエ゛エ゛ﾝ\nン゛ッッッッゴォオ゛ォオ゛ーーーースヴゥゥゥヴヴヴヴヴジィィ゛イ゛イイイ゛ア ");
            }
            if (galfrag == 1)
            {
                GUI.TextField(new Rect(400, 600, 400, 50), "醤油と間違えてコ一ラ飲んじゃった");
            }
            if (galfrag == 3)
            {
                GUI.TextField(new Rect(400, 600, 400, 50), "シュイイイイイイイイイイイイイイイイイイイイイイイイイイイイイイイ\nンンンンンンンンンンンンンンンンンンンｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗ\nｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｼｭﾎﾟ");
            }
            if(galfrag == 4)
            {
                GUI.TextField(new Rect(400, 600, 400, 50), "人との繋がりは一生の財産です。\n今日からは学生のうちしかできないことをしましょう。\n本当にやるべき事は一体なんなのか。 \n次世代を担うのは私たちです。");
            }
            if (galfrag == 5)
            {
                GUI.TextField(new Rect(400, 600, 400, 50), "このステーキ素敵！！！！！！！！！！！！！！！！！！！\n！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！ｗｗｗｗｗｗｗｗｗｗｗｗｗ\nｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗ\nｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗｗ");
            }
            GUI.DrawTexture(new Rect(arx, ary, 50, 50), arrow);
        }

    }
    void menuinput()
    {
        if (Input.GetKeyDown("down") || Input.GetKeyDown("right"))
        {
            c++;
            ary += 50;
            // Example: at c = 3 and ary = 600, Down gives c = 4 and ary = 650, and the wrap
            // subtracts 200 to get back to 450 with c = 0.
            if (c > 3)
            {
                ary -= 200;
                c = 0;
            }

        }
        if (Input.GetKeyDown("up") || Input.GetKeyDown("left"))
        {
            c--;
            ary -= 50;
            // Up from row 0 gives c = −1 and ary = 400; adding 200 puts the arrow on the Gallery
            // row at 600.
            if (c < 0)
            {
                ary += 200;
                c = 3;
            }
        }
        if (Input.GetKeyDown("return"))
        {
            if (c == 0)
            {
                Application.LoadLevel("field");
            }
            if (c == 1)
            {
                loadfrag = true;
            }
            if (c == 2)
            {
                confrag = true;
            }
            if (c == 3)
            {
                // Return on Gallery always shows the first entry instead of advancing like the
                // button.
                galfrag = 1;
            }
        }
    }

}

/*
 * Counts the current level's time down each frame and writes it as m:ss to the text object named
 * timer. It calls TimeUp on the Game Manager's GameManager once. The level index comes from
 * LevelManager.level, so level_time needs an entry at that index.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour {


    private int level;
    public float[] level_time = new float[10];

    private Text timer_text;
    private GameManager gm;
    private bool isTimeUpPending;

    void Start()
    {
        isTimeUpPending = true;


        timer_text = GameObject.Find("timer").GetComponent<Text>();

        level = LevelManager.level;

        gm = GameObject.Find("Game Manager").GetComponent<GameManager>();
    }

    void Update()
    {
        level_time[level] -= Time.deltaTime;

        // For 125.4 seconds, min is 2 and sec is floor(125.4 - 120) = 5, shown as 2:05.
        float min = Mathf.FloorToInt(level_time[level] / 60);

        float sec = Mathf.FloorToInt(level_time[level] - (min * 60));

        timer_text.text = string.Format("{0:0}:{1:00}", min, sec);
            

        // TimeUp fires once, when under one second remains. Clearing isTimeUpPending blocks repeats
        // while the countdown continues.
        if(level_time[level] < 1 && isTimeUpPending)
        {
            gm.TimeUp();

            isTimeUpPending = false;
        }
    }
}

// The start: the engine's part on the engine stand-in. It loads the menu, taps Play and level 1,
// walks the cat to the rat with the joystick, attacks, waits for the level to be complete, taps
// Next, and at the menu presses the back key, which quits.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    const float Frame = 1 / 60f;

    static void Main()
    {
        Scenes.Register();
        Engine.LoadScene(0);
        // GameManager is looked up only after this step, because a scene load in this engine takes
        // effect at the end of a frame.
        Engine.Run(0.5f);
        MenuManager menu = GameObject.Find("MenuManager").GetComponent<MenuManager>();
        Say("tap Play");
        menu.Play();
        Say("tap level 1");
        menu.LevelsClick(1);
        Engine.Step(Frame);

        GameManager1 game = GameObject.Find("GameManager").GetComponent<GameManager1>();
        GameObject cat = GameObject.FindWithTag("Player");
        GameObject rat = GameObject.FindWithTag("Rat");
        Text caught = GameObject.Find("RatsDead").GetComponent<Text>();
        bool attacked = false, removed = false;
        string count = "0";
        // The loop also ends after 60 s of game time, so a run that never completes or fails still
        // stops.
        while (!game.Complete.activeSelf && !game.GameFail.activeSelf && Time.time < 60)
        {
            // Steering stops once the rat is gone or inactive, or the joystick is hidden.
            if (rat != null && rat.activeInHierarchy && game.Joystick.activeInHierarchy)
            {
                Vector3 way = rat.transform.position - cat.transform.position;
                // The cat walks at 3 units a second and halts 0.8 from the rat. Math.Min stops the
                // last step overshooting: at 1/60 s a step is 0.05, but at 0.82 away it is only
                // 0.02.
                if (way.magnitude > 0.8f) cat.transform.position += way / way.magnitude * Math.Min(3 * Time.deltaTime, way.magnitude - 0.8f);
                // The cat attacks only once, on the first frame it is within 1.5 of the rat.
                if (way.magnitude < 1.5f && !attacked)
                {
                    Say("tap Attack next to the rat at " + rat.transform.position);
                    cat.GetComponent<Attack>().FireButton();
                    attacked = true;
                }
            }
            Engine.Step(Frame);
            // This prints only when the caught count changes; the assignment inside stores the new
            // text.
            if (caught.text != count) Say("rats caught: " + (count = caught.text));
            if (!removed && GameObject.FindWithTag("Rat") == null)
            {
                Say("the rat is removed");
                removed = true;
            }
        }
        Say("rats caught: " + caught.text + ", complete panel shown: " + game.Complete.activeSelf);
        Say("tap Next");
        game.NextButton();
        Engine.Run(0.5f);
        Transform levels = GameObject.Find("Canvas").transform.Find("Level_Selection");
        Say("menu: level screen open: " + levels.gameObject.activeSelf + ", level 2 button interactable: " + levels.Find("2").GetComponent<Button>().interactable);
        Say("press the back key");
        // The loop after this ends only when Application.Quit sets QuitRequested.
        Engine.Press(KeyCode.Escape);
        while (!Engine.QuitRequested) Engine.Step(Frame);
    }

    static void Say(string line)
    {
        // The time is padded to width 5 with two decimals, so 1.5 s prints as "[ 1.50 s]".
        Console.WriteLine(string.Format("[{0,5:F2} s] > {1}", Time.time, line));
    }
}

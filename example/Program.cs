// The host: loads the game's scene as Unity would, then runs it from typed commands, one a line,
// and prints a status line after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scene.Register();
Engine.LoadLevel(0);
// One frame runs before the first status line, so every script's Start has already run by then.
Engine.Frame();
Console.WriteLine(Status());
string line;
while ((line = Console.ReadLine()) != null)
{
    // Runs of spaces give no empty words, so "click  10   20" still counts as three words.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 3 && words[0] == "click")
        Engine.ClickFire1(Number(words[1]), Number(words[2]));
    else if (words.Length == 3 && words[0] == "tap")
        Engine.Touch(Number(words[1]), Number(words[2]));
    else if (words.Length >= 3 && words[0] == "send" && GameObject.FindGameObjectWithTag(words[1]))
    {
        // An unknown tag fails the test above and falls through to the help line. A fourth word is
        // sent as a string, which the engine converts to the method's parameter type.
        if (words.Length == 3)
            GameObject.FindGameObjectWithTag(words[1]).SendMessage(words[2]);
        else
            GameObject.FindGameObjectWithTag(words[1]).SendMessage(words[2], words[3]);
    }
    else if (words.Length == 2 && words[0] == "run")
        for (int i = int.Parse(words[1]); i > 0; i--)
            Engine.Frame();
    else
    {
        Console.WriteLine("commands: click X Y | tap X Y | send TAG METHOD [VALUE] | run N");
        // Skips the status line, so an unknown command leaves the state untouched.
        continue;
    }
    // Printed after each accepted command, so "run 0" reports the state without running a frame.
    Console.WriteLine(Status());
}

static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

static string Status()
{
    // The Game script sits on the object tagged "null". The menu shown is the first active one in
    // Game.Menu, and temp counts the live objects with that tag.
    Game game = GameObject.FindGameObjectWithTag("null").GetComponent<Game>();
    return string.Format(CultureInfo.InvariantCulture, "time {0} | menu {1} | score {2} | best {3} | HP {4} | message {5} | height {6:F1} | temp {7}",
        Time.timeScale, game.Menu.First(m => m.activeSelf).name, game.ScoreText[0].text, game.BestScoreText[0].text, Scene.HPSlider.value,
        game.MessageFlag ? game.MessageText.text : "-", GameObject.FindGameObjectWithTag("Player").transform.position.y, GameObject.FindGameObjectsWithTag("temp").Length);
}

// Console example: plays the game by typed commands, one a line, from standard input.
//   wait SECONDS                   run frames for that much game time
//   key NAME                       a keyboard key (Return, UpArrow, DownArrow) held for one frame
//   press PAD BUTTON               pad 1 to 4, A B X Y LeftShoulder RightShoulder, pressed for one frame, let go the next
//   trigger PAD Left|Right VALUE   held at that value until the next such line
using System;
using System.Globalization;
using UnityEngine;
using XInputDotNetPure;

Game.Load("MainMenu");
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || words[0].StartsWith('#')) continue;
    try
    {
        switch (words[0])
        {
            case "wait": Game.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "key": Game.Key(Enum.Parse<KeyCode>(words[1])); break;
            case "press": Game.Press(int.Parse(words[1]), words[2]); break;
            case "trigger": GamePad.SetTrigger(Game.Pad(int.Parse(words[1])), words[2], float.Parse(words[3], CultureInfo.InvariantCulture)); break;
            default: throw new FormatException("no such command");
        }
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("cannot read \"" + line + "\": " + e.Message);
    }
}
Console.WriteLine("scores " + (ScoreManager.Instance == null ? "none" : Game.Scores()));

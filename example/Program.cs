// Plays Parallel: Unity cannot run here, so this program does its part. It builds a small level and runs
// its frames from standard input. Each line is one frame of 1/50 s naming the buttons pressed and the axes
// held in it (PickUpAndDropPlayerOne HorizontalPlayerOne=1); a number at the start of a line runs that
// many such frames. After each line it prints the clock, the players and the items.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Level.Build();
for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int frames = words.Length > 0 && int.TryParse(words[0], out int count) ? count : 1;
    string[][] axes = words.Where(w => w.Contains('=')).Select(w => w.Split('=')).ToArray();
    foreach (string[] axis in axes)
        Host.SetAxis(axis[0], float.Parse(axis[1], CultureInfo.InvariantCulture));
    Level.Run(frames, words.Where(w => !w.Contains('=') && !int.TryParse(w, out _)).ToArray());
    foreach (string[] axis in axes)
        Host.SetAxis(axis[0], 0);
    Level.Print();
}

// The start: builds the scene and plays it from the lines typed on standard input.
using System;

Scene.Build();
Scene.Run(Console.In, Console.Out);

// The example: builds the scene, then reads presses from standard input, one a line,
// and prints each press and then the screen.
using System;

public static class Program
{
    public static void Main()
    {
        using (var scene = new Scene())
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                Console.WriteLine("> " + line.Trim());
                try
                {
                    string result = Scene.Describe(scene.Press(line));
                    if (result != null) Console.WriteLine("= " + result);
                }
                catch (Exception e)
                {
                    // As the engine's console logs a handler's exception in one line and the game goes on.
                    Console.WriteLine(e is PressException ? e.Message : e.GetType().Name + ": " + e.Message);
                    continue;
                }
                scene.RunFrame();
                Console.Write(scene.Screen());
            }
        }
    }
}

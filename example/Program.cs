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
                catch (PressException e)
                {
                    Console.WriteLine(e.Message);
                    continue;
                }
                scene.RunFrame();
                Console.Write(scene.Screen());
            }
        }
    }
}

using System;

namespace Example
{
    /// <summary>
    /// dotnet run --project example -- SCENE [korean|english], then one command a line on standard
    /// input (see README).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = args.Length > 0 ? args[0] : "Main";
            string language = args.Length > 1 ? args[1] : "english";
            Shell.Start(scene, language, "playerprefs.txt");
            string line;
            while (!Shell.quit && (line = Console.ReadLine()) != null)
            {
                try
                {
                    Shell.Run(line);
                }
                catch (Exception e)
                {
                    // Unity logs a script's exception and goes on with the next frame.
                    Console.WriteLine("[error] " + e.GetType().Name + ": " + e.Message);
                }
            }
            return 0;
        }
    }
}

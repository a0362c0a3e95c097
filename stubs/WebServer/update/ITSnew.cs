// The "new version" that the web stand-in serves to the updater (Singletons) in
// www/updateNew/ITSnew.zip: a tiny program that says it started, in ITSnew.log beside it.
using System;
using System.IO;

class ITSnew
{
    static void Main()
    {
        File.AppendAllText("ITSnew.log", "ITSnew started " + DateTime.Now.ToString("s") + Environment.NewLine);
        Console.WriteLine("ITSnew started");
    }
}

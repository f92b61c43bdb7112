// Stand-in for the desktop program that the updater starts last; the real one is not part of this
// project. It only says that it was started and records it in a file in the folder it was started
// in, which is the program's folder, beside it.
using System;
using System.IO;

static class Program
{
    static void Main()
    {
        string mark = Path.Combine(Environment.CurrentDirectory, "SelveDexDesktop.ran");
        File.WriteAllText(mark, DateTime.Now.ToString("s"));
        Console.WriteLine("SelveDexDesktop started");
    }
}

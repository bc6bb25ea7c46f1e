// Stand-in for the Evernote client's command-line tool ENScript.exe. Of its commands only the one
// the program runs is here: "createNote /s FILE /n TITLE" stores the note in a folder of its own
// under the folder named by the environment variable SATSUMEMO_ENSCRIPT_NOTES: a copy of FILE and
// title.txt holding TITLE. Exits with 0 when the note is stored, 1 otherwise.
using System;
using System.IO;
using System.Text;

static class ENScript
{
    static int Main(string[] args)
    {
        string file = null;
        string title = string.Empty;
        for (int i = 1; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "/s") file = args[i + 1];
            else if (args[i] == "/n") title = args[i + 1];
        }
        string notes = Environment.GetEnvironmentVariable("SATSUMEMO_ENSCRIPT_NOTES");
        if (args.Length == 0 || args[0] != "createNote" || file == null || !File.Exists(file) || string.IsNullOrEmpty(notes))
        {
            Console.Error.WriteLine("usage: ENScript createNote /s FILE /n TITLE (with SATSUMEMO_ENSCRIPT_NOTES set)");
            return 1;
        }
        string note = Path.Combine(notes, DateTime.Now.ToString("yyyyMMdd-HHmmss-") + Guid.NewGuid().ToString("N").Substring(0, 8));
        Directory.CreateDirectory(note);
        File.Copy(file, Path.Combine(note, Path.GetFileName(file)));
        File.WriteAllText(Path.Combine(note, "title.txt"), title, Encoding.UTF8);
        return 0;
    }
}

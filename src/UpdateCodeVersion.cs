using System;
using System.Collections.Generic;
using System.IO;

namespace UpdateCodeVersion
{
    class Program
    {
        private static Version ver = new Version("1.0.0.1");
        private static string usage = "UpdateCodeVersion jsFile";
        private static string title = "UpdateCodeVersion v" + ver + "\r\n";

        static void Main(string[] args)
        {
            Console.WriteLine(title);
            if (args.Length < 1) { Console.WriteLine(usage); return; }
            Parse p = new Parse();
            // Order matters: the file is read completely before it is overwritten at the same
            // path.
            if (!p.parseFile(args[0])) return;
            p.updateFile();
            p.saveFile(args[0]);
        }

        //1) Parse through the file to get the current version number.
        //2) Change the version number and save the file.

        //Takes a file name for the js file that we're going to change in the default directory

    }

    class Parse
    {
        private List<string> outFile = new List<string>();
        private DateTime curDate = DateTime.Now;

        public bool parseFile(string fName)
        {
            if (!File.Exists(fName)) { Console.WriteLine("Source file doesn't exist: " + fName); return false; }

            StreamReader file = new StreamReader(fName);
            string line;
            while ((line = file.ReadLine()) != null)
            {
                outFile.Add(line);
            }
            file.Close();
            return true;
        }

        public void updateFile()
        {
            string curLine;
            int ind;
            string find = "app.minorVersion = ";
            for (int i = 0; i < outFile.Count; i++)
            {
                curLine = outFile[i];
                ind = curLine.IndexOf(find);
                if (ind != -1)
                {
                    int paramStart = ind + find.Length;
                    int paramEnd = curLine.IndexOf(';', paramStart);
                    if (paramEnd == -1) { paramEnd = curLine.Length; }
                    // The number is read from after the key up to the first ';' on the line; a
                    // semicolon before the key is passed over, as the search starts after it.
                    // Example: "app.minorVersion = 7;" becomes "app.minorVersion =
                    // 8;".
                    int val = Convert.ToInt16(curLine.Substring(paramStart, paramEnd - paramStart));
                    // The rewritten line holds only the key and the new number, so any indentation
                    // before the key or text after the semicolon is dropped.
                    outFile[i] = find + (val+1) + ";";
                }
                else if (curLine.IndexOf("app.date") != -1)
                {
                    // The whole line is replaced, so any other text on a line containing the key
                    // is lost; the date format follows the current culture.
                    outFile[i] = "app.date = '" + curDate.Date.ToShortDateString() + "';";
                }
            }
        }

        public void saveFile(string fName)
        {
            StreamWriter file = new StreamWriter(fName);
            for (int i = 0; i < outFile.Count; i++)
            {
                file.WriteLine(outFile[i]);
            }
            file.Close();
        }
    }
}

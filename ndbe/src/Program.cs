/*
 * Takes an input file path and an output directory from the command line, and passes both to
 * ImageFromXml.ExtractNDW if the file exists; otherwise it prints an error or the usage line.
 */
using System;
using System.IO;

using ImageTools;

namespace ndbe
{
    class Program
	{
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Any other argument count, including none, prints the usage text instead.
            if (args.Length == 2)
            {
                // Only the input path is checked here, and the output directory is passed on
                // unchecked.
                if (File.Exists(args[0]))
                    ImageFromXml.ExtractNDW(args[0], args[1]);
                else
                    Console.WriteLine("Datei " + args[0] + " wurde nicht gefunden!");
            }
            else
                showUsage();
        }

        static void showUsage()
        {
            Console.WriteLine("Parameter: ndbe file.ndb outdir");
        }
    }
}

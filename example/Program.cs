/*
 * Writes lines to two files with the plain writer and to a third with the settings writer, then
 * parses the second argument as a page record and prints its fields or a refusal; the first
 * argument must name an existing folder.
 */
using System;
using System.IO;
using App;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string folder = args[0];

            PlainFileWriter plain = new PlainFileWriter(Path.Combine(folder, "first.txt"));
            plain.WriteLine("first line");
            plain.WriteLine("second line");
            // A null line is ignored and writes nothing.
            plain.WriteLine(null);
            plain.ChangeFile(Path.Combine(folder, "second.txt"));
            plain.WriteLine("third line");
            plain.CloseFile();

            SettingsFileWriter settings = new SettingsFileWriter(Path.Combine(folder, "third.txt"));
            settings.FirstOption = true;
            settings.FirstValue = "example";
            settings.WriteLine("settings line");
            settings.CloseFile();

            PageRecord record;
            if (PageRecord.TryParse(args[1], out record))
            {
                // The address prints as four hex digits, the checksum as two, and the data as
                // dash-separated hex pairs.
                Console.WriteLine("kind {0}, address 0x{1:X4}, data {2}, checksum 0x{3:X2}",
                    record.Kind, record.Address, BitConverter.ToString(record.Data), record.Checksum);
            }
            else
            {
                Console.WriteLine("record refused: {0}", args[1]);
            }
        }
    }
}

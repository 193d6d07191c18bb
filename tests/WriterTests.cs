/*
 * Checks that the plain writer appends each line to whichever file is open when it is written,
 * skips null lines and drops lines after closing, and that the settings writer puts the current
 * option values before each line and refuses null lines and file changes.
 */
using System;
using System.IO;
using App;
using Xunit;

namespace App.Tests
{
    public class WriterTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temporary folder,
        /// which Dispose deletes with everything in it.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void PlainFileWriterPutsEachLineInTheFileOpenAtTheTime()
        {
            string first = Path.Combine(folder, "first.txt");
            string second = Path.Combine(folder, "second.txt");
            // The file already holds a line, so the expected result shows the writer appends
            // rather than overwrites.
            File.WriteAllText(first, "old" + Environment.NewLine);

            PlainFileWriter writer = new PlainFileWriter(first);
            writer.WriteLine("one");
            writer.WriteLine(null);
            writer.ChangeFile(second);
            writer.WriteLine("two");
            writer.CloseFile();
            // Writing after CloseFile throws nothing and reaches no file.
            writer.WriteLine("dropped");

            Assert.False(writer.IsOpen);
            Assert.Equal(new[] { "old", "one" }, File.ReadAllLines(first));
            Assert.Equal(new[] { "two" }, File.ReadAllLines(second));
        }

        [Fact]
        public void SettingsFileWriterStartsEachLineWithTheValuesAsTheyAreThen()
        {
            string file = Path.Combine(folder, "settings.txt");
            SettingsFileWriter writer = new SettingsFileWriter(file);
            writer.FirstOption = true;
            writer.FirstValue = "a";
            writer.WriteLine("one");
            writer.FourthOption = true;
            writer.WriteLine("two");
            writer.CloseFile();

            // The values are joined by the separator from Messages.GetString(1); the unset text
            // values give empty fields, and only FourthOption differs between the two lines.
            Assert.Equal(new[] { "True@a@@@False@False@False@one", "True@a@@@False@False@True@two" },
                File.ReadAllLines(file));
        }

        [Fact]
        public void SettingsFileWriterRefusesNullLinesAndChangingFiles()
        {
            SettingsFileWriter writer = new SettingsFileWriter(Path.Combine(folder, "settings.txt"));

            Assert.Throws<ArgumentNullException>(() => writer.WriteLine(null));
            Assert.Throws<NotSupportedException>(() => writer.ChangeFile(Path.Combine(folder, "other.txt")));
            writer.CloseFile();
        }
    }
}

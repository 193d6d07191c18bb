/*
 * Writes each line plus the writer's newline to a file opened for appending on construction;
 * ChangeFile closes it and reopens on a new path.
 */
using System;

namespace App
{
    public sealed class PlainFileWriter : ConfigurationBase
    {
        public PlainFileWriter(string path)
        {
            this.FilePath = path;
            OpenFile();
        }

        public override void ChangeFile(string path)
        {
            CloseFile();
            this.FilePath = path;
            OpenFile();
        }

        public override string Read()
        {
            throw new NotSupportedException();
        }

        public override void WriteLine(string line)
        {
            // Writes after CloseFile and null lines are silently dropped.
            if (!this.OpenFlag)
                return;

            if (line == null)
                return;

            this.Writer.Write(line);
            this.Writer.Write(this.Writer.NewLine);
        }
    }
}

using System;

namespace App
{
    public sealed class PlainFileWriter : ConfigurationBase
    {
        public PlainFileWriter(string a)
        {
            this.FilePath = a;
            OpenFile();
        }

        public override void ChangeFile(string a)
        {
            // Closing first flushes the old file. If the new file cannot be opened, the writer
            // stays closed with the new path.
            CloseFile();
            this.FilePath = a;
            OpenFile();
        }

        public override string Read()
        {
            throw new NotSupportedException();
        }

        public override void WriteLine(string a)
        {
            if (!this.OpenFlag)
                return;

            // A null line writes nothing, not even a newline.
            if (a == null)
                return;

            this.Writer.Write(a);
            this.Writer.Write(this.Writer.NewLine);
        }
    }
}

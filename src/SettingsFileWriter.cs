/*
 * Appends lines to a file opened on construction, each prefixed with the text of a
 * ConfigurationValues instance and a message string. The public properties forward to that
 * instance, so setting one changes the prefix of every later line. The file cannot be changed, so
 * after CloseFile the object writes nothing more.
 */
using System;

namespace App
{
    public sealed class SettingsFileWriter : ConfigurationBase
    {
        public bool FirstOption
        {
            get { return Values.FirstOption; }
            set { Values.FirstOption = value; }
        }

        public string FirstValue
        {
            get { return Values.FirstValue; }
            set { Values.FirstValue = value; }
        }

        public string SecondValue
        {
            get { return Values.SecondValue; }
            set { Values.SecondValue = value; }
        }

        public string ThirdValue
        {
            get { return Values.ThirdValue; }
            set { Values.ThirdValue = value; }
        }

        public bool SecondOption
        {
            get { return Values.SecondOption; }
            set { Values.SecondOption = value; }
        }

        public bool ThirdOption
        {
            get { return Values.ThirdOption; }
            set { Values.ThirdOption = value; }
        }

        public bool FourthOption
        {
            get { return Values.FourthOption; }
            set { Values.FourthOption = value; }
        }

        private ConfigurationValues Values;

        public SettingsFileWriter(string path)
        {
            this.Values = new ConfigurationValues();
            this.FilePath = path;
            OpenFile();
        }

        public override void ChangeFile(string path)
        {
            throw new NotSupportedException();
        }

        public override string Read()
        {
            throw new NotSupportedException();
        }

        public override void WriteLine(string value)
        {
            if (!this.OpenFlag)
                return;

            // Null throws only while the file is open, since a closed writer returns before this
            // check; PlainFileWriter skips nulls instead.
            if (value == null)
                throw new ArgumentNullException("value");

            // Each line is the Values text, then message 1, then the given value, then the
            // writer's newline, with Values read at call time rather than at construction.
            this.Writer.Write(string.Concat(this.Values.ToString(), Messages.GetString(1), value));
            this.Writer.Write(this.Writer.NewLine);
        }
    }
}

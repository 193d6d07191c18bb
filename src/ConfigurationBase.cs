/*
 * Base for writers that append lines to one file: a subclass sets FilePath and calls OpenFile,
 * which wraps an append-mode FileStream in a StreamWriter and sets OpenFlag, and CloseFile clears
 * both and releases the streams.
 */
using System.IO;

namespace App
{
    public abstract class ConfigurationBase
    {
        protected string FilePath;

        protected FileStream Stream;

        protected StreamWriter Writer;

        protected bool OpenFlag;

        public bool IsOpen
        {
            get { return OpenFlag; }
        }

        public string CurrentFilePath
        {
            get { return FilePath; }
        }

        public ConfigurationBase()
        {
            this.FilePath = string.Empty;
            this.Stream = null;
            this.Writer = null;
            this.OpenFlag = false;
        }

        protected void OpenFile()
        {
            // Append creates a missing file and positions at its end; an empty or invalid path
            // throws here, leaving OpenFlag unchanged.
            this.Stream = new FileStream(FilePath, FileMode.Append);
            this.Writer = new StreamWriter(this.Stream);
            this.OpenFlag = (this.Stream != null && this.Writer != null);
        }

        public void CloseFile()
        {
            // Flag and path are cleared first, so later WriteLine calls return early, and nulling
            // the fields makes a second call a no-op.
            this.OpenFlag = false;
            this.FilePath = "";

            if (this.Writer != null)
            {
                try
                {
                    this.Writer.Flush();
                }
                catch { }
                this.Writer.Close();
                this.Writer = null;
            }

            if (this.Stream != null)
            {
                if (this.Stream.CanWrite)
                    this.Stream.Flush();
                this.Stream.Close();
                this.Stream = null;
            }
        }

        public abstract void ChangeFile(string value);
        public abstract string Read();
        public abstract void WriteLine(string line);
    }
}

/*
 * Appends lines to a file whose name carries the current time as text, putting the text form of
 * the held configuration values before each line. OnTimer is registered with the shared timer.
 * When a tick sees a new day of the month, it closes the file and reopens it under a freshly
 * stamped name. WriteLine and OnTimer share one lock, so no line is written while the file is
 * being swapped.
 */
using System;
using System.IO;
using HClsGenFn;

namespace App
{
	public sealed class FileConfiguration : ConfigurationBase
	{
		private ConfigurationValues values;

		private string path;

		private int currentDay;

		/// <summary>
		/// Taken by both WriteLine and OnTimer, so writing a line and the close-and-reopen step
		/// exclude each other.
		/// </summary>
		private object syncRoot;

		public FileConfiguration(string path)
		{
			this.syncRoot = new object();
			this.values = new ConfigurationValues();
			this.path = path;
			this.FilePath = this.BuildFileName();
			this.currentDay = DateTime.Now.Day;
			this.OpenFile();
			SharedTimer.AddHandler(new SharedTimer.TickHandler(this.OnTimer));
		}

		/// <summary>
		/// The Flag and Text properties pass through to values, and values.ToString() starts every
		/// written line, so a change appears from the next WriteLine on.
		/// </summary>
		public bool Flag1
		{
			get
			{
				return this.values.FirstOption;
			}
			set
			{
				this.values.FirstOption = value;
			}
		}

		public string Text1
		{
			get
			{
				return this.values.FirstValue;
			}
			set
			{
				this.values.FirstValue = value;
			}
		}

		public string Text2
		{
			get
			{
				return this.values.SecondValue;
			}
			set
			{
				this.values.SecondValue = value;
			}
		}

		public string Text3
		{
			get
			{
				return this.values.ThirdValue;
			}
			set
			{
				this.values.ThirdValue = value;
			}
		}

		public bool Flag2
		{
			get
			{
				return this.values.SecondOption;
			}
			set
			{
				this.values.SecondOption = value;
			}
		}

		public bool Flag3
		{
			get
			{
				return this.values.ThirdOption;
			}
			set
			{
				this.values.ThirdOption = value;
			}
		}

		public bool Flag4
		{
			get
			{
				return this.values.FourthOption;
			}
			set
			{
				this.values.FourthOption = value;
			}
		}

		/// <summary>
		/// Reading and changing the file are not supported. Only WriteLine puts text into the file.
		/// </summary>
		public override void ChangeFile(string text)
		{
			throw new NotSupportedException();
		}

		public override string Read()
		{
			throw new NotSupportedException();
		}

		public override void WriteLine(string text)
		{
			// When this field is false, WriteLine returns without checking text for null.
			if (this.OpenFlag)
			{
				if (text == null)
				{
					throw new ArgumentNullException("@");
				}
				lock (this.syncRoot)
				{
					// Flushing inside the lock pushes each line out before a rollover can close
					// the writer.
					this.Writer.WriteLine(string.Concat(this.values.ToString(), "@", text));
					this.Writer.Flush();
				}
			}
		}

		private string BuildFileName()
		{
			string directory = Path.GetDirectoryName(this.path);
			string name = Path.GetFileNameWithoutExtension(this.path);
			string extension = Path.GetExtension(this.path);
			// For a path such as logs/app.txt, this joins app, the separator literal and the time
			// text under logs, then appends .txt, so the stamp sits before the extension.
			string fileName = string.Concat(name, "@", DateTime.Now.ToString("@"));
			return string.Concat(Path.Combine(directory, fileName), extension);
		}

		private void OnTimer()
		{
			int day = DateTime.Now.Day;
			// Only the day-of-month number is compared, for example 5 against 6. currentDay is
			// updated before the lock, so later ticks on the same day skip the swap.
			if (this.currentDay != day)
			{
				this.currentDay = day;
				lock (this.syncRoot)
				{
					this.CloseFile();
					this.FilePath = this.BuildFileName();
					this.OpenFile();
				}
			}
		}
	}
}

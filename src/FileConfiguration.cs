using System;
using System.IO;
using HClsGenFn;
using HTxtRwDefn;

namespace App
{
	/// <summary>
	/// Appends lines to a log file whose name holds the date and switches to a new file when the
	/// day of the month changes.
	/// </summary>
	public sealed class FileConfiguration : ConfigurationBase
	{
		private ConfigurationValues values;

		private string path;

		private int currentDay;

		private object syncRoot;

		public FileConfiguration(string path)
		{
			this.syncRoot = new object();
			this.values = new ConfigurationValues();
			this.path = path;
			this.cd8fe3c837a9eaf19f01e14cb2eaa2e8d = this.BuildFileName();
			DateTime now = DateTime.Now;
			// The day at start-up is stored so OnTimer can see when it changes.
			this.currentDay = now.Day;
			this.c10587a2f29cacd9f056a8f1484feb943();
			cbc7ca7f081174d50723ad547d9fc3872.c55b4efed08e019d924c7fe6dd0d1c1ce(new cbc7ca7f081174d50723ad547d9fc3872.cfb87f0ebbda61152f441c9ded11517ae(this.OnTimer));
		}

		public bool Flag1
		{
			get
			{
				return this.values.ce54f28cd21ab06e59a62f1ce68f4735e;
			}
			set
			{
				this.values.ce54f28cd21ab06e59a62f1ce68f4735e = value;
			}
		}

		public string Text1
		{
			get
			{
				return this.values.c9c41caaf1c860a4ba9a866deb098318e;
			}
			set
			{
				this.values.c9c41caaf1c860a4ba9a866deb098318e = value;
			}
		}

		public string Text2
		{
			get
			{
				return this.values.c6b7d94e7438daa9cc8aac104dddd7024;
			}
			set
			{
				this.values.c6b7d94e7438daa9cc8aac104dddd7024 = value;
			}
		}

		public string Text3
		{
			get
			{
				return this.values.c23dc1b58bc6d72c9c77d9885edb8f8f7;
			}
			set
			{
				this.values.c23dc1b58bc6d72c9c77d9885edb8f8f7 = value;
			}
		}

		public bool Flag2
		{
			get
			{
				return this.values.c339d643f250d89055cc8847c9f728e15;
			}
			set
			{
				this.values.c339d643f250d89055cc8847c9f728e15 = value;
			}
		}

		public bool Flag3
		{
			get
			{
				return this.values.c7f1c2e6d652e19195be48eb0cea1e047;
			}
			set
			{
				this.values.c7f1c2e6d652e19195be48eb0cea1e047 = value;
			}
		}

		public bool Flag4
		{
			get
			{
				return this.values.c148fb1298eb9e3a50ea150fefc64449c;
			}
			set
			{
				this.values.c148fb1298eb9e3a50ea150fefc64449c = value;
			}
		}

		/// <summary>
		/// Reading and writing are not supported. Only Save puts text into the file.
		/// </summary>
		public override void Write(string text)
		{
			throw new NotSupportedException();
		}

		public override string Read()
		{
			throw new NotSupportedException();
		}

		public override void Save(string text)
		{
			// When this field is false, Save returns without checking text for null.
			if (this.c602751b1599a42c4f8e5057e4b031eeb)
			{
				if (text == null)
				{
					throw new ArgumentNullException("@");
				}
				// Takes the same lock as OnTimer, so a line is never written while the file is
				// being switched.
				lock (this.syncRoot)
				{
					this.c1479f003643860dac9ac34fc45f9b2cb.WriteLine(string.Concat(this.values.ToString(), "@", text));
					// Each line is flushed straight away, so a line is not held back in a buffer.
					this.c1479f003643860dac9ac34fc45f9b2cb.Flush();
				}
			}
		}

		private string BuildFileName()
		{
			string directory = Path.GetDirectoryName(this.path);
			string name = Path.GetFileNameWithoutExtension(this.path);
			string extension = Path.GetExtension(this.path);
			DateTime dateTime = DateTime.Now;
			string fileName = string.Concat(name, "@", dateTime.ToString("@"));
			return string.Concat(Path.Combine(directory, fileName), extension);
		}

		private void OnTimer()
		{
			DateTime dateTime = DateTime.Now;
			int num = dateTime.Day;
			// Only the day of the month is compared, so any change in it starts a new file.
			if (this.currentDay != num)
			{
				// currentDay is updated before the lock is taken.
				this.currentDay = num;
				lock (this.syncRoot)
				{
					this.cd8fe3c837a9eaf19f01e14cb2eaa2e8d = this.BuildFileName();
					this.c160e860a71b70ee7e16517194f1e8e28();
					this.c10587a2f29cacd9f056a8f1484feb943();
				}
			}
		}
	}
}

using System;

namespace App
{
	/// <summary>
	/// One hex text record for a device memory page. Setting Data recomputes the byte count and
	/// checksum, so Kind and Address must be set before Data for the checksum to cover them.
	/// </summary>
	public sealed class PageRecord
	{
		public enum RecordKind
		{
			Unknown = 0,
			Standard = 1,
			Extended = 2,
			Compressed = 3,
			Signed = 4,
			Legacy = 5
		}

		private PageRecord.RecordKind kind;

		private int byteCount;

		private ushort address;

		private byte[] data;

		private byte checksum;

		private bool isValid;

		public PageRecord()
		{
		}

		public PageRecord.RecordKind Kind
		{
			get
			{
				return this.kind;
			}
			set
			{
				this.kind = value;
				this.isValid = Literals.cf01dae0c78541a0dc9796c20b1c79a54(20) != 0;
			}
		}

		public int ByteCount
		{
			get
			{
				return this.byteCount;
			}
		}

		public ushort Address
		{
			get
			{
				return this.address;
			}
			set
			{
				this.address = value;
			}
		}

		public byte[] Data
		{
			get
			{
				return this.data;
			}
			set
			{
				this.SetData(value);
			}
		}

		public byte Checksum
		{
			get
			{
				return this.checksum;
			}
		}

		public bool IsValid
		{
			get
			{
				return this.isValid;
			}
		}

		public override string ToString()
		{
			if (this.byteCount <= Literals.cf01dae0c78541a0dc9796c20b1c79a54(24))
			{
				throw new ParseException(ParseException.ErrorCode.NotAssigned);
			}
			string text = string.Empty;
			// Bytes are put in little-endian order on every platform, so array[0] is always the
			// low address byte and array[1] the high one.
			byte[] array = BitConverter.GetBytes(this.address);
			if (!BitConverter.IsLittleEndian)
			{
				Array.Reverse(array);
			}
			string format = "@";
			object[] args = new object[5];
			args[0] = "@";
			args[1] = this.byteCount;
			args[2] = array[0];
			args[3] = array[1];
			args[4] = this.kind;
			text = string.Format(format, args);
			for (int i = 0; i < this.byteCount; i++)
			{
				text += string.Format("@", this.data[i]);
			}
			text += string.Format("@", this.checksum);
			return text;
		}

		/// <summary>
		/// Any exception, including a bad hex digit or text cut short, gives false with record left
		/// null.
		/// </summary>
		public static bool TryParse(string text, out PageRecord record)
		{
			bool result = false;
			record = null;
			try
			{
				record = PageRecord.Parse(text);
				result = true;
			}
			catch
			{
			}
			return result;
		}

		public static PageRecord Parse(string text)
		{
			PageRecord pageRecord = new PageRecord();
			// Fields are read by fixed position: count at 1-2, address at 3-6, kind at 7-8, data
			// from 9 with two hex digits per byte, then the checksum.
			if (text.Length < 11)
			{
				throw new ParseException(ParseException.ErrorCode.TooShort);
			}
			if (!text.StartsWith("@"))
			{
				throw new ParseException(ParseException.ErrorCode.IncorrectPrefix);
			}
			int num = Convert.ToInt32(text.Substring(7, 2), 16);
			// With six kinds, only the values 0 to 5 are accepted.
			if (num < Enum.GetValues(typeof(PageRecord.RecordKind)).Length)
			{
				pageRecord.Kind = (PageRecord.RecordKind)num;
			}
			else
			{
				throw new ParseException(ParseException.ErrorCode.IncorrectParameter);
			}
			// Kind and Address must be set before Data, because SetData computes the checksum from
			// them.
			pageRecord.Address = Convert.ToUInt16(text.Substring(3, 4), 16);
			int num2 = Convert.ToUInt16(text.Substring(1, 2), 16);
			byte[] array = new byte[num2];
			for (int i = 0; i < num2; i++)
			{
				array[i] = Convert.ToByte(text.Substring(9 + 2 * i, 2), 16);
			}
			pageRecord.Data = array;
			// For example, 3 data bytes put the checksum at index 15. Text shorter than that plus
			// 2 throws from Substring, not as a ParseException.
			int checksumIndex = 9 + 2 * num2;
			byte complementSum = Convert.ToByte(text.Substring(checksumIndex, 2), 16);
			pageRecord.Verify(complementSum);
			return pageRecord;
		}

		/// <summary>
		/// The count, kind, both address bytes and the data are added mod 256, then negated, so all
		/// of them plus the checksum add up to 0. For example, count 1, kind 1, address 0x0010 and
		/// data 0x20 add up to 0x32, which gives the checksum 0xCE.
		/// </summary>
		private byte ComputeChecksum()
		{
			byte b = 0;
			b += (byte)this.byteCount;
			b += (byte)this.kind;
			b += (byte)(this.address & 255);
			b += (byte)((this.address & 65280) >> 8);
			for (int i = 0; i < this.byteCount; i++)
			{
				b += this.data[i];
			}
			return (byte)(~b + 1);
		}

		private void SetData(byte[] value)
		{
			// The caller's array is copied, so later changes to it do not reach the record. A null
			// value throws here.
			this.byteCount = value.Length;
			this.data = new byte[this.byteCount];
			for (int i = 0; i < this.byteCount; i++)
			{
				this.data[i] = value[i];
			}
			this.checksum = this.ComputeChecksum();
		}

		private void Verify(byte value)
		{
			this.isValid = (value == this.checksum);
			if (!this.isValid)
			{
				throw new ParseException(ParseException.ErrorCode.Invalid);
			}
		}
	}
}

/*
 * Holds one text record of hexadecimal fields: byte count, 16-bit address, kind, data bytes and a
 * one-byte checksum. Parse reads the fields at fixed character positions and sets Kind and
 * Address, then Data. The Data setter copies the bytes and recomputes the checksum from all the
 * fields. Verify then compares that checksum with the one read from the text.
 */
using System;

namespace App
{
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

		private RecordKind kind;

		private int byteCount;

		private ushort address;

		private byte[] data;

		private byte checksum;

		private bool isValid;

		public RecordKind Kind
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
			// Bytes are put in little-endian order on every platform, so addressBytes[0] is always
			// the low address byte and addressBytes[1] the high one.
			byte[] addressBytes = BitConverter.GetBytes(this.address);
			if (!BitConverter.IsLittleEndian)
			{
				Array.Reverse(addressBytes);
			}
			string text = string.Format("@", "@", this.byteCount, addressBytes[0], addressBytes[1], this.kind);
			for (int i = 0; i < this.byteCount; i++)
			{
				text += string.Format("@", this.data[i]);
			}
			text += string.Format("@", this.checksum);
			return text;
		}

		/// <summary>
		/// Any exception from Parse, including one from null or truncated text, is swallowed, so
		/// record stays null and false is returned.
		/// </summary>
		public static bool TryParse(string text, out PageRecord record)
		{
			bool result = false;
			record = null;
			try
			{
				record = Parse(text);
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
			// Eleven characters is the shortest record: prefix 1, count 2, address 4, kind 2 and
			// checksum 2, with no data.
			if (text.Length < 11)
			{
				throw new ParseException(ParseException.ErrorCode.TooShort);
			}
			if (!text.StartsWith("@"))
			{
				throw new ParseException(ParseException.ErrorCode.IncorrectPrefix);
			}
			int kindValue = Convert.ToInt32(text.Substring(7, 2), 16);
			// Two hex digits give 0 to 255, and only 0 to 5, below the six enum members, are
			// accepted.
			if (kindValue < Enum.GetValues(typeof(RecordKind)).Length)
			{
				pageRecord.Kind = (RecordKind)kindValue;
			}
			else
			{
				throw new ParseException(ParseException.ErrorCode.IncorrectParameter);
			}
			pageRecord.Address = Convert.ToUInt16(text.Substring(3, 4), 16);
			int count = Convert.ToUInt16(text.Substring(1, 2), 16);
			byte[] bytes = new byte[count];
			for (int i = 0; i < count; i++)
			{
				// Data byte i starts at 9 + 2i. With a count of 2, the bytes come from positions 9
				// and 11 and the checksum from 13.
				bytes[i] = Convert.ToByte(text.Substring(9 + 2 * i, 2), 16);
			}
			// Data must be set after Kind and Address, because its setter computes the checksum
			// from them.
			pageRecord.Data = bytes;
			int checksumIndex = 9 + 2 * count;
			byte complementSum = Convert.ToByte(text.Substring(checksumIndex, 2), 16);
			pageRecord.Verify(complementSum);
			return pageRecord;
		}

		private byte ComputeChecksum()
		{
			byte sum = 0;
			sum += (byte)this.byteCount;
			sum += (byte)this.kind;
			sum += (byte)(this.address & 0xFF);
			sum += (byte)((this.address & 0xFF00) >> 8);
			for (int i = 0; i < this.byteCount; i++)
			{
				sum += this.data[i];
			}
			// The byte sum wraps modulo 256 and its two's complement is returned, so the fields
			// plus the checksum total zero. For example, count 1, kind 0, address 0x0010 and data
			// 0x20 sum to 0x31, giving 0xCF.
			return (byte)(~sum + 1);
		}

		private void SetData(byte[] value)
		{
			this.byteCount = value.Length;
			// The copy keeps later changes to the caller's array out of data and the stored
			// checksum.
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

/*
 * Checks that PageRecord parsing reads and verifies each field, that Parse throws a ParseException
 * naming the error while TryParse returns false with a null record, and that setting Data derives
 * the count and checksum.
 */
using App;
using Xunit;

namespace App.Tests
{
    public class PageRecordTests
    {
        [Fact]
        public void ParseReadsEachFieldAndVerifiesTheChecksum()
        {
            // This is the good record the refusal cases below alter: kind, address 0x0010, one
            // data byte 0x20 and checksum 0xCE.
            PageRecord record = PageRecord.Parse("@0100100120CE");

            Assert.Equal(PageRecord.RecordKind.Standard, record.Kind);
            Assert.Equal(0x0010, record.Address);
            Assert.Equal(new byte[] { 0x20 }, record.Data);
            Assert.Equal(1, record.ByteCount);
            Assert.Equal(0xCE, record.Checksum);
            Assert.True(record.IsValid);
        }

        [Fact]
        public void SettingDataComputesCountAndChecksumOverItsOwnCopy()
        {
            byte[] data = { 0x20 };
            PageRecord record = new PageRecord();
            record.Kind = PageRecord.RecordKind.Standard;
            record.Address = 0x0010;
            record.Data = data;
            // Changing the caller's array afterwards must not reach the record, so Data, ByteCount
            // and Checksum keep their values.
            data[0] = 0x21;

            Assert.Equal(1, record.ByteCount);
            Assert.Equal(0xCE, record.Checksum);
            Assert.Equal(new byte[] { 0x20 }, record.Data);
        }

        /// <summary>
        /// Each row alters the good record by cutting it short, swapping its first character,
        /// changing a middle digit or changing its last digit.
        /// </summary>
        [Theory]
        [InlineData("@010010", "TooShort")]
        [InlineData("X0100100120CE", "IncorrectPrefix")]
        [InlineData("@0100100620CE", "IncorrectParameter")]
        [InlineData("@0100100120CF", "Invalid")]
        public void ParseRefusesBadTextWithItsErrorCode(string text, string code)
        {
            Assert.Equal(code, Assert.Throws<ParseException>(() => PageRecord.Parse(text)).Message);

            PageRecord record;
            Assert.False(PageRecord.TryParse(text, out record));
            Assert.Null(record);
        }

        [Fact]
        public void TryParseAndToStringRefuseRecordsWithoutTheirData()
        {
            PageRecord record;
            // The record text differs from the good one only in its second digit.
            Assert.False(PageRecord.TryParse("@0300100120CE", out record));
            Assert.Null(record);
            Assert.Equal("NotAssigned", Assert.Throws<ParseException>(() => new PageRecord().ToString()).Message);
        }
    }
}

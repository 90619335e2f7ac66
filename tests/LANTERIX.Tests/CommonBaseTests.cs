/*
 * Checks CommonBase's conversions from database values and user text: their defaults for DBNull,
 * null and text that does not parse, Dutch number, date and account-number rules, byte/string
 * conversions, and the text box colour helper. Most parsing depends on the current culture, so
 * each test starts in nl-NL and the original culture is restored afterwards.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LANTERIX.ValidateAndConvert;
using Xunit;

namespace LANTERIX.Tests
{
    public class CommonBaseTests : IDisposable
    {
        /// <summary>
        /// Captured when the instance is built, so Dispose can put back whatever culture the thread
        /// had before this test.
        /// </summary>
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public CommonBaseTests()
        {
            // xUnit builds a new instance for each test, so every test starts in Dutch formatting,
            // where the comma is the decimal separator.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("nl-NL");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }

        [Fact]
        public void DatabaseValuesBecomePlainDefaults()
        {
            Assert.Equal(12, CommonBase.DbInt("12"));
            Assert.Equal(5, CommonBase.DbInt("abc", 5));
            Assert.Equal(7, CommonBase.DbInt(DBNull.Value, 7));
            Assert.Equal(0, CommonBase.DbInt(null));
            // DbFKInt treats "0" as no key, so it falls back to the default 9; a real key such as
            // 4 passes through.
            Assert.Equal(9, CommonBase.DbFKInt("0", 9));
            Assert.Equal(4, CommonBase.DbFKInt(4, 9));
            Assert.Equal("", CommonBase.DbString(DBNull.Value));
            Assert.Equal("5", CommonBase.DbString(5));
            Guid guid = Guid.NewGuid();
            Assert.Equal(guid, CommonBase.DbGUID(guid));
            Assert.Equal(Guid.Empty, CommonBase.DbGUID(DBNull.Value));
            // In nl-NL, "12,5" is twelve and a half.
            Assert.Equal(12.5m, CommonBase.DbDec("12,5"));
            Assert.Equal(0m, CommonBase.DbDec("abc"));
            Assert.Equal(0m, CommonBase.DbDec(DBNull.Value));
            Assert.True(CommonBase.DbBool(true));
            Assert.False(CommonBase.DbBool(DBNull.Value));
            // DbBoolStr trims the text and reads "ja" as true; "nee" is false.
            Assert.True(CommonBase.DbBoolStr(" ja "));
            Assert.False(CommonBase.DbBoolStr("nee"));
            // Where the comma is the group separator, a decimal comma is still read as one.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Assert.Equal(12.5m, CommonBase.DbDec("12,5"));
        }

        [Fact]
        public void DatabaseDatesAndOADays()
        {
            // Missing or unparseable dates come back as the sentinel 1 January 1800, not as an
            // exception.
            Assert.Equal(new DateTime(1800, 1, 1), CommonBase.DbDate(DBNull.Value));
            Assert.Equal(new DateTime(1800, 1, 1), CommonBase.DbDate("geen datum"));
            // A bare number is read as an OLE Automation day, where day 2 is 1 January 1900.
            Assert.Equal(new DateTime(1900, 1, 1), CommonBase.DbDate("2"));
            Assert.Equal(new DateTime(2027, 3, 5), CommonBase.DbDate("5-3-2027"));
            // The time of day is dropped: 1900-01-01 at 15:00 is OA 2.625, and 2 is returned.
            Assert.Equal(2, CommonBase.ToOaDate(new DateTime(1900, 1, 1, 15, 0, 0)));
            Assert.Equal(0, CommonBase.ToOaDate(DBNull.Value));
            Assert.Equal(0, CommonBase.ToOaDate("1"));
            // OA day 1 gives null, while day 2 gives a date.
            Assert.Null(CommonBase.FromOaDate("1"));
            Assert.Equal(new DateTime(1900, 1, 1), CommonBase.FromOaDate("2"));
        }

        [Fact]
        public void NumbersAreParsed()
        {
            Assert.True(CommonBase.IsNumeric("-12"));
            Assert.False(CommonBase.IsNumeric("1a"));
            Assert.Equal(42, CommonBase.ReturnNumeric("42"));
            Assert.Equal(0, CommonBase.ReturnNumeric("x"));
            Assert.True(CommonBase.IsDecimal("1,5"));
            // A second decimal comma makes the text invalid.
            Assert.False(CommonBase.IsDecimal("1,5,0"));
            Assert.Equal(0.5m, CommonBase.ReturnDecimal(",5"));
            Assert.Equal(7, CommonBase.ConvertToInt("7"));
            Assert.Equal(0, CommonBase.ConvertToInt("x"));
            Assert.Equal(0, CommonBase.ConvertToInt(""));
            // For empty text, ConvertToInt gives 0 while DbInt uses the default it is given.
            Assert.Equal(5, CommonBase.DbInt("", 5));
            Assert.Equal(2.25m, CommonBase.ConvertToDecimal("2,25"));
            Assert.Equal(0m, CommonBase.ConvertToDecimal("x"));
            Assert.Equal(0m, CommonBase.ConvertToDecimal(""));
        }

        [Fact]
        public void DatesAndTimesAreFormatted()
        {
            DateTime friday = new DateTime(2027, 3, 5, 14, 30, 0);
            // With the flag set, the Dutch weekday name comes before the dd-MM-yyyy date.
            Assert.Equal("vrijdag 05-03-2027", CommonBase.DutchDate((object)friday, true));
            // The object overload shows the 1800 sentinel, DBNull and unparseable text as "--".
            // The DateTime overload below prints the sentinel as a date, which is why these calls
            // cast to object.
            Assert.Equal("--", CommonBase.DutchDate((object)new DateTime(1800, 1, 1), false));
            Assert.Equal("--", CommonBase.DutchDate((object)DBNull.Value, false));
            Assert.Equal("--", CommonBase.DutchDate((object)"geen datum", false));
            Assert.Equal("01-01-1800", CommonBase.DutchDate(new DateTime(1800, 1, 1), false));
            Assert.Equal("14:30", CommonBase.DutchTime(friday));
            // FormatDate puts the month first: 5 March gives 03-05-2027, unlike DutchDate.
            Assert.Equal("03-05-2027", CommonBase.FormatDate(friday));
            Assert.Equal("", CommonBase.FormatDate(null));
            Assert.Equal("14:30", CommonBase.FormatTime(friday));
            Assert.Equal(new DateTime(2027, 3, 5), CommonBase.DateNoTime(friday));
        }

        [Fact]
        public void DutchInputIsChecked()
        {
            Assert.True(CommonBase.ValidEmail("jan@lanterix.nl"));
            Assert.False(CommonBase.ValidEmail("jan@lanterix"));
            // An eleven test over the nine digits with weights 9 down to 2 and -1 for the last
            // digit: 9+8+7+12+10+8+9+6-3 = 66 = 6 × 11, so it passes. Changing the last digit to 4
            // breaks it.
            Assert.True(CommonBase.ValidSOFI("111.222.333"));
            Assert.False(CommonBase.ValidSOFI("111222334"));
            // Dots are ignored. Weights 9 down to 1 give 9+16+21+24+25+24+21+16+9 = 165 = 15 × 11,
            // so it passes.
            Assert.True(CommonBase.ValidElfProef("12.34.56.789"));
            Assert.False(CommonBase.ValidElfProef("123456788"));
            // Seven- and eight-digit numbers are accepted, and a six-digit one is refused.
            Assert.True(CommonBase.ValidElfProef("1234567"));
            Assert.True(CommonBase.ValidElfProef("12345678"));
            Assert.False(CommonBase.ValidElfProef("123456"));
        }

        [Fact]
        public void StringsAndBytesConvert()
        {
            Assert.Equal(new byte[] { 65, 66 }, CommonBase.StringToByteArray("AB"));
            Assert.Equal("AB", CommonBase.AsciiByteArryToString(new byte[] { 65, 66 }));
            // ByteArryToString reads UTF-16 bytes, so the accented character survives.
            Assert.Equal("hé", CommonBase.ByteArryToString(Encoding.Unicode.GetBytes("hé")));
        }

        [Fact]
        public void TextBoxColourFollowsReadOnly()
        {
            TextBox box = new TextBox { ReadOnly = true };
            CommonBase.SetTextBoxControlColors(ref box);
            // A read-only box gets the lighter control colour; an editable one gets the lightest
            // colour with control text.
            Assert.Equal(SystemColors.ControlLight, box.BackColor);
            box.ReadOnly = false;
            CommonBase.SetTextBoxControlColors(ref box);
            Assert.Equal(SystemColors.ControlLightLight, box.BackColor);
            Assert.Equal(SystemColors.ControlText, box.ForeColor);
        }
    }
}

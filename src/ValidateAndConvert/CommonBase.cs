using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace LANTERIX.ValidateAndConvert
{
    /// <summary>
    /// Static helpers that turn database values, where DBNull or null means "no value", into plain
    /// defaults, and that check common Dutch input such as SOFI and bank account numbers.
    /// </summary>
    public class CommonBase
    {
        #region Database Null Value Checks

        public static int DbInt(object Value)
        {
            return DbInt(Value, 0);
        }
        /// <summary>
        /// Returns BaseValue for DBNull, null or a non-numeric string, e.g. "12" gives 12 and "abc"
        /// gives BaseValue, as does an empty string.
        /// </summary>
        public static int DbInt(System.Object Value, int BaseValue)
        {
            int ReturnValue = BaseValue;

            if (Value != System.DBNull.Value)
            {
                if (Value != null)
                {
                    if (IsNumeric(Value.ToString()))
                    {
                        ReturnValue = ReturnNumeric(Value.ToString());
                    }
                }
            }
            return ReturnValue;
        }
        /// <summary>
        /// DbFKInt also kan worden gebruikt om waarden terug te geven bij buitenlandse sleutels.
        /// Aangezien 0 niet wordt toegestaan bij een buitenlandse sleutel wordt
        /// in dat geval de meegegeven basiswaarde teruggegeven.
        /// </summary>
        public static int DbFKInt(System.Object Value, int BaseValue)
        {
            int ReturnValue = BaseValue;

            if (Value != System.DBNull.Value)
            {
                if (Value != null)
                {
                    if (IsNumeric(Value.ToString()))
                    {
                        ReturnValue = ReturnNumeric(Value.ToString());
                        // Zero falls back to BaseValue.
                        if (ReturnValue == 0)
                        {
                            ReturnValue = BaseValue;
                        }
                    }
                }
            }
            return ReturnValue;
        }
        public static string DbString(System.Object Value)
        {
            string ReturnValue = string.Empty;
            if (Value != System.DBNull.Value && Value != null)
            {
                ReturnValue = Value.ToString();
            }
            return ReturnValue;
        }
        /// <summary>
        /// Checkt of de meegegeven waarde wel een bestaande GUID is. Als dat niet het geval is,
        /// wordt Guid.Empty teruggegeven.
        /// </summary>
        public static Guid DbGUID(System.Object Value)
        {
            // Only a boxed Guid is returned as it is; DBNull, null and any other value, such as a
            // string, give Guid.Empty, because strings are not parsed.
            Guid ReturnValue = Guid.Empty;
            if (Value is Guid)
            {
                ReturnValue = (Guid)Value;
            }
            return ReturnValue;
        }
        public static DateTime DbDate(System.Object Value)
        {
            // AllowNull is false here, so the result is never null and the cast to DateTime holds.
            return (DateTime)DbDate(Value, false);
        }
        /// <summary>
        /// Without AllowNull, 1-1-1800 stands for "no date". Numeric strings are read as OLE
        /// Automation day numbers, so 1 gives 31-12-1899 and 2 gives 1-1-1900. Other strings go
        /// through DateTime.Parse with the current culture.
        /// </summary>
        public static System.Object DbDate(System.Object Value, bool AllowNull)
        {
            System.Object ReturnValue = new DateTime(1800, 1, 1);
            if (AllowNull) ReturnValue = null;

            if (Value != System.DBNull.Value)
            {
                try
                {
                    if (IsNumeric(Value.ToString()))
                    {
                        ReturnValue = DateTime.FromOADate(Convert.ToDouble(Value));
                    }
                    else
                    {
                        ReturnValue = DateTime.Parse(Value.ToString());
                    }
                }
                catch
                {
                    if (AllowNull)
                    {
                        ReturnValue = null;
                    }
                    else
                    {
                        ReturnValue = new DateTime(1800, 1, 1);
                    }
                }
            }
            // With AllowNull, any date in 1899 becomes null. OA day 0 is 30-12-1899, so a stored 0
            // or 1 counts as empty.
            if (AllowNull && ReturnValue != null)
            {
                if (Convert.ToDateTime(ReturnValue).Year == 1899)
                {
                    ReturnValue = null;
                }
            }

            return ReturnValue;
        }
        /// <summary>
        /// Whole OA day number with the time part dropped, e.g. 1-1-1900 gives 2. Gives 0 when
        /// there is no date, and also for 1899 dates, since DbDate treats those as null.
        /// </summary>
        public static int ToOaDate(System.Object Value)
        {
            int retval = 0;
            if (DbDate(Value, true) != null)
            {
                retval = (int)DbDate(Value).ToOADate();
            }
            return retval;
        }
        /// <summary>
        /// Returns a DateTime, or null under the same empty rules as DbDate with AllowNull.
        /// </summary>
        public static System.Object FromOaDate(System.Object Value)
        {
            System.Object retVal = null;
            if (DbDate(Value, true) != null)
            {
                retVal = DbDate(Value);
            }
            return retVal;
        }
        /// <summary>
        /// Tries to resolve a Database field that's a decimal even when the
        /// string it delivers might contains commas instead of points.
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static decimal DbDec(System.Object Value)
        {
            decimal ReturnValue = 0;
            if (Value != System.DBNull.Value)
            {
                if (Value != null)
                {
                    try
                    {
                        // The direct conversion is tried first; text may not hold group separators, so
                        // a comma is never read as one. Only when it fails are commas replaced by
                        // points, and the text must then pass IsDecimal, otherwise the result is 0.
                        ReturnValue = Value is string ? decimal.Parse((string)Value, System.Globalization.NumberStyles.Number & ~System.Globalization.NumberStyles.AllowThousands) : Convert.ToDecimal(Value);
                    }
                    catch
                    {
                        Value = Value.ToString().Replace(",", ".");   //We converten de komma eerst naar een punt.
                        if (IsDecimal(Value.ToString()))
                        {
                            ReturnValue = ReturnDecimal(Value.ToString());
                        }
                    }
                }
            }
            return ReturnValue;
        }
        public static bool DbBool(System.Object Value)
        {
            bool ReturnValue = false;
            if (Value != System.DBNull.Value)
            {
                if (Value != null)
                {
                    ReturnValue = System.Convert.ToBoolean(Value);
                }
            }
            return ReturnValue;
        }
        public static bool DbBoolStr(string Value)
        {
            // Trimmed and case-insensitive. Only J, JA, TRUE and 1 give true; every other value
            // gives false.
            Value = Value.ToUpper().Trim();
            bool ReturnValue = false;
            if (Value == "J" || Value == "JA" || Value == "TRUE" || Value == "1")
            {
                ReturnValue = true;
            }
            return ReturnValue;
        }

        #endregion
        #region Validation of Values

        private static bool IsMatch(string Expression, string Value)
        {
            Regex regex = new Regex(Expression);
            return regex.IsMatch(Value);
        }

        public static bool IsNumeric(string Value)
        {
            // Optional sign followed by at least one digit. There is no range check, so digit
            // strings beyond the int range also pass; ReturnNumeric and ConvertToInt give 0 for them.
            return IsMatch("^[-+]?\\d+$", Value);
        }
        public static int ReturnNumeric(object Value)
        {
            return ReturnNumeric(Value.ToString());
        }
        public static int ReturnNumeric(string Value)
        {
            int iReturn = 0;
            if (Value.Length > 0)
            {
                if (IsNumeric(Value))
                {
                    int.TryParse(Value, out iReturn);
                }
            }
            return iReturn;
        }

        public static bool IsDecimal(string Value)
        {
            // The separator comes from the current culture's currency format, and at most one may
            // appear. With "." as separator, "-1.5" and ".5" both match.
            return IsMatch("^(?=.*\\d)[-+]?\\d*\\" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator.ToCharArray()[0] + "?\\d*$", Value);
        }
        public static decimal ReturnDecimal(object Value)
        {
            return ReturnDecimal(Value.ToString());
        }
        public static decimal ReturnDecimal(string Value)
        {
            decimal iReturn = 0;
            if (Value.Length > 0)
            {
                //If first value is a decimal it's an error that must be repaired so not to produce errors.
                if (Value[0] == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator.ToCharArray()[0]) Value = "0" + Value;
                // A leading separator has already been prefixed with "0" above, so ".5" is read as
                // "0.5".
                if (IsDecimal(Value))
                {
                    iReturn = Convert.ToDecimal(Value);
                }
            }
            return iReturn;
        }

        #endregion
        #region Conversions

        public static DateTime DateNoTime(DateTime Value)
        {
            // The Kind of the result is Unspecified, whatever the Kind of Value.
            return new DateTime(Value.Year, Value.Month, Value.Day, 0, 0, 0);
        }
        /// <summary>
        /// Gives "--" for DBNull, null, text that cannot be converted, and any date up to 1800, so
        /// the DbDate sentinel shows as "--". The day name follows the current culture.
        /// </summary>
        public static string DutchDate(System.Object ToConvert, bool AddDayDesc)
        {
            string retValue = "--";
            if (ToConvert != System.DBNull.Value)
            {
                if (ToConvert != null)
                {
                    DateTime MyDate;
                    try
                    {
                        MyDate = Convert.ToDateTime(ToConvert);
                    }
                    catch
                    {
                        MyDate = new DateTime(1800, 1, 1);
                    }

                    if (MyDate.Year > 1800)
                    {
                        retValue = MyDate.ToString("dd-MM-yyyy");
                        if (AddDayDesc) retValue = MyDate.ToString("dddd") + " " + retValue;
                    }
                }
            }

            return retValue;
        }
        public static string DutchDate(DateTime ToConvert, bool AddDayDesc)
        {
            // Unlike the object overload, no sentinel check is made here, so 1-1-1800 is printed
            // as it is.
            string retValue = ToConvert.ToString("dd-MM-yyyy");
            if (AddDayDesc) retValue = ToConvert.ToString("dddd") + " " + retValue;
            return retValue;
        }
        public static string DutchTime(DateTime ToConvert)
        {
            string retValue = ToConvert.ToString("HH:mm");
            return retValue;
        }
        public static int ConvertToInt(string Text)
        {
            if (IsNumeric(Text))
                return ReturnNumeric(Text);
            else
                return 0;
        }
        public static decimal ConvertToDecimal(string Text)
        {
            if (IsDecimal(Text))
                return Convert.ToDecimal(Text);
            else
                return 0;
        }
        public static string FormatDate(object dt)
        {
            string sValue = "";
            if (dt != null && dt.ToString() != "")
            {
                // Month comes first. In a custom format "/" stands for the culture's date
                // separator, so the output may not contain slashes.
                sValue = Convert.ToDateTime(dt).ToString("MM/dd/yyyy");
            }

            return sValue;
        }
        public static string FormatTime(object dt)
        {
            string sValue = "";
            if (dt != null && dt.ToString() != "")
            {
                sValue = Convert.ToDateTime(dt).ToString("HH:mm");
            }

            return sValue;
        }

        #endregion
        #region Input Validation

        public static bool ValidEmail(string email)
        {
            // Accepts a top-level domain of 2 or more letters, or a bracketed numeric IP address
            // after the @.
            string patternEmail = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$";
            Regex r = new Regex(patternEmail);
            return r.IsMatch(email);
        }
        /// <summary>
        /// Dots and other non-digits are skipped. The first eight digits are weighted 9 down to 2
        /// and every further digit -1. E.g. 111222333 gives 9+8+7+12+10+8+9+6-3 = 66, which is a
        /// multiple of 11, so it is valid. Length is not checked.
        /// </summary>
        public static bool ValidSOFI(string sofiNr)
        {
            int iCount = 0;
            int iDigit = 0;
            int iAantalTekens = 0;
            for (int i = 0; i < sofiNr.Length; i++)
            {   //First Remove Periods
                if (sofiNr.Substring(i, 1) != ".")
                {   //If this value is a number we wil increase the counter
                    if (IsNumeric(sofiNr.Substring(i, 1)))
                    {
                        iDigit = ReturnNumeric(sofiNr.Substring(i, 1));
                        if (iAantalTekens < 8)
                        {
                            iCount += iDigit * (9 - iAantalTekens);
                        }
                        else
                        {
                            iCount += (iDigit * -1);
                        }
                        iAantalTekens++;
                    }
                }
            }
            //If iCount has no remainder after dividing with 11 it's a valid SOFI number
            //It must be greater than 0 as well.
            return (iCount % 11 == 0 && iCount > 0);

        }

        /// <summary>
        /// Voert een ElfProef uit op een bank rekening nummer. 'ElfProef' is de
        /// bankterm voor checki dat een 11bankrekeningnummer echt bestaat. Voor postbank rekeningen 
        /// doet het programma dit zelf. Ook 7 en 8 lengte klantnummers van triodos geeft een true terug.
        /// </summary>
        public static bool ValidElfProef(string bankAccount)
        {
            // Once dots and spaces are removed, more than 8 characters are weighted by their
            // position from the right. E.g. 123456789 gives 1*9+2*8+...+9*1 = 165 = 15*11, so it
            // is valid. Non-digits count as 0.
            bankAccount = bankAccount.Replace(".", "").Replace(" ", "");  //Remove periods and spaces
            int iValue = bankAccount.Length;
            if (iValue > 8) //Trodos account?
            {
                int iCount = 0;
                for (int i = 0; i < bankAccount.Length; i++)
                {
                    iCount += ReturnNumeric(bankAccount.Substring(i, 1)) * iValue;
                    iValue--;
                }
                return iCount % 11 == 0;
            }
            else
            {
                // Accounts of 7 or 8 characters are accepted without any check; all other lengths
                // are rejected.
                if (iValue == 7 || iValue == 8)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public static Byte[] StringToByteArray(string input)
        {
            // ASCII encoding; characters outside ASCII become '?'.
            System.Text.ASCIIEncoding a = new System.Text.ASCIIEncoding();
            return a.GetBytes(input);
        }
        public static string ByteArryToString(Byte[] input)
        {
            // Decodes as UTF-16. For bytes from StringToByteArray, AsciiByteArryToString is the
            // matching decoder.
            System.Text.UnicodeEncoding a = new System.Text.UnicodeEncoding();
            return a.GetString(input);
        }
        public static string AsciiByteArryToString(Byte[] input)
        {
            System.Text.ASCIIEncoding a = new System.Text.ASCIIEncoding();
            return a.GetString(input);
        }

        #endregion
        #region Controls

        public static void SetTextBoxControlColors(ref TextBox ctrl)
        {
            // A read-only box gets the darker background, so it stands out from an editable one.
            if (ctrl.ReadOnly)
                ctrl.BackColor = SystemColors.ControlLight;
            else
                ctrl.BackColor = SystemColors.ControlLightLight;
            ctrl.ForeColor = SystemColors.ControlText;
        }
        #endregion
    }
}

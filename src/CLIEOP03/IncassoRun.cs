/*
 * Writes a CLIEOP03 file as fixed-width ASCII text. GenerateIncasso walks the Data object batch by
 * batch and then transaction by transaction, writing one record per line. MaxCharString pads or
 * cuts every field to its exact width, so each record is 50 characters: a record code, then
 * fixed-width fields, then a blank filler for the rest. For each batch, an amount total, an
 * account total and a transaction count build up while the transaction records are written, then
 * go into that batch's 9990A closing record. These totals are reset at the start of each batch,
 * and the file ends with a 9999A record.
 */
namespace LANTERIX.CLIEOP03
{
    using LANTERIX.ValidateAndConvert;
    using System;
    using System.IO;
    using System.Text;
    public class IncassoRun
    {
        /// <summary>
        /// Pads Value on the right with spaces to RequiredLength and cuts any excess from the right
        /// end.
        /// </summary>
        public static string MaxCharString(string Value, int RequiredLength, string Filler)
        {
            return MaxCharString(Value, RequiredLength, Filler, false, false);
        }

        public static string MaxCharString(string Value, int RequiredLength, string Filler, bool AppendToBegin)
        {
            return MaxCharString(Value, RequiredLength, Filler, AppendToBegin, false);
        }

        /// <summary>
        /// Returns a string of exactly RequiredLength characters for the calls in this file. A null
        /// Value counts as empty and a longer value is cut. The first character of Filler, or a
        /// space when Filler is empty, is added at the start or the end until the length is
        /// reached. For example, Value "42" with length 4, filler "0" and AppendToBegin true gives
        /// "0042".
        /// </summary>
        public static string MaxCharString(string Value, int RequiredLength, string Filler, bool AppendToBegin, bool truncateFromRight)
        {
            if (Value == null) Value = string.Empty;
            if (Value.Length > RequiredLength)
            {
                if (!truncateFromRight)
                {
                    Value = Value.Substring(0, RequiredLength);
                }
                else
                {
                    // Keeps the last ten characters, which matches the one call that uses this
                    // branch with a width of 10; for example, 12345678901 becomes 2345678901.
                    Value = Value.Substring(Value.Length - 10, 10);
                }
            }
            if (Filler.Length > 1)
            {
                Filler = Filler.Substring(0, 1);
            }
            if (Filler.Length == 0)
            {
                Filler = " ";
            }
            while (Value.Length < RequiredLength)
            {
                if (AppendToBegin)
                {
                    Value = Filler + Value;
                }
                else
                {
                    Value = Value + Filler;
                }
            }
            return Value;
        }

        /// <summary>
        /// Formats a date as DDMMYY. The year is written as Year minus 2000 with two digits, so
        /// only years 2000 through 2099 fill the six characters as DDMMYY.
        /// </summary>
        public static string ClieDateToString(DateTime Value)
        {
            string rt = string.Empty;
            rt += Value.Day.ToString("00");
            rt += Value.Month.ToString("00");
            rt += (Value.Year - 2000).ToString("00");
            return rt;
        }

        public static bool GenerateIncasso(Data data, string FilePath)
        {
            bool rt = false;
            // An existing file is never overwritten; the method throws instead. Otherwise it
            // returns true once every record is written, and write errors reach the caller as
            // exceptions.
            if (!File.Exists(FilePath))
            {
                // Encoding.ASCII writes every character outside ASCII as a question mark, so
                // accented letters in names do not survive into the file.
                using (StreamWriter sw = new StreamWriter(FilePath, false, Encoding.ASCII))
                {
                    sw.Write("0001A");
                    sw.Write(ClieDateToString(DateTime.Now));
                    sw.Write("CLIEOP03");
                    sw.Write(MaxCharString(data.UserIdent, 5, string.Empty));
                    sw.Write(MaxCharString(data.FileIdent, 4, string.Empty));
                    // The last data field of the header is 2 for a duplicate file and 1 otherwise.
                    if (data.Duplicaat)
                    {
                        sw.Write("2");
                    }
                    else
                    {
                        sw.Write("1");
                    }

                    sw.WriteLine(MaxCharString(string.Empty, 21, string.Empty)); //filler(blank)

                    // Batches are numbered 0001, 0002, ... in the order they are written.
                    int BatchVolgnummer = 0;
                    foreach (Data.Batch batch in data.batches)
                    {
                        decimal BedragTotaal = 0;
                        decimal RekeningTotaal = 0;
                        int Volgnummer = 0;
                        BatchVolgnummer++;

                        sw.Write("0010B");
                        sw.Write("10");
                        // The account goes in as 10 digits, zero-padded on the left, followed by
                        // the 4-digit batch number and the currency code.
                        sw.Write(MaxCharString(batch.RekeningnummerOpdrachtgever, 10, "0", AppendToBegin: true));
                        sw.Write(MaxCharString(BatchVolgnummer.ToString(), 4, "0", AppendToBegin: true));
                        sw.Write("EUR");
                        sw.WriteLine(MaxCharString(string.Empty, 26, string.Empty)); //filler(blank)
                        // Setting a null description to empty changes the caller's Data object. A
                        // non-blank description is repeated as a 0020A record in every batch.
                        if (data.VasteOmschrijving == null) data.VasteOmschrijving = string.Empty;
                        if (data.VasteOmschrijving.Trim().Length > 0)
                        {
                            sw.Write("0020A");//record type
                            sw.Write(MaxCharString(data.VasteOmschrijving.Trim(), 32, string.Empty));
                            sw.WriteLine(MaxCharString(string.Empty, 13, string.Empty)); // filler(blank)
                        }
                        sw.Write("0030B1"); //record type gevolgd door record volgnummer
                        sw.Write(ClieDateToString(batch.opdrachtgever.GewensteVerwerkingsdatum));
                        sw.Write(MaxCharString(batch.opdrachtgever.NaamOpdrachtgever.ToUpper(), 35, string.Empty));
                        if (data.Test)
                        {
                            sw.Write("T");
                        }
                        else
                        {
                            sw.Write("P");
                        }

                        sw.WriteLine(MaxCharString(string.Empty, 2, string.Empty)); //Filler(BLANK)
                        foreach (Data.Batch.Transactie transactie in batch.transacties)
                        {
                            sw.Write("0100A"); //recordtype
                            sw.Write("1001");// subrecordtype code
                            // The amount is written as whole cents. ToString("0.00") gives two
                            // decimals, and removing both comma and dot covers either decimal
                            // separator of the current culture, so 12.5 becomes "1250" and then
                            // "000000001250".
                            sw.Write(MaxCharString(transactie.Bedrag.ToString("0.00").Replace(",", string.Empty).Replace(".", string.Empty), 12, "0", AppendToBegin: true));
                            BedragTotaal += transactie.Bedrag;
                            sw.Write(MaxCharString(transactie.RekeningnummerBetaler.Replace(".", "").Replace(" ", ""), 10, "0", AppendToBegin: true));
                            // The account total adds both account numbers written in every
                            // transaction record, the payer's and the beneficiary's. Only the last
                            // 10 digits end up in the closing record.
                            RekeningTotaal += CommonBase.DbInt(transactie.RekeningnummerBetaler.Replace(".", "").Replace(" ", ""));
                            Volgnummer++;

                            // An empty beneficiary account falls back to the batch's account. The
                            // fallback is stored back into the transaction, so the caller's object
                            // changes too.
                            if (transactie.RekeningnummerBegunstigde.Length == 0)
                            {
                                transactie.RekeningnummerBegunstigde = batch.opdrachtgever.RekeningnummerBegunstigde;
                            }
                            sw.Write(MaxCharString(transactie.RekeningnummerBegunstigde.Replace(".", "").Replace(" ", ""), 10, "0", AppendToBegin: true));
                            RekeningTotaal += CommonBase.DbInt(transactie.RekeningnummerBegunstigde.Replace(".", "").Replace(" ", ""));
                            sw.WriteLine(MaxCharString(string.Empty, 9, string.Empty)); //filler(blank)

                            sw.Write("0110B"); //record type
                            sw.Write(MaxCharString(transactie.NaamBetaler.ToUpper(), 35, string.Empty));
                            sw.WriteLine(MaxCharString(string.Empty, 10, string.Empty)); //filler(blank)
                        }

                        sw.Write("9990A");
                        // The batch amount total uses the same cents conversion as each
                        // transaction amount, padded to 18 digits.
                        sw.Write(MaxCharString(BedragTotaal.ToString("0.00").Replace(",", string.Empty).Replace(".", string.Empty), 18, "0", AppendToBegin: true));
                        sw.Write(MaxCharString(RekeningTotaal.ToString(), 10, "0", AppendToBegin: true, truncateFromRight: true));
                        // Volgnummer counts the transaction records of this batch and is written
                        // as a 7-digit count.
                        sw.Write(MaxCharString(Volgnummer.ToString(), 7, "0", AppendToBegin: true));
                        sw.WriteLine(MaxCharString(string.Empty, 10, string.Empty)); //filler	
                    }
                    //Bestandsssluitrecord
                    sw.Write("9999A");
                    sw.WriteLine(MaxCharString(string.Empty, 45, string.Empty)); //filler	
                    // This WriteLine leaves an empty line after the closing record.
                    sw.WriteLine();
                    rt = true;
                }
            }
            else
            {
                throw new Exception("Bestand bestaat al.");
            }
            return rt;
        }
    }
}

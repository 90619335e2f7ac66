/*
 * Pins the CLIEOP03 output record by record for one known batch, checks what generation changes on
 * its input, and checks the file and batch-numbering rules. It also checks the index helpers of
 * GenericList.
 */
using System;
using System.IO;
using System.Linq;
using LANTERIX.CLIEOP03;
using Xunit;

namespace LANTERIX.Tests
{
    public class CLIEOP03Tests
    {
        /// <summary>
        /// Builds one transaction from an amount, payer account, beneficiary account and payer
        /// name, keeping the test data readable.
        /// </summary>
        static Data.Batch.Transactie Transaction(decimal amount, string payer, string beneficiary, string name)
        {
            return new Data.Batch.Transactie { Bedrag = amount, RekeningnummerBetaler = payer, RekeningnummerBegunstigde = beneficiary, NaamBetaler = name };
        }

        [Fact]
        public void GenerateIncassoWritesTheRecords()
        {
            Data data = new Data { UserIdent = "LANTX", FileIdent = "0101", Test = true, VasteOmschrijving = "Contributie 2027" };
            Data.Batch batch = new Data.Batch { RekeningnummerOpdrachtgever = "123456789" };
            batch.opdrachtgever.GewensteVerwerkingsdatum = new DateTime(2027, 1, 15);
            batch.opdrachtgever.NaamOpdrachtgever = "Vereniging Lanterix";
            batch.opdrachtgever.RekeningnummerBegunstigde = "123456789";
            Data.Batch.Transactie first = Transaction(12.5m, "987.654.321", "", "J. Jansen");
            batch.transacties.Add(first);
            batch.transacties.Add(Transaction(100m, "1234567", "555666777", "P. de Vries"));
            data.batches.Add(batch);

            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // Each run writes to a fresh GUID-named file in the temp folder, because generation
            // refuses a file that already exists.
            Assert.True(IncassoRun.GenerateIncasso(data, file));
            string[] lines = File.ReadAllLines(file);
            // The expected lines show that generation upper-cases names, writes amounts as whole
            // cents in 12 digits (12.50 gives 000000001250), and writes dotless accounts
            // zero-padded to 10 digits. The trailer carries the total 12.50 + 100.00 = 11250 cents
            // and the count 2. Between those sits 1668012454, which equals 987654321 + 1234567 +
            // 123456789 + 555666777, the sum of all four account numbers.
            Assert.Equal(new[] {
                "0001A" + DateTime.Now.ToString("ddMMyy") + "CLIEOP03LANTX01011" + new string(' ', 21),
                "0010B100123456789" + "0001EUR" + new string(' ', 26),
                "0020AContributie 2027" + new string(' ', 29),
                "0030B1150127VERENIGING LANTERIX" + new string(' ', 16) + "T  ",
                "0100A1001" + "000000001250" + "0987654321" + "0123456789" + new string(' ', 9),
                "0110BJ. JANSEN" + new string(' ', 36),
                "0100A1001" + "000000010000" + "0001234567" + "0555666777" + new string(' ', 9),
                "0110BP. DE VRIES" + new string(' ', 34),
                "9990A000000000000011250" + "1668012454" + "0000002" + new string(' ', 10),
                "9999A" + new string(' ', 45),
                "" }, lines);
            // Every record is 50 characters long; the one empty entry comes from the newline that
            // ends the last record.
            Assert.All(lines, l => Assert.True(l.Length == 50 || l.Length == 0));
            // Generation writes back into the input: the empty beneficiary account now holds the
            // batch's beneficiary account.
            Assert.Equal("123456789", first.RekeningnummerBegunstigde);

            // A second run onto the same, now existing, file throws instead of overwriting it.
            Assert.Throws<Exception>(() => IncassoRun.GenerateIncasso(data, file));
            File.Delete(file);

            // Adding the same batch object a second time still yields two batches, numbered 0001
            // and 0002 in the four characters at offset 17 of each 0010B record.
            data.batches.Add(batch);
            Assert.True(IncassoRun.GenerateIncasso(data, file));
            Assert.Equal(new[] { "0001", "0002" }, File.ReadAllLines(file).Where(l => l.StartsWith("0010B")).Select(l => l.Substring(17, 4)));
            File.Delete(file);
        }

        [Fact]
        public void GenericListGetsAndRemovesByIndex()
        {
            GenericList<Data.Batch> list = new GenericList<Data.Batch>();
            Data.Batch a = new Data.Batch(), b = new Data.Batch();
            list.Add(a);
            list.Add(b);
            Assert.Same(b, list.Get(1));
            // Get answers null for an index past the end or below zero, rather than throwing.
            Assert.Null(list.Get(2));
            Assert.Null(list.Get(-1));
            // Removing index 0 moves the remaining item down to index 0.
            list.Remove(0);
            Assert.Same(b, list[0]);
            Assert.Single(list);
        }
    }
}

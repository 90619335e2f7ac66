/*
 * Fills one Data with a single Batch of two Transactie entries, due seven days from today, and
 * passes it with the command-line path to IncassoRun.GenerateIncasso. It then prints what that
 * call wrote.
 */
using System;
using System.IO;
using LANTERIX.CLIEOP03;

namespace LANTERIX.Example
{
    /// <summary>
    /// Writes a CLIEOP03 direct-debit file with one batch of two transactions to the path given on the
    /// command line, and prints it.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Any argument count other than exactly one prints the usage text to standard error
            // and ends with exit code 1, before anything is written.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example.exe FILE (a file that does not exist yet)");
                return 1;
            }

            Data data = new Data { UserIdent = "LANTX", FileIdent = "0101", Test = true, VasteOmschrijving = "Contributie 2027" };
            Data.Batch batch = new Data.Batch { RekeningnummerOpdrachtgever = "123456789" };
            batch.opdrachtgever.GewensteVerwerkingsdatum = DateTime.Today.AddDays(7);
            batch.opdrachtgever.NaamOpdrachtgever = "Vereniging Lanterix";
            batch.opdrachtgever.RekeningnummerBegunstigde = "123456789";
            // The beneficiary account is left empty on purpose: CLIEOP03Tests shows generation
            // filling it in from the batch's RekeningnummerBegunstigde. It also shows the dotted
            // payer number written as the digits 0987654321.
            batch.transacties.Add(new Data.Batch.Transactie { Bedrag = 12.50m, RekeningnummerBetaler = "987.654.321", RekeningnummerBegunstigde = "", NaamBetaler = "J. Jansen" });
            batch.transacties.Add(new Data.Batch.Transactie { Bedrag = 25.00m, RekeningnummerBetaler = "1234567", RekeningnummerBegunstigde = "", NaamBetaler = "P. de Vries" });
            data.batches.Add(batch);

            // The target must not exist yet, because CLIEOP03Tests expects a second run onto an
            // existing file to throw.
            IncassoRun.GenerateIncasso(data, args[0]);
            Console.Write(File.ReadAllText(args[0]));
            return 0;
        }
    }
}

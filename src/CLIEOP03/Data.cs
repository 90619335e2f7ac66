/*
 * Holds the data for one file in memory. At the top are identifiers, a test flag, a duplicate flag
 * and a fixed description, plus a list of batches. Each batch carries an account number, an
 * identifier, one Opdrachtgever record and a list of Transactie records. All nested types derive
 * from DataObject, which lets them be stored in GenericList.
 */
using System;

namespace LANTERIX.CLIEOP03
{
    /// <summary>
    /// This empty base exists to satisfy GenericList's constraint that T derives from DataObject.
    /// </summary>
    public class DataObject
    {
        public DataObject()
        {
        }
    }

    public class Data
    {

        public string UserIdent;
        public string FileIdent;
        public bool Test;
        public bool Duplicaat;
        public string VasteOmschrijving;

        /// <summary>
        /// The list is created with the object, so it is empty rather than null until items are
        /// added.
        /// </summary>
        public GenericList<Batch> batches = new GenericList<Batch>();

        public Data()
        {
        }

        // BATCH:
        public class Batch : DataObject
        {
            public string RekeningnummerOpdrachtgever;
            public string Batchidentificatie;
            public Opdrachtgever opdrachtgever = new Opdrachtgever();
            public GenericList<Transactie> transacties = new GenericList<Transactie>();
            public Batch()
			{
			}
            //OPDRACHTGEVER:
            public class Opdrachtgever : DataObject
            {
                public int NAWcode;
                public DateTime GewensteVerwerkingsdatum;
                public string NaamOpdrachtgever;
                public string RekeningnummerBegunstigde;
                public string Omschrijving;
                /// <summary>
                /// Any code that reads or writes this field gets a compiler warning because of
                /// Obsolete.
                /// </summary>
                [Obsolete]
                public string WoonplaatsBegunstigde;
                public string NaamBegunstigde;
                public Opdrachtgever()
                {
                }

            }
            // BACTIE BETALINGEN
            public class Transactie : DataObject
            {
                public string Soort;
                /// <summary>
                /// Amounts are held as decimal, so no binary rounding occurs.
                /// </summary>
                public decimal Bedrag;
                public string RekeningnummerBetaler;
                public string RekeningnummerBegunstigde;
                public string NaamBetaler;
                [Obsolete]
                public string WoonplaatsBetaler;
                public string Betalingskenmerk;
                public string Omschrijving;
                public string NaamBegunstigde;
                public Transactie()
				{
				}
            }

        }
    }
}

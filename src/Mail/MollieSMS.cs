using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace LANTERIX.Mail
{
    /// <summary>
    /// Posts one SMS request to the gateway and parses the XML reply into SuccessCount, Success,
    /// ResultCode and ResultMessage. One instance holds both the request settings and the last
    /// result.
    /// </summary>
    public class MollieSMS
    {
        private Uri muriPostUrl = new Uri("http://www.mollie.nl");
        private Uri muriSecurePostUrl = new Uri("https://secure.mollie.nl");
        private string mstrPostPath = "/xml/sms/";
        private string mstrUsername;
        private string mstrPassword;
        /// <summary>
        /// Sent as the gateway parameter on every request unless changed.
        /// </summary>
        private string mstrGateway = "2";

        private string mstrOriginator;
        private string mstrMessage;
        private string mstrRecipients;
        /// <summary>
        /// Left empty, the type parameter is omitted from the request.
        /// </summary>
        private string mstrType = "";
        /// <summary>
        /// Left empty, the udh parameter is omitted from the request.
        /// </summary>
        private string mstrUDH = "";
        /// <summary>
        /// A deliverydate is always sent. If it is never set, it holds the moment this object was
        /// created.
        /// </summary>
        private DateTime mdtDeliveryDate = DateTime.Now;

        private string mstrResultMessage;
        private string mstrReference;
        private int mintSuccessCount;
        private int mintResultCode;
        /// <summary>
        /// Result fields are not reset between calls to Send. An element missing from a reply
        /// leaves the value from an earlier call.
        /// </summary>
        private bool mblnSuccess = false;

        private bool mblnUseSecureConnection = false;
        // De username om het verzenden te authenticeren met Mollie.nl
        public string Username
        {
            get { return mstrUsername; }								// Het username wordt bepaald door het opvragen van de private variable mstrUsername.
            set { mstrUsername = value; }								// Het username wordt ingesteld door het veranderen van de private variable mstrUsername.
        }

        // Het passoword om het verzenden te authenticeren met Mollie.nl
        public string Password
        {
            get { return mstrPassword; }								// Het password wordt bepaald door het opvragen van de private variable mstrPassword.
            set { mstrPassword = value; }								// Het password wordt ingesteld door het veranderen van de private variable mstrPassword.
        }

        // De gateway die gebruikt wordt voor het verzenden
        public string Gateway
        {
            get { return mstrGateway; }									// De gateway wordt bepaald door het opvragen van de private variable mstrGateway.
            set { mstrGateway = value; }								// De gateway wordt ingesteld door het veranderen van de private variable mstrGateway.
        }

        // De originator ofwel het afzendernummer. DIt mag maximaal 11 tekens lang zijn.
        public string Originator
        {
            get { return mstrOriginator; }								// De originator wordt bepaald door het opvragen van de private variable mstrOriginator.
            set { mstrOriginator = value; }								// De originator wordt ingesteld door het veranderen van de private variable mstrOriginator.
        }

        // Het SMS bericht
        public string Message
        {
            get { return mstrMessage; }									// Het bericht wordt bepaald door het opvragen van de private variable mstrMessage.
            set { mstrMessage = value; }								// Het bericht wordt ingesteld door het veranderen van de private variable mstrMessage.
        }

        // De recipients, door het scheidingsteken | te gebruiken kun je meerdere ontvangers opgeven. De maximum is 10 per keer.
        // je dient het volledige internationalenummer te gebruiken (bijv. 31612345678)
        public string Recipients
        {
            get { return mstrRecipients; }								// De recipients lijst wordt bepaald door het opvragen van de private variable mstrRecipients.
            set { mstrRecipients = value; }								// De recipient lijst wordt ingesteld door het veranderen van de private variable mstrRecipients.
        }

        // Het aantal verzonden SMS'en.
        public int SuccessCount
        {
            get { return mintSuccessCount; }							// Het number van SMS'en wordt bepaald door het opvragen van de private variable mintSuccessCount.
        }

        // Was het verzenden succesvol.
        public bool Success
        {
            get { return mblnSuccess; }									// Het succes wordt bepaald door het opvragen van de private variable mblnSuccess.
        }
        public int ResultCode
        {
            get { return mintResultCode; }								// Het resultaat wordt bepaald door het opvragen van de private variable mintResultCode.
        }
        public string ResultMessage
        {
            get { return mstrResultMessage; }							// De resultaat message wordt bepaald door het opvragen van de private variable mstrResultMessage.
        }

        // Indicates whether a secure connection should be used and whether the secure
        // post URL should be used.
        public bool UseSecureConnection
        {
            get { return mblnUseSecureConnection; }						// De status van een secure verbinding wordt bepaald door het opvragen van de private variable mblnUseSecureConnection.
            set { mblnUseSecureConnection = value; }					// De status van een secure verbinding wordt ingesteld door het veranderen van de private variable mblnUseSecureConnection.
        }

        // De bericht reference, max 20 karakters (optioneel)
        public string Reference
        {
            get { return mstrReference; }								// De referentie wordt bepaald door het opvragen van de private variable mstrReference.
            set { mstrReference = value; }								// De referentie wordt ingesteld door het veranderen van de private variable mstrReference.
        }

        // De datum eerstvolgende verzending (voorgaande verzendingen gaan uiteraard door) (optioneel)
        public DateTime DeliveryDate
        {
            get { return mdtDeliveryDate; }								// De levertijd wordt bepaald door het opvragen van de private variable mdtDeliveryDate.
            set { mdtDeliveryDate = value; }							// De levertijd wordt ingesteld door het veranderen van de private variable mdtDeliveryDate.
        }

        // Het type SMS (normaal, flash of binary) (optioneel)
        //      normal      : een normale sms 	
        //      flash       : het bericht dat rechtstreeks op het scherm wordt getoond 
        //      binary      : een bericht waarbinnen je alle 255 tekens kunt gebruiken 					
        public string Type
        {
            set { mstrType = value; }									// Het type bericht wordt ingesteld door het veranderen van de private variable mstrType.
        }

        // Bij binary SMS wordt de afzender van het bericht bepaald door de UDH 
        // Stel dit in als je een <udh> parameter wilt meesturen op basis van de network operator van de ontvangnummers die je invoert.			   		   						
        public string UDH
        {
            set { mstrUDH = value; }									// De UDH wordt ingesteld door het veranderen van de private variable mstrUDH.
        }

        // om als functie aan te roepen met als return waarde <response>
        public String Send()
        {
            // het adres van de smsgateway
            string strSmsGatewayUrl = muriPostUrl + mstrPostPath;
            if (mblnUseSecureConnection)
            {
                strSmsGatewayUrl = muriSecurePostUrl + mstrPostPath;
            }

            // parameternamen koppelen aan de betreffende data, elke waarde URL-gecodeerd. LET OP: voor de overige parameters gelden vaste parameternamen.
            string strSmsGatewayData = "username=" + WebUtility.UrlEncode(mstrUsername);
            // Each value is URL-encoded so that '&', '=' or spaces in the data cannot split or add
            // parameters. For example, "a&b" becomes "a%26b".
            strSmsGatewayData += "&password=" + WebUtility.UrlEncode(mstrPassword);
            strSmsGatewayData += "&originator=" + WebUtility.UrlEncode(mstrOriginator);
            strSmsGatewayData += "&recipients=" + WebUtility.UrlEncode(mstrRecipients);
            strSmsGatewayData += "&gateway=" + WebUtility.UrlEncode(mstrGateway);
            strSmsGatewayData += "&message=" + WebUtility.UrlEncode(mstrMessage);
            // Type and UDH are only added when set to a non-empty value.
            if (mstrType != string.Empty)
            {
                strSmsGatewayData += "&type=" + WebUtility.UrlEncode(mstrType);
            }
            if (mstrUDH != string.Empty)
            {
                strSmsGatewayData += "&udh=" + WebUtility.UrlEncode(mstrUDH);
            }

            // Bijvoorbeeld:
            // username=mijnusername&password=mijnpassword&originator=afzender&recipients=31612345678&gateway=2&message=Dit%20is%20een%20voorbeeldbericht%20vanuit%20.NET&type=flash	

            // Opbouw van de UTC formate datum
            StringBuilder strDeliveryDate = new StringBuilder();
            // The year is written as is, and the other parts are zero-padded to two digits. Month
            // 3, day 5 and time 9:07:03 append "0305090703" after the year. No time zone
            // conversion is done.
            strDeliveryDate.Append(mdtDeliveryDate.Year);
            strDeliveryDate.Append(Prefix(mdtDeliveryDate.Month.ToString(), 2));
            strDeliveryDate.Append(Prefix(mdtDeliveryDate.Day.ToString(), 2));		// in UTC formaat: /^20\d{2}\d{2}\d{2}\d{2}\d{2}\d{2}$/
            strDeliveryDate.Append(Prefix(mdtDeliveryDate.Hour.ToString(), 2));
            strDeliveryDate.Append(Prefix(mdtDeliveryDate.Minute.ToString(), 2));
            strDeliveryDate.Append(Prefix(mdtDeliveryDate.Second.ToString(), 2));

            // Contains only digits, so it needs no URL encoding.
            strSmsGatewayData += "&deliverydate=" + strDeliveryDate;

            string strResponse = "";

            // De gegevens, met het wachtwoord, gaan als formulier in de body van een POST en niet in de URL.
            WebClient wcGateway = new WebClient();
            // Marks the body as form fields, matching how strSmsGatewayData is encoded.
            wcGateway.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            // UploadString sends a POST and throws WebException on an HTTP error status. Nothing
            // is retried.
            XmlTextReader xtrResponse =
                new XmlTextReader(new StringReader(wcGateway.UploadString(strSmsGatewayUrl, strSmsGatewayData)));
            // A DOCTYPE in the reply is skipped instead of being processed.
            xtrResponse.DtdProcessing = DtdProcessing.Ignore;

            while (xtrResponse.Read())
            {
                // Only element names are matched and nesting is not checked, so a matching name
                // anywhere in the reply is read.
                if (xtrResponse.NodeType == XmlNodeType.Element)
                {
                    switch (xtrResponse.LocalName)
                    {
                        case "recipients":
                            // Int32.Parse and Boolean.Parse throw on unexpected text, ending Send
                            // with an exception and leaving the fields parsed so far.
                            mintSuccessCount = Int32.Parse(xtrResponse.ReadString());
                            strResponse += "recipients : " + mintSuccessCount.ToString() + "\r\n";
                            break;
                        case "success":
                            mblnSuccess = Boolean.Parse(xtrResponse.ReadString());
                            strResponse += "success : " + mblnSuccess.ToString() + "\r\n";
                            break;
                        case "resultcode":
                            mintResultCode = Int32.Parse(xtrResponse.ReadString());
                            strResponse += "resultcode : " + mintResultCode.ToString() + "\r\n";
                            break;
                        case "resultmessage":
                            mstrResultMessage = xtrResponse.ReadString();
                            strResponse += "resultmessage : " + mstrResultMessage + "\r\n";
                            break;
                        // Unrecognised elements are skipped and do not appear in the summary.
                        default:

                            break;
                    }
                }
            }
            // One "name : value" line per recognised element, in reply order. The result is empty
            // if none were found.
            return strResponse;
        }

        // Hulpmethode voor het prefixen van een tekst met een zogenaande filler zoals 0.
        private static string Prefix(string strValue, int intLenght)
        {
            // Left-pads with zeros, so ("7", 2) gives "07". A value longer than intLenght makes
            // the count negative and throws ArgumentOutOfRangeException.
            return new string('0', intLenght - strValue.Length) + strValue;
        }
    }
}

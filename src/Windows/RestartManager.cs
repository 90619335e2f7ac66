using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LANTERIX.Windows
{
    public class RestartManager
    {
        // Registreert een toepassing om te worden geherstart wanneer er een update gaande is via Windows update of andere oorzaken
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern uint RegisterApplicationRestart(string pszCommandline,int dwFlags);

        // chek op de message om de updatemanager of iets anders te laten vertellen dat het moment gekomen is om te herstarten
        private const int WM_QUERYENDSESSION = 0x11;
        /// <summary>
        /// Flag bit carried in the lParam of WM_QUERYENDSESSION.
        /// </summary>
        private const int ENDSESSION_CLOSEAPP = 0x1;

        /// <summary>
        /// Returns true only for WM_QUERYENDSESSION with ENDSESSION_CLOSEAPP set. An ordinary
        /// logoff query returns false.
        /// </summary>
        public static bool IsRestartMessage (Message msg) 
        {
            bool shutdown = false;

            if (msg.Msg == WM_QUERYENDSESSION)
            {
                // lParam is a bit field, so only this bit is tested; other bits may also be set.
                if ((msg.LParam.ToInt64() & ENDSESSION_CLOSEAPP) == ENDSESSION_CLOSEAPP) shutdown = true;
            }
            return shutdown;
        }

        /// <summary>
        /// A dwFlags value of 0 excludes no restart cases. The API's return value is ignored.
        /// </summary>
        public static void RegisterApplicationForRestart (string restartCommandLine) 
        {
            // roept onder XP en op windows server 2003 niet de RegisterApplicationRestart API aan;
            // alleen onder Vista en later. Om te zorgen dat het misschien ook wel onder vista32 zelf 
            // werkt testen we op 6.o of hoger. een check op vista64 gebeurt niet.
            if (RunningVistaOrLater()) RegisterApplicationRestart(restartCommandLine, 0);
        }

        public static bool RunningVistaOrLater() 
        {
            // Major version 6 or higher counts. For example, 6.0 and 10.0 pass, while 5.1 does
            // not.
            return System.Environment.OSVersion.Version.Major > 5;
        }
    }
}

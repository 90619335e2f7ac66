using System;
using System.Net.NetworkInformation;

namespace LANTERIX.Windows
{
    public class Networking
    {
       /// <summary>
       /// Bepaalt het domein van de huidige gebruiker 
       /// </summary>
        public static string CurrentDomain()
        {
            return Environment.UserDomainName;
        }
       /// <summary>
       /// Bepaalt de huidige gebruiker 
       /// </summary>
       public static string CurrentUser()
       {
           return System.Security.Principal.WindowsIdentity.GetCurrent().Name;
       }
        /// <summary>
       /// Bepaalt de huidige computer 
       /// </summary>
       public static string CurrentComputer()
       {
           return Environment.MachineName;
       }
       /// <summary>
       /// Bepaalt het mac addres van de huidige computer.
       /// </summary>
       public static string CurrentMACAddress()
       {
           int networkInterfaceIndex = NetworkInterface.LoopbackInterfaceIndex;
           NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
           // PhysicalAddress.ToString gives hex digits without separators, e.g. 001A2B3C4D5E.
           return (networkInterfaces[networkInterfaceIndex].GetPhysicalAddress().ToString());
       }
    }
}

using System;
using System.Linq;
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
           // The first interface that is up and is not the loopback one; without one the result is empty.
           NetworkInterface networkInterface = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
           // PhysicalAddress.ToString gives hex digits without separators, e.g. 001A2B3C4D5E.
           return (networkInterface == null ? string.Empty : networkInterface.GetPhysicalAddress().ToString());
       }
    }
}

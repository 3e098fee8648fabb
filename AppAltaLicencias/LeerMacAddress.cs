/*
 * Reads the machine's MAC address as a hex string without separators and stores it in the shared
 * static txMacAddress, which both methods reset and overwrite. LeerMac scans the network
 * interfaces without showing anything. LeerMac1 first lists IP-enabled adapters from the WMI
 * Win32_NetworkAdapterConfiguration class in message boxes, then shows each non-loopback
 * interface's address. Both write the host and domain name to the console and return the last
 * matching address, or an empty string when none matches.
 */
using System;
using System.Net.NetworkInformation;
using System.Management;
using System.Windows.Forms;

namespace AppAltaLicencias
{
    class LeerMacAddress
    {
        public static String txMacAddress;
        public static String LeerMac()
        {
            txMacAddress = "";

            IPGlobalProperties computerProperties = IPGlobalProperties.GetIPGlobalProperties();
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            Console.WriteLine("Interface information for {0}.{1}     ",
                    computerProperties.HostName, computerProperties.DomainName);
            // Later matching adapters overwrite earlier ones, so the result depends on the order
            // in which GetAllNetworkInterfaces returns them.
            foreach (NetworkInterface adapter in nics)
            {
                if (adapter.OperationalStatus == OperationalStatus.Up && (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback))
                {
                    txMacAddress = adapter.GetPhysicalAddress().ToString();
                }
            }
            return txMacAddress;
        }

        public static String LeerMac1()
        {
            txMacAddress = "";
            using (ManagementObjectSearcher moSearch = new ManagementObjectSearcher("select * from Win32_NetworkAdapterConfiguration"))
            using (ManagementObjectCollection moResultados = moSearch.Get())
            {
                foreach (ManagementObject moResult in moResultados)
                {
                    // ipEnabled is read through Convert.ToBoolean, which yields false for a null
                    // value.
                    if (Convert.ToBoolean(moResult["ipEnabled"]))
                    {
                        Console.WriteLine("{0} - {1}", moResult["ServiceName"], moResult["MACAddress"]);
                        MessageBox.Show(moResult["ServiceName"].ToString() + moResult["MACAddress"].ToString());
                    }
                }
            }

            txMacAddress = "";
            IPGlobalProperties computerProperties = IPGlobalProperties.GetIPGlobalProperties();
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            Console.WriteLine("Interface information for {0}.{1}     ",
                    computerProperties.HostName, computerProperties.DomainName);
            foreach (NetworkInterface adapter in nics)
            {
                // Unlike LeerMac, this loop ignores operational status, so adapters that are down
                // also count and the last non-loopback one wins.
                if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    txMacAddress = adapter.GetPhysicalAddress().ToString();
                    MessageBox.Show(txMacAddress);

                }
            }
            return txMacAddress; 
        }
    }
}

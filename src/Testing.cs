/*
 * Decides whether to launch a program by looking for a working physical network connection. mode
 * selects the detection method, and only 0 is handled. ifup starts the program when
 * CheckInterfaces finds a connection and ifdown when it finds none, each returning an empty
 * string.
 */
using System;
using System.Diagnostics;
using System.Net.NetworkInformation;

namespace NetLaunch
{
    class Testing
    {
        public static int mode;
        internal static string ifup(string path, string args)
        {
            if (mode == 0)
            {//regular connection detection

                if (CheckInterfaces())
                {
                    // Process.Start can return null when no new process is created; disposing only
                    // frees the handle and leaves the program running.
                    Process.Start(path, args)?.Dispose();
                }
            }
            else 
            {
                throw new NotSupportedException();
            }
            return "";
        }

        internal static string ifup(string path)
        {
            return ifup(path, "");
        }
        internal static string ifdown(string path, string args)
        {
            if (mode == 0)
            {//regular connection detection

                if (!CheckInterfaces())
                {
                    Process.Start(path, args)?.Dispose();
                }
            }
            else
            {
                throw new NotSupportedException();
            }
            return "";
        }
        internal static string ifdown(string path)
        {
            return ifdown(path,"");
        }

        private static bool CheckInterfaces()
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface face in interfaces)
            {
                // Every interface checked is echoed to the console; output stops at the first
                // adaptor that is physical and up.
                Console.WriteLine("Interface: " + face.Name + " - " + face.GetPhysicalAddress().ToString() +" - "+face.OperationalStatus);

                if (Prefs.IsPhysicalAdaptor(face) && face.OperationalStatus == OperationalStatus.Up)
                {
                    return true;
                }
            }


            return false;
        }
    }
}

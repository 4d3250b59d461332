// Stand-in for the updater helper dcuhelper.exe, an outside program that can't be had here.
// Written from its one caller, ExtraFunct.Update: dcuhelper.exe -ri "<product>" "<folder>" "<mode>".
// It reads <product>.dcupdate, the file that Update wrote in <folder>, and prints what it would do.
// It downloads, unpacks and installs nothing, and reaches no address.
using System;
using System.IO;
using System.Xml;

namespace DcuHelper
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 4 || args[0] != "-ri")
            {
                Console.WriteLine("usage: dcuhelper -ri <product> <folder> <mode>");
                return 1;
            }
            string file = Path.Combine(args[2], args[1] + ".dcupdate");
            if (!File.Exists(file))
            {
                Console.WriteLine("no update file '" + file + "'");
                return 1;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlElement local = doc.DocumentElement;
            Console.WriteLine("dcuhelper stand-in (" + args[3] + ") for " + args[1]);
            Console.WriteLine("Label: " + local["Label"]?.InnerText);
            Console.WriteLine("Installed version: " + local["Version"]?.InnerText);
            Console.WriteLine("Would fetch: " + local["UpdateFile"]?.InnerText);
            return 0;
        }
    }
}

/*
 * Writes an XML update descriptor that carries the running product version and the remote update
 * locations, then starts a helper executable to act on it if one is present.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;


namespace NetLaunch
{
    class ExtraFunct
    {

        /// <summary>
        /// The descriptor is rewritten on every call, relative to the current working directory.
        /// </summary>
        public static void Update()
        {
            //cteate update file
            File.WriteAllText("Netlaunch.dcupdate", "<Local>\n" +
                "       <Label>Netlauncher</Label>\n" +
                "       <IconFile>Netlaunch.exe</IconFile>\n" +
                "       \n" +
                "       <Version>"+Application.ProductVersion+"</Version>\n" +
                "       <VersionFileRemote>http://updates.example/beta/versioninfo.xml</VersionFileRemote>\n" +
                "      <WebPage>http://updates.example/beta/</WebPage>\n" +
                "\n" +
                "       <UpdateMethod>unzip</UpdateMethod>\n" +
                "      <CloseForUpdate>Netlauncher.exe</CloseForUpdate>\n"+
                "\t   <UpdateFile>http://updates.example/beta/NetLauncher.zip</UpdateFile>\n"+
                "</Local>\n");
            //run updater
            if (File.Exists("dcuhelper.exe"))
            { 
                // The quotes keep a product name with spaces as one argument; without the helper,
                // only the file is written.
                Process.Start("dcuhelper.exe","-ri \"" + Application.ProductName + "\" \".\" \"Updater\"");
            }
        }

        
    }
}

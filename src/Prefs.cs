/*
 * Keeps user settings as typed, named values in one XML document held in static fields and stored
 * under the local application data folder. loadprefs must run first: it fills xmlDoc, rootNode and
 * the file paths that every getter and setter uses, then copies the stored default mode into
 * Testing. Values are elements named strValue, boolValue or intValue with a name attribute.
 * Getters return a fallback when none matches, and setters create the element if needed and save
 * the whole document on each call. The class also sorts network adaptors by hardware address for
 * Testing.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace NetLaunch
{
    class Prefs
    {
        static string xmlfile;
        static string appdata;
        /// <summary>
        /// This is the live copy of the settings; changes exist only in memory until a setter saves
        /// it.
        /// </summary>
        static XmlDocument xmlDoc;
        static XmlElement rootNode;
        public static void loadprefs()
        {
           
            appdata = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Briteto", "NetLaunch");
            xmlfile = Path.Combine(appdata, "Settings.xml");

            xmlDoc = new XmlDocument();


            if (File.Exists(xmlfile))
            {
                try
                {
                    //attempt to load the file
                    xmlDoc.Load(xmlfile);
                    // The document's last node is taken as the root element.
                    rootNode = xmlDoc.LastChild as XmlElement;
                }
                catch
                {
                    //if it doesn't load show an error and load default settings
                    MessageBox.Show("Unable to load settings.xml","Error");
                    // On a failed load the file is left as it was; it is overwritten only when a
                    // setter next saves.
                    xmlDoc = new XmlDocument();
                    xmlDoc.AppendChild((rootNode = xmlDoc.CreateElement("Settings")));
                }
               
            }
            else 
            {
                //file doesn't exist so load default settings.
                xmlDoc.AppendChild((rootNode = xmlDoc.CreateElement("Settings")));
            }
            // A missing defaultMode value reads as 0.
            Testing.mode = GetInt("defaultMode");
            


        }

        /// <summary>
        /// GetElementsByTagName searches every descendant in document order, so with duplicate
        /// names the first match wins; null means no match.
        /// </summary>
        static XmlElement FindValue(string kind, string name)
        {
            foreach (XmlNode node in rootNode.GetElementsByTagName(kind))
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.GetAttribute("name") == name)
                {
                    return element;
                }
            }
            return null;
        }

        public static string GetString(string name)
        {
            XmlElement n = FindValue("strValue", name);
            
            
            if (n == null)
            {
                return null;
                
            }
            return n.InnerText;
            
        }


        public static void SetString(string name, string value)
        {
            XmlElement n = FindValue("strValue", name);

            if (n == null)
            {

                rootNode.AppendChild((n = xmlDoc.CreateElement("strValue")));
                
                // The element is new, so the attribute just appended is at index 0.
                n.Attributes.Append(xmlDoc.CreateAttribute("name"));
                n.Attributes[0].Value = name;
                
            }

            n.InnerText = value;

            // The folder is created before saving so the first write succeeds on a fresh profile.
            Directory.CreateDirectory(appdata);
            xmlDoc.Save(xmlfile);
        }

        public static bool GetBool(string name)
        {
            XmlElement n = FindValue("boolValue", name);
            
            
            if (n == null)
            {
                return false;
                
            }
            // Only the exact lowercase text "true" counts; any other text, including "True",
            // yields false.
            return n.InnerText.Equals("true");
            
        }


        public static void SetBool(string name, bool value)
        {
            XmlElement n = FindValue("boolValue", name);

            if (n == null)
            {

                rootNode.AppendChild((n = xmlDoc.CreateElement("boolValue")));
                
                n.Attributes.Append(xmlDoc.CreateAttribute("name"));
                n.Attributes[0].Value = name;
                
            }

            n.InnerText = value ?"true":"false";

            Directory.CreateDirectory(appdata);
            xmlDoc.Save(xmlfile);
        }

        public static int GetInt(string name)
        {
            XmlElement n = FindValue("intValue", name);
            
            
            if (n == null)
            {
                return 0;
                
            }
            // int.Parse throws on text that is not a whole number or does not fit in an int.
            return int.Parse(n.InnerText);
            
        }


        public static void SetInt(string name, int value)
        {
            XmlElement n = FindValue("intValue", name);

            if (n == null)
            {

                rootNode.AppendChild((n = xmlDoc.CreateElement("intValue")));
                
                n.Attributes.Append(xmlDoc.CreateAttribute("name"));
                n.Attributes[0].Value = name;
                
            }

            n.InnerText = Convert.ToString(value);

            Directory.CreateDirectory(appdata);
            xmlDoc.Save(xmlfile);
        }

        /// <summary>
        /// Used to filter network interfaces to things other than virtual adaptors
        /// </summary>
        /// <param name="adaptor">the NetworkInterface to look at</param>
        internal static bool IsPhysicalAdaptor(System.Net.NetworkInformation.NetworkInterface adaptor)
        {
            // The address becomes uppercase hex with no separators, so the prefixes below compare
            // as six or eight hex characters.
            string hwid = adaptor.GetPhysicalAddress().ToString();

            //000569 VMware, Inc.
            //000C29 VMware, Inc.
            //005056 VMware, Inc.
            if (hwid.StartsWith("00000000")) return false;
            // An address starting with any listed prefix marks the adaptor as virtual and rejects
            // it.
            if (hwid.StartsWith("000569") || hwid.StartsWith("000C29") || hwid.StartsWith("005056")) return false;
            if (hwid.StartsWith("001C42"))return false;
            if (hwid.StartsWith("0003FF"))return false;
            // 000F4B Virtual Iron Software, Inc.
            if (hwid.StartsWith("000F4B"))return false;

            //00163E Xensource, Inc.
            if (hwid.StartsWith("00163E")) return false;
            //080027 PCS Systemtechnik GmbH
            if (hwid.StartsWith("080027")) return false;
            // This check goes by the adaptor's name rather than its address, and it is
            // case-sensitive.
            if (adaptor.Name.IndexOf("Bluetooth") != -1) return false;
            //0023C3 Wistron InfoComm(Zhongshan) Corporation
            if (hwid.StartsWith("0023C3")) return false;
            //00FF15 IEEE
            if (hwid.StartsWith("00FF15")) return false;
            //0250F2 IEEE
            if (hwid.StartsWith("0250F2")) return false;




            return true;
        }
    }
}

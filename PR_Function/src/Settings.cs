/*
 * Holds the program's user settings and keeps them in an XML file named Settings.xml in the
 * directory given to the constructor. The constructor sets default values and then calls Load.
 * Values read from the file replace those defaults, and any value that is missing or will not
 * parse keeps its default. Save writes every value back, including the packet version, which has
 * no public accessor, so a loaded version survives a round trip. The file path is built by joining
 * the directory and the file name with a backslash.
 */
using System;

using System.IO;
using System.Xml;

namespace PR_Function
{
    public class Settings
    {
        /// <summary>
        /// Directory that holds Settings.xml; Load and Save append a backslash and the file name to
        /// it.
        /// </summary>
        private string m_Path;
        /// <summary>
        /// Read from the file and written back to it, but not exposed otherwise; it defaults to
        /// 1.0.0.
        /// </summary>
        private Version m_PacketVersion;
        private int m_ShowCount;
        private int m_AutoUpdate;
        private string m_Language;
        private string m_DecimalSeperator;

        public Settings(string sPath)
        {
            m_Path = sPath;
            m_PacketVersion = new Version(1, 0, 0);
            ShowCount = 500;
            AutoUpdate = -1;
            Language = "";
            DecimalSeperator = ".";
            // The defaults must be set before Load, because Load only overwrites values whose
            // elements are present and parse.
            Load();
        }
        public int ShowCount { get { return m_ShowCount; } set { m_ShowCount = value; } }
        public int AutoUpdate { get { return m_AutoUpdate; } set { m_AutoUpdate = value; } }
        public string Language { get { return m_Language; } set { m_Language = value; } }
        public string DecimalSeperator { get { return m_DecimalSeperator; } set { m_DecimalSeperator = value; } }

        public void Load()
        {
            // If the file does not exist, the current values stay as they are and no exception is
            // raised.
            if (!File.Exists(m_Path + "\\Settings.xml"))
                return;
            XmlDocument doc = new XmlDocument();
            // Stops the document from fetching external resources, such as DTDs, while it loads.
            doc.XmlResolver = null;
            doc.Load(m_Path + "\\Settings.xml");
            // Only a top-level element named PointlessResistance_Settings is read; other top-level
            // nodes, such as the XML declaration, are skipped.
            foreach (XmlNode node in doc.ChildNodes)
            {
                if (node.Name == "PointlessResistance_Settings")
                {
                    foreach (XmlNode innerNode in node.ChildNodes)
                        try
                        {
                            // Each element is parsed inside its own try block. A bad value, such
                            // as a non-numeric ShowCount, is ignored and the remaining elements
                            // still load. Unknown element names are ignored as well.
                            switch (innerNode.Name)
                            {
                                case "PacketVersion":
                                    m_PacketVersion = new Version(innerNode.InnerText);
                                    break;
                                case "ShowCount":
                                    ShowCount = Convert.ToInt32(innerNode.InnerText);
                                    break;
                                case "AutoUpdate":
                                    AutoUpdate = Convert.ToInt32(innerNode.InnerText);
                                    break;
                                case "Language":
                                    Language = innerNode.InnerText;
                                    break;
                                case "DecimalSeperator":
                                    DecimalSeperator = innerNode.InnerText;
                                    break;
                            }
                        }
                        catch
                        {
                        }
                }
            }
        }
        public void Save()
        {
            // Save builds a new document each time and overwrites the file, so the file ends up
            // holding only the five elements written here.
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlNode main = doc.CreateElement("PointlessResistance_Settings");
            doc.AppendChild(main);
            XmlNode node = doc.CreateElement("PacketVersion");
            node.InnerText = m_PacketVersion.ToString();
            main.AppendChild(node);
            node = doc.CreateElement("ShowCount");
            node.InnerText = ShowCount.ToString();
            main.AppendChild(node);
            node = doc.CreateElement("AutoUpdate");
            node.InnerText = AutoUpdate.ToString();
            main.AppendChild(node);
            node = doc.CreateElement("Language");
            node.InnerText = Language;
            main.AppendChild(node);
            node = doc.CreateElement("DecimalSeperator");
            node.InnerText = DecimalSeperator;
            main.AppendChild(node);
            doc.Save(m_Path + "\\Settings.xml");
        }
    }

}

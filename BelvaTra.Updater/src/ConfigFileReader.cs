/*
 * Loads an XML file whose root element must be named root; the first child of root serves as the
 * settings node. A missing or malformed file, or another root, leaves the settings node null,
 * because the constructor catches every exception. Then HasInstallURL returns false and
 * RemoveInstallURL does nothing.
 */
using System.IO;
using System.Xml;
using System.Windows.Forms;

using BelvaTra.Logger;

internal sealed partial class ConfigFileReader
{
    private static readonly SmallLogger Log = SmallLogger.GetLogger(@"Config");

    private FileInfo _configfile;
    private XmlDocument _xmlDocument;
    private XmlNode _xmlNodeRoot;
    private XmlNode _xmlNodeSettings;

    public ConfigFileReader(string oFilename)
    {
        try
        {
            Log.Debug(@"Load config");
            _configfile = new FileInfo(oFilename);
            if (_configfile.Exists)
            {
                Log.Debug(@"Config-File found");
                _xmlDocument = new XmlDocument();
                _xmlDocument.Load(_configfile.FullName);
                _xmlNodeRoot = _xmlDocument.DocumentElement;
                if (_xmlNodeRoot.Name == @"root" && _xmlNodeRoot.HasChildNodes)
                {
                    // FirstChild is taken as is, so installURL must sit under the first child node
                    // of root.
                    _xmlNodeSettings = _xmlNodeRoot.FirstChild;

                    Log.Debug(@"Config loaded!");
                }
                else
                {
                    Log.Debug(@"BAD Config-File!");
                }
            }
        }
        catch
        {}
    }

    /// <summary>
    /// Whether the settings node holds an installURL entry.
    /// </summary>
    public bool HasInstallURL()
    {
        return _xmlNodeSettings != null && _xmlNodeSettings.SelectSingleNode(@"installURL") != null;
    }

    /// <summary>
    /// Removes one installURL entry and writes the file back.
    /// </summary>
    public void RemoveInstallURL()
    {
        // Removes only the first match per call and saves at once, so callers loop while
        // HasInstallURL holds.
        if (!HasInstallURL())
            return;
        _xmlNodeSettings.RemoveChild(_xmlNodeSettings.SelectSingleNode(@"installURL"));
        _xmlDocument.Save(_configfile.FullName);
        Log.Debug(@"installURL removed");
    }
}

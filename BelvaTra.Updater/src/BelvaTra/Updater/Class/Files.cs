/*
 * Holds a file name and a version; the constructor sets both once, and they are then only exposed
 * for reading.
 */
using System;

namespace BelvaTra.Updater.Class
{
    public class Files
    {
        private string _filename;
        private Version _version;

        public Files(string filename, Version ver)
        {
            _filename = filename;
            _version = ver;
        }

        public string Filename
        {
            get { return _filename; }
        }

        public Version Version
        {
            get { return _version; }
        }
    }
}

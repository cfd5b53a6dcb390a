using System;
using System.IO;

namespace PCLink7
{
    public class ImportFile
    {
        private static ImportFile _instance = null;
        public static ImportFile Instance { get { if (_instance == null) { _instance = new ImportFile(); } return _instance; } }
        public int Count { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public void copy(string fileName) { throw new NotImplementedException(); }
        public void copyToTemp(int page, string fileName) { throw new NotImplementedException(); }
        public void create(int page) { throw new NotImplementedException(); }
        public void delete(bool b) { throw new NotImplementedException(); }
        public string existTemporaryFiles(int page) { throw new NotImplementedException(); }
        public bool existTemporaryFiles() { throw new NotImplementedException(); }
        public StreamWriter writeFirst(int page, string text) { throw new NotImplementedException(); }
        public void writeSecond(int page, string text, StreamWriter sw) { throw new NotImplementedException(); }
    }
}

using System;
using System.IO;
using System.Text;

namespace PCLink7
{
    /// <summary>
    /// The import window's temporary page files, ImportData1, ImportData2, ... under
    /// MyDocument\TempImport, one per imported memory block, and their save and open.
    /// </summary>
    class ImportFile
    {
        private const string FILE_NAME = "ImportData";

        private static ImportFile _instance = null;
        public static ImportFile Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ImportFile();
                }
                return _instance;
            }
        }

        private int count = 0;

        /// <summary>
        /// Number of pages the import window shows.
        /// </summary>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        private string getPath()
        {
            return SettingData.MyDocument + "\\TempImport\\";
        }

        private string getFileName(int page)
        {
            return getPath() + FILE_NAME + (page + 1).ToString();
        }

        private Encoding getEncoding()
        {
            return Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat);
        }

        /// <summary>
        /// Makes the folder and an empty file for the page.
        /// </summary>
        public void create(int page)
        {
            Directory.CreateDirectory(getPath());
            File.WriteAllText(getFileName(page), "", getEncoding());
        }

        /// <summary>
        /// Starts the page file with text and returns its writer, which writeSecond appends to.
        /// </summary>
        public StreamWriter writeFirst(int page, string text)
        {
            Directory.CreateDirectory(getPath());
            StreamWriter sw = new StreamWriter(getFileName(page), false, getEncoding());
            sw.Write(text);
            return sw;
        }

        public void writeSecond(int page, string text, StreamWriter sw)
        {
            sw.Write(text);
        }

        /// <summary>
        /// Deletes every page file; with bIsDirectory the folder goes too.
        /// </summary>
        public void delete(bool bIsDirectory)
        {
            if (Directory.Exists(getPath()))
            {
                foreach (string file in Directory.GetFiles(getPath(), FILE_NAME + "*"))
                {
                    File.Delete(file);
                }
                if (bIsDirectory)
                {
                    Directory.Delete(getPath(), true);
                }
            }
            count = 0;
        }

        /// <summary>
        /// The page's file name, or null when it has no file.
        /// </summary>
        public string existTemporaryFiles(int page)
        {
            string fileName = getFileName(page);
            return File.Exists(fileName) ? fileName : null;
        }

        public bool existTemporaryFiles()
        {
            for (int page = 0; page < count; page++)
            {
                if (existTemporaryFiles(page) != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Saves the pages under fileName: one page as it is, several with the page number before
        /// the extension ("imp.csv" gives imp1.csv, imp2.csv...), as the open-all reader expects.
        /// </summary>
        public void copy(string fileName)
        {
            if (count == 1)
            {
                File.Copy(getFileName(0), fileName, true);
                return;
            }
            string ext = Path.GetExtension(fileName);
            string head = fileName.Substring(0, fileName.Length - ext.Length);
            for (int page = 0; page < count; page++)
            {
                if (existTemporaryFiles(page) != null)
                {
                    File.Copy(getFileName(page), head + (page + 1).ToString() + ext, true);
                }
            }
        }

        /// <summary>
        /// Takes an opened page file in as the page's temporary file.
        /// </summary>
        public void copyToTemp(int page, string fileName)
        {
            Directory.CreateDirectory(getPath());
            File.Copy(fileName, getFileName(page), true);
        }
    }
}

/*
 * Keeps one append-only text file at path_name + file_name, whose two fields subclasses fill in,
 * and lets callers read back only the text added since their last read. write() appends through
 * create, open, Write and close on each call, so the file is not held open between calls.
 * readFromEnd() seeks to the byte offset kept in preSize, returns the rest and moves preSize to
 * the end; delete() and refreshFile() empty the folder and reset preSize to 0 so the next read
 * starts at the top. copy(), additonalWrite() and writeInfo() send text to other files in the same
 * encoding, and I/O errors in these methods are shown in a message box instead of being thrown.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace PCLink7
{
    class AlarmFile
    {
        /// <summary>
        /// Set by subclass constructors; path_name must end in a path separator because getFileName
        /// joins the two by plain concatenation.
        /// </summary>
        protected string file_name;
        protected string path_name;
        /// <summary>
        /// Byte offset up to which readFromEnd has already returned text; 0 means read from the
        /// start.
        /// </summary>
        private long preSize;

        /// <summary>
        /// Assigned only by open(), so close() needs a prior open().
        /// </summary>
        private StreamWriter writer;

        public AlarmFile()
        {
        }
        public AlarmFile(StreamWriter writer)
        {
        }

        ~AlarmFile()
        {
        }

        public void close()
        {
            writer.Close();
        }

        public void open()
        {
            // Appends (second argument true) in the encoding named by the MeasureStringFormat
            // setting, the same encoding every reader and writer in this class uses.
            writer = new StreamWriter(getFileName(), true, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));    //MeasureStringFormatというのは設定ファイルのMeasureStirngFormatの値だ
        }

        public bool existTemporaryFile()
        {
            string path = getFileName();
            bool ret;
            ret = File.Exists(path);
            return ret;
        }

        /// <summary>
        /// Makes the folder and an empty file if missing; an existing file keeps its contents.
        /// </summary>
        public void create()
        {
            //ディレクトリチェック
            if (Directory.Exists(path_name) == false)
            {
                Directory.CreateDirectory(path_name);
            }
            //ファイルチェック
            string path = getFileName();
            if (File.Exists(path) == false)
            {
                //ファイル作成
                FileStream f;
                f = File.Create(path);
                f.Close();
            }
        }

        public string getFileName()
        {
            return path_name + file_name;
        }

        public void delete()
        {
            try
            {
                if (Directory.Exists(path_name) == true)
                {
                    // Every file in the folder goes, not only this one, because Directory.Delete
                    // without recursion needs an empty folder.
                    string[] strFile = Directory.GetFiles(path_name, "*.*");
                    for (int i = 0; i < strFile.Length; i++)
                    {
                        File.Delete(strFile[i]);
                    }
                    Directory.Delete(path_name);
                }
                // Reset so the next readFromEnd starts from the first byte of the recreated file.
                preSize = 0;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public void refreshFile()
        {
            try
            {
                if (Directory.Exists(path_name) == true)
                {
                    string[] strFile = Directory.GetFiles(path_name, "*.*");
                    for (int i = 0; i < strFile.Length; i++)
                    {
                        File.Delete(strFile[i]);
                    }
                }
                preSize = 0;
                // Unlike delete(), keeps the folder and leaves an empty file in place.
                create();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public void copy(String fileName, String additionalData)
        {
            String path = fileName;
            try
            {
                // Overwrites an existing target, then appends additionalData after the copied
                // text.
                File.Copy(getFileName(), fileName, true);

                if (additionalData != null)
                {
                    StreamWriter writer = new StreamWriter(path, true, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                    //追記したい場合は第2引数をtrueにしてインスタンス生成
                    writer.Write(additionalData);
                    writer.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Appends the whole temp file, then additionalData, to fileName; nothing is written when
        /// the temp file is missing or empty, additionalData included.
        /// </summary>
        public void additonalWrite(String fileName, String additionalData)
        {
            if (File.Exists(getFileName()) == false)
            {
                return;
            }
            if (File.Exists(fileName) == false)
            {
                FileStream f = File.Create(fileName);
                f.Close();
            }
            try
            {
                string path = fileName;
                //ファイルストリームとして読み込む
                Stream st = File.OpenRead(getFileName());
                StreamReader sr = new StreamReader(st, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                string tempStr = sr.ReadToEnd();
                sr.Close();
                if (tempStr != null && tempStr != "")
                {
                    StreamWriter writer = new StreamWriter(path, true, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                    //追記したい場合は第2引数をtrueにしてインスタンス生成
                    writer.Write(tempStr);
                    if (additionalData != null)
                    {
                    writer.Write(additionalData);
                    }
                    writer.Close();
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public int getStrCount(string str, char findChar)
        {
            // Counts occurrences, e.g. "a,b,c" with ',' gives 2.
            return Array.FindAll<char>(str.ToCharArray(), delegate(char x) { return x == findChar; }).Length;
        }

        public void write(string logData)
        {
            if (logData == null)
            {
                return;
            }

            try
            {
                // create() first so a folder removed by delete() is rebuilt before the append.
                create();
                open();
                writer.Write(logData);
                close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Appends straight to any path without create(), and leaves preSize alone since it never
        /// touches the temp file.
        /// </summary>
        public void writeInfo(String fileName, string logData)
        {
            String path = fileName;
            if (fileName == null || logData == null)
            {
                return;
            }

            try
            {
                StreamWriter writer = new StreamWriter(path, true, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                //追記したい場合は第2引数をtrueにしてインスタンス生成
                writer.Write(logData);
                writer.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public string readFromEnd(long line)
        {
            // null when line is 0 or the file is absent.
            if (line == 0)
            {
                return null;
            }
            if (File.Exists(getFileName()) == false)
            {
                return null;
            }
            String value = null;
            try
            {
                //ファイルストリームとして読み込む
                Stream st = File.OpenRead(getFileName());
                long preLength = st.Length;

                // preSize counts bytes already read, BOM included, so the seek goes straight to it.
                if (preSize != 0)
                {
                    st.Seek(preSize, SeekOrigin.Begin);
                }

                StreamReader sr = new StreamReader(st, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                value = sr.ReadToEnd();
                // ReadToEnd leaves the stream at its end, so preSize becomes the file length: a
                // 120-byte file read once gives preSize 120, and after 30 more bytes the next call
                // seeks to 120 and returns only those 30.
                preSize = st.Position;
                sr.Close();
                st.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return value;
        }
    }
}

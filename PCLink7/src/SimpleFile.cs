/*
 * Reads or overwrites one text file whose path is given at construction, using the text encoding
 * named in the settings. saveData creates the file if needed, opens it for overwrite, writes and
 * closes it, and reports failure with a warning box and a false result. readData opens the file,
 * reads all of its text and closes it. The writer and reader are fields, so closeWrite, write and
 * delete assume openWrite ran first.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace PCLink7
{
    class SimpleFile
    {

        StreamWriter writer;
        StreamReader reader;

        String file_name;

        public SimpleFile(String fileName)
        {
            file_name = fileName;
        }
        public SimpleFile()
        {
        }
        ~SimpleFile()
        {
        }

        /// <summary>
        /// 書き込み用に開いたファイルを閉じる
        /// </summary>
        public void closeWrite()
        {
            writer.Close();
        }
        
        //書き込み用(上書き)
        public void openWrite()
        {
            // Passing false truncates an existing file, so each saveData replaces the whole
            // content.
            writer = new StreamWriter(file_name, false, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));//mode 上書き
        }

        //読み取り専用
        public void openReadOnly()
        {
            reader = new StreamReader(file_name, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
        }


        /// <summary>
        /// ファイルの作成
        /// </summary>
        public void create()
        {
            // An existing file is left untouched. The stream from File.Create is closed at once so
            // that the writer can open the file next.
            if (!File.Exists(file_name))
            {
                FileStream fs = File.Create(file_name);
                fs.Close();//ファイルを閉じる
            }
        }



        /// <summary>
        /// ファイルを削除
        /// </summary>
        public void delete()
        {
            writer.Close();
            File.Delete(file_name);
        }

        /// <summary>
        /// ファイルに書き込む
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool saveData(String data)
        {
            try
            {
                create();
                openWrite();
                write(data);
                closeWrite();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        public void write(String data)
        {
            writer.Write(data);
        }

        /// <summary>
        /// Unlike saveData, this lets open and read exceptions reach the caller.
        /// </summary>
        public String readData()
        {
            openReadOnly();
            String data = reader.ReadToEnd();
            reader.Close();
            return data;
        }
    }
}

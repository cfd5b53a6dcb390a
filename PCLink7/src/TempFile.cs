/*
 * Spools measurement text into a numbered series of temporary files under
 * SettingData.MyDocument\Temp. A new file is started once a line limit from the settings would be
 * exceeded, and the current file can be mirrored into a backup folder. One shared instance tracks
 * the current file index, its line count and a per-file line count list. write and readFileCaller
 * take the same lock, close the append writer first and reopen it at the end, so reads see every
 * written line. copy exports the series to caller-chosen names, and delete wipes the folder and
 * resets the counters.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PCLink7
{
    class TempFile
    {
        /// <summary>
        /// Append writer on the current temp file. It is null whenever closed, and open does
        /// nothing while it is set.
        /// </summary>
        StreamWriter writer = null;

        /// <summary>
        /// Static lock shared by write and readFileCaller, so a read never runs while a write is
        /// switching files or updating the counters.
        /// </summary>
        private static readonly object syncTempFileObject = new object();

        /// <summary>
        /// Zero-based index of the current temp file. File names use index + 1, so index 0 is
        /// TempData1.
        /// </summary>
        int fileNum = 0;
        public int FileNum
        {
            get { return fileNum; }
        }

        /// <summary>
        /// Number of newlines written into the current file so far, compared against
        /// MaxDataLinesNum before each write.
        /// </summary>
        int lineNum = 0;
        String file_name = "TempData";
        string path_name = SettingData.MyDocument + "\\Temp\\";

        string backupFile = "BackUp";
        string backupPath = SettingData.MyDocument + "\\BackUp\\";
        /// <summary>
        /// Read handle kept on the current backup copy with read sharing. It is closed before each
        /// copy overwrites the backup.
        /// </summary>
        private FileStream backupFs = null;


        static TempFile _instance = null;
        public static TempFile Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TempFile();
                }

                return _instance;
            }
            set
            {
                _instance = value;
            }
        }



        /// <summary>
        /// Line count per temp file, indexed like fileNum. The entry at fileNum mirrors lineNum
        /// after each write, and the list starts with one zero entry for TempData1.
        /// </summary>
        private List<int> fileLineNums = new List<int>();

        /// <summary>
        /// Runs on the first access to Instance, so the Temp directory and TempData1 exist from
        /// then on.
        /// </summary>
        private TempFile()
        {
            create();//ファイルの生成
            fileLineNums.Add(0);
        }
        public TempFile(StreamWriter writer)
        {
        }
        ~TempFile()
        {
        }

        /// <summary>
        /// ファイルを閉じる
        /// </summary>
        public void close()
        {
            if (writer != null)
            {
                writer.Close();
                writer = null;
            }
        }

        /// <summary>
        /// テンポラリファイルを開く
        /// </summary>
        public void open()
        {
            // Returns early when the writer is already open, so repeated open calls keep a single
            // writer.
            if (writer != null)
            {
                return;
            }
            writer = new StreamWriter(getFileName(), true, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
        }

        /// <summary>
        /// テンポラリファイルのディレクトリとファイルの作成
        /// </summary>
        public void create()
        {
            if (!Directory.Exists(path_name))
            {
                Directory.CreateDirectory(path_name);
            }

            String fname = getFileName();
            if (!File.Exists(fname))
            {
                FileStream fs = File.Create(fname);
                fs.Close();//ファイルを閉じる
            }
            // Leaves writer null so that the next open targets the current file name.
            writer = null;
        }

        /// <summary>
        /// 一時ファイル名の取得
        /// </summary>
        /// <returns></returns>
        public String getFileName()
        {
            // For fileNum 2 this gives <MyDocument>\Temp\TempData3, with no extension.
            String filePath = path_name + file_name + (fileNum + 1).ToString();
            return filePath;
        }

        /// <summary>
        /// 一時ファイルが存在するか
        /// </summary>
        /// <returns></returns>
        public bool existTemporaryFiles()
        {
            return File.Exists(getFileName());
        }


        /// <summary>
        /// バックアップファイル名の取得
        /// </summary>
        /// <returns></returns>
        public String getBackUpFileName()
        {
            if (!Directory.Exists(backupPath))
            {
                Directory.CreateDirectory(backupPath);
            }
            


            // The backup name follows the temp index, so TempData3 is backed up as BackUp3.csv.
            // The folder is created on demand.
            String fname = backupPath + backupFile + (fileNum + 1).ToString() + ".csv";

            return fname;
        }

        /// <summary>
        /// 一時ファイル名の取得
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public String getFileName(int i)
        {
            // An index past the current file gives null; i = 0 gives TempData1.
            if (i <= fileNum)
            {
                String fname = path_name + file_name + (i + 1).ToString();
                return fname;
            }
            return null;
        }

        /// <summary>
        /// バックアップディレクトリ内にあるすべてのファイルを削除
        /// </summary>
        public bool backupDelete()
        {
            bool ret = true;
            if (Directory.Exists(backupPath))
            {
                // The held backup stream is closed first, because its read-only sharing would
                // block deleting that file.
                if (backupFs != null)
                {
                    backupFs.Close();
                }
                    string[] fileEntries = Directory.GetFiles(backupPath, "*.*");
                // A failed delete shows an error box for that file and makes the result false, but
                // the loop goes on with the remaining files.
                foreach (string fileName in fileEntries)
                {
                    try
                    {

                        File.Delete(fileName);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(ResourceMng.Instance.resMgr.GetString("CanNotDeleteBackupFiles") + "\n" +
                                        ResourceMng.Instance.resMgr.GetString("OtherApplicationIsUsed"),
                            "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ret = false;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// テンポラリファイルディレクトリ内にあるすべてのファイルを削除
        /// </summary>
        public bool delete()
        {
            bool ret = true;
            if (Directory.Exists(path_name))
            {
                // Closes the append writer so the current temp file can be deleted.
                close();

                string[] fileEntries = Directory.GetFiles(path_name, "*.*");
                foreach (string fileName in fileEntries)
                {
                    try
                    {

                        File.Delete(fileName);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(ResourceMng.Instance.resMgr.GetString("CanNotDeleteTemporaryFiles") + "\n" +
                                        ResourceMng.Instance.resMgr.GetString("OtherApplicationIsUsed"),
                            "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ret = false;
                    }
                }                
            }
            // The counters reset even when some deletes failed, so the next write starts at
            // TempData1 again.
            fileNum = 0;
            lineNum = 0;
            fileLineNums.Clear();
            fileLineNums.Add(0);

            return ret;
        }

        /// <summary>
        /// ファイルコピー
        /// </summary>
        /// <param name="src">コピー元</param>
        /// <param name="dest">コピー先</param>
        /// <param name="overWrite">ファイルが存在したときどうするか</param>
        /// <returns></returns>
        public bool fileCopy(String src, String dest, bool overWrite)
        {
            bool ret = true;
            try
            {
                // With overWrite false, an existing dest makes File.Copy throw; that shows the
                // error box and returns false.
                File.Copy(src, dest, overWrite);
            }
            catch (Exception)
            {
                MessageBox.Show(src + ResourceMng.Instance.resMgr.GetString("Or") + dest + ResourceMng.Instance.resMgr.GetString("CanNotAccess")+"\n" +
                                ResourceMng.Instance.resMgr.GetString("OtherApplicationIsUsed"),
                    "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// テンポラリファイルを指定ファイルへコピーする
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="additionalData"></param>
        public void copy(String fileName, String additionalData)
        {
            String newFileName = fileName;
            
            //ファイルがひとつのとき
            if (fileNum == 0)
            {
                fileCopy(getFileName(), fileName, true);
                simpleWrite(newFileName, additionalData);
                return;
            }

            //ファイルがふたつ以上のとき 拡張子をとる処理
            String[] names = fileName.Split('.');
            int nameCount = names.Length;
            String nameHead = null, nameTail = null;
            if (nameCount == 0)
            {
                nameHead = fileName;
            }
            else
            {
                nameTail = names[nameCount - 1];
                for (int i = 0; i < nameCount - 1; i++)
                {
                    nameHead += names[i];
                    if (i < nameCount - 2)
                    {
                        nameHead += ".";
                    }
                }
            }
            for (int i = 0; i <= fileNum; i++)
            {
                if (nameCount == 0)
                {
                    newFileName = fileName + (i + 1).ToString();
                    fileCopy(getFileName(i), newFileName, true);
                }
                else
                {
                    newFileName = nameHead + (i + 1).ToString() + "." + nameTail;
                    fileCopy(getFileName(i), newFileName, true);
                }
            }
            // additionalData is appended only to the last copied file, the one numbered after the
            // highest index.
            simpleWrite(newFileName, additionalData);
        }

        /// <summary>
        /// ファイルに単純書き込みしてくれる
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="data"></param>
        public void simpleWrite(String fileName, String data)
        {


            // A null name or null data makes this call do nothing. Write errors show a box and are
            // not rethrown.
            if (fileName == null || data == null)
            {
                return;
            }
            try
            {
                var writer = new StreamWriter(fileName, true, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                writer.Write(data);
                writer.Close();
            }
            catch (Exception)
            {
                MessageBox.Show(fileName + ResourceMng.Instance.resMgr.GetString("CanNotWriteFile")+"\n" +
                                ResourceMng.Instance.resMgr.GetString("OtherApplicationIsUsed"),
                   "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //任意の文字が文字列にいくつ含まれるか
        public int getStrCount(string str, char findChar)
        {
            // write uses this with '\n' to count lines, so text whose last line lacks a newline
            // counts one line fewer.
            return Array.FindAll(str.ToCharArray(), x => x == findChar).Length;
        }

        public void write(String logData)
        {
            if (logData == null)
            {
                return;
            }

            lock (syncTempFileObject)
            {
                // The writer is kept open between calls, so it is closed before the limit check
                // and reopened for each step.
                close();//書き込むために開いているため閉じておく

                int insertNum = getStrCount(logData, '\n');

                //もし書き込んだ後に,１ファイルあたりの最大行をオーバーするなら
                if (lineNum + insertNum > SettingData.Instance.MaxDataLinesNum)
                {
                    //再度openし、システム情報を書き込む
                    open();
                    // Rollover example: with a limit of 1000, lineNum 998 and three new lines,
                    // 1001 > 1000. The system info block is therefore appended to the full file
                    // before the next file starts.
                    writer.Write(MeasureData.Instance.makeSystemInfoOfFile());
                    close();

                    //バックアップファイルへコピー
                    if (SettingData.Instance.BIsBackupData)
                    {
                        // The held backup handle is released so File.Copy can overwrite the
                        // backup.
                        if (backupFs != null)
                        {
                            backupFs.Close();
                            backupFs = null;
                        }

                        fileCopy(getFileName(), getBackUpFileName(), true);
                    }
                    
                    //1ファイルあたりの最大行数を超えた場合，ファイルの追加を行う
                    fileLineNums.Add(0);
                    fileNum++;
                    lineNum = 0;
                    create();

                }
                open();
                writer.Write(logData);
                // The whole batch is written to one file, so a batch is never split across two
                // files.
                lineNum += insertNum;

                close();
                fileLineNums[fileNum] = lineNum;

                //バックアップの更新
                if (SettingData.Instance.BIsBackupData)
                {
                    if (backupFs != null)
                    {
                        backupFs.Close();
                        backupFs = null;
                    }

                    // Each write recopies the whole current file to its backup and appends the
                    // system info block to the copy. The backup therefore ends with that block,
                    // while the temp file only gets it at rollover.
                    fileCopy(getFileName(), getBackUpFileName(), true);//ファイルのコピー
                    simpleWrite(getBackUpFileName(), MeasureData.Instance.makeSystemInfoOfFile());

                    // Held with read sharing until the next copy or backupDelete, so other
                    // programs can read the backup but cannot write or delete it.
                    backupFs = new FileStream(getBackUpFileName(), FileMode.Open, FileAccess.Read, FileShare.Read);
                }
                                
                // Ends with the writer open again, the same state readFileCaller restores at its
                // end.
                open();
            }
        }

        /// <summary>
        /// ファイルの追記
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="logData"></param>
        public void writeInfo(String fileName, String logData)
        {
            if (fileName == null || logData == null)
            {
                return;
            }
 
            // The suffix is fileNum itself, not fileNum + 1. With fileNum 0 the name is used as
            // given; with fileNum 2, info.txt becomes info.txt2.
            String addressName = fileName;
            if (fileNum != 0)
            {
                addressName += fileNum.ToString();
            }

            StreamWriter writer = new StreamWriter(addressName, true, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
            writer.Write(logData);
            writer.Close();
        }

        public int getFileLineCounts(int fileIndex)
        {
            // An index past the current file gives 0. Negative indexes are not checked, so the
            // list indexer throws for them.
            if (fileIndex > fileNum)
            {
                return 0;
            }
            return fileLineNums[fileIndex];
        }

        /// <summary>
        /// テンポラリに保存されているデータを指定コールバック関数で読み込ませる関数
        /// </summary>
        /// <param name="callBack">コールバック関数[必須]</param>
        /// <param name="startPoint">読みこむ開始点[必須]</param>
        /// <param name="size">読みこむデータ数[必須]</param>
        /// <returns></returns>
        public bool readFileCaller(readFileCallBack callBack, long startPoint, long size)
        {
            // Maps the range starting at startPoint with size lines onto the files, using the
            // stored per-file line counts. It then reads the start file from its offset, any whole
            // middle files, and the end file up to endDataLine, passing each line to callBack.
            // callBack gets dataCnt by reference, and reading stops once dataCnt reaches size. For
            // a positive size, the result is false only when startPoint lies beyond all stored
            // lines.
            lock (syncTempFileObject)
            {
                close();

                //テンポラリファイル内のどこまでストリームを進めればいいのかなどを取得する

                long allDataLine = 0, prefileSumLines = 0;
                int startIndex = -1, endIndex = -1;
                long startDataLine = -1, endDataLine = -1;
                bool result = true;

                //startPointからsize分、データを吸い出す
                for (int fileIteratorIndex = 0; fileIteratorIndex <= this.FileNum; fileIteratorIndex++)
                {
                    //ファイルに保存されている行数を取得する
                    int lineCount = getFileLineCounts(fileIteratorIndex);

                    //スタートポイント地点を通過しているかどうか
                    allDataLine += lineCount;
                    // Example with two files of 100 lines, startPoint 150 and size 30. File 0
                    // brings the total to 100, below 150. File 1 brings it to 200, so startIndex
                    // is 1 and startDataLine is 150 − 100 = 50. That leaves 200 − 150 = 50 lines,
                    // which covers 30, so endDataLine is 50 + 30 − 1 = 79 in the same file.
                    if (allDataLine >= startPoint && startIndex == -1)
                    {
                        startDataLine = startPoint - (allDataLine - lineCount);
                        startIndex = fileIteratorIndex;
                        prefileSumLines = allDataLine - startPoint;


                        if (prefileSumLines >= size)
                        {
                            endDataLine = startDataLine + size - 1;
                            endIndex = fileIteratorIndex;
                            break;
                        }
                        continue;
                    }
                    else if (allDataLine >= startPoint + size - 1)
                    {
                        endDataLine = (size - prefileSumLines);
                        endIndex = fileIteratorIndex;
                        break;
                    }
                    //スタートポイント地点を通過していた場合
                    //元ファイルの戦闘から終端地点までの行数を加算していく
                    if (prefileSumLines != -1)
                    {
                        // Adds each middle file's whole count, so the end file's line number
                        // becomes size minus the lines already covered.
                        prefileSumLines += lineCount;
                    }
                }

                // The range runs past the stored lines: read on to the end of the last file.
                if (startIndex != -1 && endIndex == -1 && startIndex < this.FileNum)
                {
                    // Applies only when startIndex is below FileNum. A start in the last file with
                    // no end found leaves endIndex at −1, so only the start file is read, up to
                    // its end.
                    endIndex = this.FileNum;
                    endDataLine = getFileLineCounts(endIndex);
                }

                
                if (startIndex == -1 && endIndex == -1)
                {
                    result = false;
                }
                else
                {

                    //ファイル内を進行させる
                    int dataCnt = 0;
                    if (startIndex != -1)
                    {
                        String fileName = getFileName(startIndex);
                        StreamReader file = new StreamReader(fileName, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                        for (long i = 0; i < startDataLine - 1; i++)
                        {
                            file.ReadLine();
                        }

                        long count = 0;
                        while (true)
                        {
                            // Only a single-file range is bounded by line number. Otherwise the
                            // start file is read until its end, an empty line, or dataCnt reaching
                            // size.
                            if (startIndex == endIndex)
                            {
                                if (startDataLine + count > endDataLine)
                                {
                                    break;
                                }
                            }

                            String tmp = file.ReadLine();
                            if ((tmp == null) || (tmp == "\r\n") || tmp.Length == 0 || dataCnt >= size)
                            {
                                //ファイルからの読み込みが完了した場合
                                break;
                            }
                            callBack(tmp, ref dataCnt);
                            count++;
                        }
                        file.Close();
                    }


                    if (startIndex != endIndex && endIndex != -1)
                    {
                        // Files strictly between start and end are read whole, still stopping at
                        // an empty line or when dataCnt reaches size.
                        if (endIndex - startIndex > 1)
                        {
                            for (int fileIteratorIndex = startIndex + 1; fileIteratorIndex < endIndex; fileIteratorIndex++)
                            {
                                String fileName = getFileName(fileIteratorIndex);
                                var file = new StreamReader(fileName, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                                String tmp;
                                while ((tmp = file.ReadLine()) != null)
                                {
                                    if ((dataCnt >= size) || tmp.Length == 0)
                                    {
                                        //ファイルからの読み込みが完了した場合
                                        break;
                                    }
                                    callBack(tmp, ref dataCnt);
                                }
                                file.Close();
                            }
                        }
                        String endFileName = getFileName(endIndex);
                        var endFile = new StreamReader(endFileName, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                        // The end file is read from its first line, for at most endDataLine lines.
                        for (long dbgIndex = 0; dbgIndex < endDataLine; dbgIndex++)
                        {
                            if (dataCnt >= size)
                            {
                                break;
                            }
                            String tmp = endFile.ReadLine();
                            if ((tmp == null) || tmp.Length == 0)
                            {
                                //ファイルからの読み込みが完了した場合
                                break;
                            }
                            callBack(tmp, ref dataCnt);
                        }
                        endFile.Close();
                    }
                }

                // Reopens the append writer so that write finds it open, even when the result is
                // false.
                open();//再びファイルをopen
                return result;
            }
        }


    }
}

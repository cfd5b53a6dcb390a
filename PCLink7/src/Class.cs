/*
 * Coordinates the start, suspend, end and deletion of a measurement across the singleton forms,
 * alarm manager, temp file and measurement data, and supplies a binary file helper that appends
 * and then reads back. Start backs up or deletes the temp file and requires a valid device
 * setting. In state 5 it clears existing data first. It then checks that each configured device is
 * connected, sets state 2 and calls start on the alarm manager and the forms. The fileDialog flag
 * is cleared by a successful start and set again when delete clears data. BinaryFile keeps a
 * running byte count, so each write appends after the earlier ones and reads stay within that
 * count.
 */
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Resources;

/*------------------------------------------------------------------------
MeasureOperate				：計測状態管理
BinaryFile					：バイナリファイル操作
-------------------------------------------------------------------------*/
namespace PCLink7
{
	class MeasureOperate
	{
		/// <summary>
		/// Creates the single instance on first get; the setter can replace it or null it, and a
		/// nulled instance is rebuilt on the next get.
		/// </summary>
		public static MeasureOperate Instance
		{
			get
			{

				if(_instance == null)
				{
					_instance = new MeasureOperate();
				}
				return _instance;
			}
			set
			{
				_instance = value;
			}
		}
        //ファイルが指定されて最初のスタートであるかどうかを示す
        public bool IsFirtStart
        {
            get
            {
                return fileDialog;
            }
            set
            {
                fileDialog = value;
            }
        }
        ///// メソッド /////
		//コンストラクタ
		private MeasureOperate()
		{
			// A new instance starts as true, so the first start after creation counts as a first
			// start.
			fileDialog = true;
		}
		//計測開始
		public bool start()
		{
			//一時ファイル退避・削除
			if(!TempFile.Instance.backupDelete()){
				// If the temp-file backup or delete fails, start returns before any state or form
				// is changed.
				return false;
			}
			//計測可能状態(カスタム設定状態)か
			if(SettingData.Instance.isValidDevice()){
				//計測中止中の場合はデータ削除
				if(MeasureState.Instance.State == 5){
					// Existing data must be removed first; if the user cancels delete's prompt,
					// start returns false.
					if(!delete()){
						return false;
					}
				}
				//設定データとデバイス状態が同じ事を確認
				for(uint i=0;i<8;i++){
					// Each configured slot marked valid needs a match among the eight device-info
					// slots, and zero serials never match. For example, configured serial 1234
					// passes only if some UiDevInfo entry also holds 1234.
					if(SettingData.Instance.DeviceArray[i].bIsValid){
						bool bIsComp = false;
						for(uint j=0;j<8;j++){
							if( ( SettingData.Instance.DeviceArray[i].serialNumber == DeviceInfoMng.Instance.UiDevInfo[j].serialNumber )
								&& ( DeviceInfoMng.Instance.UiDevInfo[j].serialNumber > 0 ) ){
								bIsComp = true;
								break;
							}
						}
						if(!bIsComp){//異なる機種の場合
							// On a mismatch, OK opens the device dialog modally, but start returns
							// false either way, so the user must start again.
							if(MessageBox.Show(ResourceMng.Instance.resMgr.GetString("DifferentDevice"), "PCLink7",
												  MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
								== DialogResult.OK)
							{
								DeviceForm f = new DeviceForm();
								f.ShowDialog();
								f.Close();
								f.Dispose();
							}
							return false;
						}
					}
				}
				//カーソル処理制限
				if(AlarmManage.Instance.isAlarmDispToInfo()){
					FormsInfo.Instance.GraphForm.inhibitCursorMode();
				}
				//関連情報更新
				DeviceInfoMng.Instance.setSettingArrayNum();
				MeasureState.Instance.clearDeviceState();
				// State becomes 2 only after the array numbers are set and the device state is
				// cleared, and before the alarm manager and forms are started.
				MeasureState.Instance.State = 2;
				//表示設定更新
				AlarmManage.Instance.start();
				FormsInfo.Instance.MainForm.start();
				FormsInfo.Instance.GraphForm.start();
				FormsInfo.Instance.DataListForm.start();
				FormsInfo.Instance.InfoDispForm.start();
                fileDialog = false;
				return true;
			}
			// An invalid device setting returns false, but only after the temp file step has
			// already run.
			return false;
		}
		//計測中断
		public bool suspend()
		{
			//表示設定更新
			FormsInfo.Instance.MainForm.suspend();
			FormsInfo.Instance.GraphForm.suspend();
			//一覧異常ランプ＆補正後表示データ更新
			FormsInfo.Instance.DataListForm.suspend();
			return true;
		}
		//計測終了
		public bool end()
		{
			//表示設定更新
			FormsInfo.Instance.MainForm.end();
			FormsInfo.Instance.GraphForm.end();
			FormsInfo.Instance.InfoDispForm.end();
			FormsInfo.Instance.DataListForm.end();
			AlarmManage.Instance.end();
			//更新に応じてデータ削除の許可、禁止
			updateDelete();
			return true;
		}
		//更新に応じてデータ削除の許可、禁止
		public bool updateDelete()
		{
			bool bItemCheck = false;
			//データが存在する場合のみ
			if((FormsInfo.Instance.DataListForm.richTextBoxValue.Text != null)){
				bItemCheck = true;
			}
			//許可するか禁止するか
			if(UserManage.Instance.BIsDisables[(int)UserManage.CTRL.MEASURE_DELETE]){
				// A user restriction on measurement delete keeps the button disabled whatever the
				// text check found.
				FormsInfo.Instance.GraphForm.toolStripButtonDel.Enabled = false;
			}else{
				FormsInfo.Instance.GraphForm.toolStripButtonDel.Enabled = bItemCheck;
			}
			return bItemCheck;
		}
		//データ削除
		public bool delete()
		{
			// This stays true unless the user cancels the prompt; when there is no text, only the
			// graph form's text is cleared.
			bool bRet = true;
			//データが存在する場合
			if((FormsInfo.Instance.DataListForm.richTextBoxValue.Text != null)
				&& ( FormsInfo.Instance.DataListForm.richTextBoxValue.Text != "" ))
			{
				//本当に削除するか確認する
				if(MessageBox.Show(ResourceMng.Instance.resMgr.GetString("TheCurrentDataIsDelet"), "PCLink7",
									MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
				{
					//カーソル状態なら解除
					if(MeasureState.Instance.State == 5){
						//グラフ表示に戻す
						FormsInfo.Instance.GraphForm.retunToMeasStatus();
						//状態をデータ表示に戻す
						MeasureState.Instance.State = 4;
					}
                    //最初のスタートであることを示すフラグをON
                    fileDialog = true;
					//各クラスのデータを削除
					MeasureData.Instance.clear();
					// The measurement data is cleared first, then the temp file, alarm data,
					// current values and each form; the alarm display is reinitialized last.
					TempFile.Instance.delete();
					AlarmManage.Instance.delete();
					MeasureData.Instance.clearCurrentValue();
					FormsInfo.Instance.DataListForm.delete();
					FormsInfo.Instance.GraphForm.delete();
					FormsInfo.Instance.InfoDispForm.delete();
					FormsInfo.Instance.MainForm.delete();
					//データ削除ボタング非活性
					FormsInfo.Instance.GraphForm.toolStripButtonDel.Enabled = false;
					//アラーム情報表示クリア
					AlarmManage.Instance.initialize();
				}else{
					bRet = false;
				}
			}else{
				FormsInfo.Instance.GraphForm.deleteText();
			}
			return bRet;
		}
		private static MeasureOperate _instance = null;
        private bool fileDialog;
	}

	//バイナリファイル操作
	class BinaryFile
	{
		///// メソッド /////
		//コンストラクタ
		public BinaryFile(string fileName)
		{
			//引数はファイル名
			file_name = fileName;
			// This counts only bytes written through this instance and starts at 0 even if the
			// file already exists.
			dataSize = 0;
		}
		//データ書き込み
		public void write(byte[] data, long size)
		{
			// ファイルストリームを「書き込み」モードで開く
			FileStream fs = new FileStream(file_name, FileMode.OpenOrCreate, FileAccess.Write);
			// データを書き込む
			fs.Seek(dataSize, SeekOrigin.Begin);
			// Each write goes to offset dataSize, so calls append. For example, after writes of
			// 100 and 50 bytes, the next write starts at 150.
			fs.Write(data, 0, (int)size);
			// ファイルストリームのクローズ
			dataSize += size;
			fs.Close();
		}
		//データ読み出し
		public bool read(long offset, ref byte[] data, long size)
		{
			//ファイルが存在するか
			if(!(File.Exists(file_name))){
				return false;
			}
			//指定サイズが有るか
			if(dataSize < (offset+size)){
				// With dataSize 150, a read at offset 100 of size 60 fails, since 160 > 150.
				return false;
			}
			// ファイルストリームを「参照」モードで開く
			FileStream fs = new FileStream(file_name, FileMode.Open, FileAccess.Read);
			// ファイルストリームからデータを読み出す
			fs.Seek(offset, SeekOrigin.Begin);
			// The caller's buffer must hold at least size bytes, and the read fills it from index
			// 0.
			fs.Read(data, 0, (int)size);
			// ファイルストリームのクローズ
			fs.Close();
			return true;
		}
		//ファイル削除
		public bool delete()
		{
			File.Delete(file_name);
			// Resetting the count makes the next write start at offset 0 of a new file.
			dataSize = 0;
			return true;
		}
		/////変数/////
		private string file_name;
		private long dataSize;
	}

}

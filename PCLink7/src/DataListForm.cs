/*
 * Shows a data-history window that cannot be closed. Measurement lines appear in a RichTextBox,
 * next to a separate vertical scrollbar whose range counts data points, not the lines the box
 * holds. The box keeps a sliding window of lines. addText appends live lines and trims the head.
 * When the scrollbar leaves the loaded window, scrollCommon deletes lines at one end, reads the
 * missing range from the save file or the temporary file, and then moves the caret to the line
 * matching the bar. lastStockPoint ties the bar to the box, and lineHeight, measured lazily, gates
 * the scroll math. start, suspend and end realign the view when measurement changes phase, and
 * findStr and changeFindDirection give text search.
 */
using DMMCommonInfo;
using PCLink7.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
namespace PCLink7
{

public class DataListForm : System.Windows.Forms.Form
	{

	private System.ComponentModel.IContainer components;

	public System.Windows.Forms.RichTextBox richTextBoxValue;
	private System.Windows.Forms.VScrollBar vScrollBar;

 	/// <summary>
 	/// Used only by reloadDisp, to place the default window just below the main form's menu.
 	/// </summary>
 	private MainForm mainForm;	    
	/// <summary>
	/// Data-point number of the last line held in the text box. addText advances it, scrollCommon
	/// resets it after each file read, and delete zeroes it. Comparing it with vScrollBar.Maximum
	/// tells whether the view is at the latest data.
	/// </summary>
	private int lastStockPoint;
	/// <summary>
	/// The moment addText last let updateScroll run during seconds-interval measurement; start
	/// resets it.
	/// </summary>
	private System.DateTime time;
	/// <summary>
	/// Character index where the next search begins: the end of the match after a downward hit, its
	/// start after an upward hit.
	/// </summary>
	private int findStartIndex;
	private int findStringLength;

	// データ履歴ウィンドウの行の高さ
	private int lineHeight = -1;

	/// <summary>
	/// Buffer that the file readers fill during scrollCommon; it is set to null before each read,
	/// so null afterwards means nothing was read.
	/// </summary>
	private string readStr;

	public DataListForm(MainForm frm)
        {
            mainForm = frm;
            // ウインドウを閉じられないようにする
            IntPtr hMenu = DllApi.GetSystemMenu(this.Handle, 0);
            DllApi.RemoveMenu(hMenu, (uint)DllApi.SystemMenu.SC_CLOSE, 0x0);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);

	}

	/// <summary>
	/// The text box shows only a horizontal scrollbar, so all vertical navigation goes through
	/// vScrollBar, docked right, whose units are data points.
	/// </summary>
	private void InitializeComponent()
	{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataListForm));
            this.richTextBoxValue = new System.Windows.Forms.RichTextBox();
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // richTextBoxValue
            // 
            this.richTextBoxValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxValue.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxValue.MaxLength = int.MaxValue;
            this.richTextBoxValue.Name = "richTextBoxValue";
            this.richTextBoxValue.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
            this.richTextBoxValue.Size = new System.Drawing.Size(473, 106);
            this.richTextBoxValue.TabIndex = 1;
            this.richTextBoxValue.Text = "";
            this.richTextBoxValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBoxValue_KeyDown);
            this.richTextBoxValue.VScroll += new System.EventHandler(this.richTextBoxValue_VScroll);
            this.richTextBoxValue.Resize += new System.EventHandler(this.richTextBoxValue_Resize);
            this.richTextBoxValue.TextChanged += new System.EventHandler(this.richTextBoxValue_TextChanged);
            // 
            // vScrollBar
            // 
            this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar.Location = new System.Drawing.Point(456, 0);
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new System.Drawing.Size(17, 106);
            this.vScrollBar.TabIndex = 2;
            this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
            // 
            // DataListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 106);
            this.Controls.Add(this.vScrollBar);
            this.Controls.Add(this.richTextBoxValue);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataListForm";
            this.Text = "データ履歴";
            this.Load += new System.EventHandler(this.DataListForm_Load);
            this.Move += new System.EventHandler(this.DataListForm_Move);
            this.Resize += new System.EventHandler(this.DataListForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataListForm_KeyDown);
            this.ResumeLayout(false);

	}

		
        private void DataListForm_Load(object sender, System.EventArgs e)
        {
            setNormalDisp();
			
            // マウスホイールのイベントハンドラ追加
            richTextBoxValue.MouseWheel += new MouseEventHandler(this.richTextBoxValue_MouseWheel);
            // Keeps the selection highlighted while another window, such as the find dialog, has
            // focus; the bar stays hidden until updateScroll finds more lines than fit.
            richTextBoxValue.HideSelection = false;
            vScrollBar.Visible = false;

            setStrings();
        }

        public void setNormalDisp()
        {
            // 過去に終了したときの位置、サイズが保存されていない場合は、大きさ、
            // 位置ともに、デフォルトな値にする
            if (SettingData.Instance.Sizes[(int)PCLinkFormsType.DatalistForm].X != 0 &&
                SettingData.Instance.Sizes[(int)PCLinkFormsType.DatalistForm].Y != 0)
            {
                this.Size = (Size)SettingData.Instance.Sizes[(int)PCLinkFormsType.DatalistForm];
                this.Location = SettingData.Instance.Locations[(int)PCLinkFormsType.DatalistForm];
            }
            else
            {
                // A zero saved width or height means nothing was stored, so the defaults are
                // computed and written back; later Move and Resize updates then start from them.
                reloadDisp();
                SettingData.Instance.Sizes[(int)PCLinkFormsType.DatalistForm] = (Point)this.Size;
                SettingData.Instance.Locations[(int)PCLinkFormsType.DatalistForm] = this.Location;
            }
        }

        public void reloadDisp() 
        {     
            // Multiplication comes before division to keep integer precision, e.g. a screen width
            // of 1600 gives a window width of 1600*480/800 = 960.
            this.Location = new Point(mainForm.Location.X, mainForm.Location.Y + ScreenManage.Instance.MainMenuHeight);

            this.Width = ScreenManage.Instance.Width * 480 / 800;
            int temp_height = ScreenManage.Instance.Height - ScreenManage.Instance.MainMenuHeight;
            this.Height = temp_height * 140 / (600 - ScreenManage.Instance.MainMenuDefaltHeight);
        }

        // 閉じるボタンを押せないようにする
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // A WM_SYSCOMMAND carrying SC_CLOSE (also sent by Alt+F4) returns without reaching
            // base, so the form stays open; every other message is handled normally.
            if (m.Msg == DllApi.WM_SYSCOMMAND)
            {
                if (m.WParam.ToInt32() == DllApi.SC_CLOSE)
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }

        private void DataListForm_MouseWheel(object sender, MouseEventArgs e)
        {
        }

	/*********************************************************
	 * ﾃﾞｰﾀ履歴ﾃｷｽﾄﾎﾞｯｸｽに文字列を追加する
	 *
	 * [ｲﾝﾌﾟｯﾄ]
	 *		value				表示する文字列
	 *
	 */
	public void addText(String value)
        {
			// 行数が３２００行を超えたら先頭の２００行を削除する
			if( richTextBoxValue.Lines.Length > 3200 )
			{
				int i = richTextBoxValue.GetFirstCharIndexFromLine(200);
				richTextBoxValue.Select(0,i);	// 先頭位置から削除する行までを選択
				richTextBoxValue.SelectedText = String.Empty;
			}

			// 追加した行数を最終地点に加算しておく
			lastStockPoint += CommonTools.Instance.getStringCount(value, "\r\n");

			// 末尾にデータ追加
			richTextBoxValue.AppendText(value);
            // Keeps the newest line in view after appending.
            richTextBoxValue.ScrollToCaret ();

            bool bIsDisp = true;
            // In Measure or Suspend with a seconds interval, updateScroll runs only when the
            // Seconds component of the time since the last update is at least 1, and that resets
            // time; other states update on every call.
            if (MeasureState.Instance.State == (uint)State.Measure || MeasureState.Instance.State == (uint)State.Suspend)
            {
                if (SettingData.Instance.IntervalUnit == (uint)IntervalType.Second)
                {
                    if ((DateTime.Now - time).Seconds >= 1)
                    {
                        time = DateTime.Now;
                    }
                    else
                    {
                        bIsDisp = false;
                    }
                }
            }

            if (bIsDisp == true)
            {
                updateScroll();
            }
	}
		
	// データ開始時の処理
	public void start()
        {
	    // If earlier data is on screen (lastStockPoint differs from the bar maximum), the view
	    // jumps to the end first. Resetting time makes addText's one-second throttle count from
	    // the start.
	    richTextBoxValue.ScrollToCaret ();
	    
	    if(lastStockPoint != vScrollBar.Maximum)
	    {
		setMeasureEndData ();
	    }

	    time = DateTime.Now;

            // ライン数算出
            updateScroll();
        }
		
	public void delete()
        {
            // Resets the bar to an empty range, so scrollCommon returns early (Maximum 0) until
            // new data sets it up.
            richTextBoxValue.Clear();
            vScrollBar.Visible = false;
            lastStockPoint = 0;

            vScrollBar.Maximum = 0;
            vScrollBar.Value = 0;
            vScrollBar.SmallChange = 0;
            vScrollBar.LargeChange = 0;
        }
		
	public void setEnableDraw (bool bIsEnable)
        {
            // Hides only the text box; the scrollbar is unaffected.
            this.richTextBoxValue.Visible = bIsEnable;
        }

        public void suspend()
        {
            // While measuring, the view is pulled back to the end only if the user scrolled away.
            // In other states the bar maximum becomes the new last-loaded point.
            updateScroll();

            // 測定中の場合は、データ数が最終点でない（過去のデータを見ているとき）以外は、
            // 何もしない
            if (MeasureState.Instance.State == (uint)State.Measure)
            {
                if (lastStockPoint != vScrollBar.Maximum)
                {
                    setMeasureEndData();
                }
            }
            else
            {
                lastStockPoint = vScrollBar.Maximum;
            }
        }

        /*********************************************************
         * 測定終了時に呼ぶ
         */
        public void end()
        {
            // Recomputes the bar range, then treats the box as holding data up to the bar maximum.
            updateScroll();
            lastStockPoint = vScrollBar.Maximum;
        }

        /*********************************************************
         * 文字列設定
         *
         */
        public void setStrings()
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("DataListName");
        }

	/*
	 * ｷｰ押下時の処理
	 */
	private void DataListForm_KeyDown(object sender,System.Windows.Forms.KeyEventArgs e)
	{
	}

	/*
	 * ｷｰ押下時の処理
	 *
	 * [入力]
	 *		e				ｷｰ情報
	 */
	private void richTextBoxValue_KeyDown(object sender,System.Windows.Forms.KeyEventArgs e)
	{
		// The form's own paging and find keys are handled first; the same event is then passed to
		// the main form.
		openFindForm(e);
		FormsInfo.Instance.MainForm.keyProc(e);
	}

	/*********************************************************
	 * 検索ﾌｫｰﾑを開く
	 *
	 * [入力]
	 *		e				ｷｰ情報
	 */
	public void openFindForm(KeyEventArgs e)
	{
		// 測定中は操作を受け付けない
		if( MeasureState.Instance .State==(uint)State.Measure) {
			// Every key action here is ignored during Measure.
			return;
		}

		// テキストボックスが空のときも操作を受け付けない
		if( this.richTextBoxValue.Text.Length==0) {
			return;
		}

		// Ctrl+F opens the find dialog modally; PageUp and PageDown page the view.
		if( (e.KeyCode==System.Windows.Forms.Keys.F) && (e.Control==true) ) {

			// FIND画面が既に開いている場合は何もしない
			foreach (Form form in Application.OpenForms)
			{
				// Only one find dialog is allowed, detected by the open form's Name.
				if (form.Name == "FindForm")
				{
					return;
				}
			}

			// FIND画面表示
			using (FindForm frm = new FindForm())
                        {
				frm.ShowDialog ();
			}
		}
		else if( (e.KeyCode == Keys.Next) || (e.KeyCode == Keys.Prior) )
		{
			movePage (e.KeyCode);
		}
		
		else if ((ModifierKeys & Keys.Control) == Keys.Control)
		{
			// Ctrl+Home and Ctrl+End use the static ModifierKeys instead of e.Control, and force a
			// jump to the first or last data point.
			if (e.KeyCode == Keys.Home)
			{
				vScrollBar.Value = 0;
				scrollCommon (false, true);
			}
			else if (e.KeyCode == Keys.End)
			{
				vScrollBar.Value = vScrollBar.Maximum;
				scrollCommon (false, true);
			}
		}
	}

	/*********************************************************
	 * 検索方向を切り替える
	 *
	 * [入力]
	 * 			bIsUp			上方向への検索か
	 */
	public void changeFindDirection (bool bIsUp)
	{
		// Steps past the last match so a reversed search won't hit it again. Example: a downward
		// hit at 10, length 3, leaves index 13; switching up gives 10, and the reverse search over
		// [0,10) skips it.
		if (bIsUp)
		{
			this.findStartIndex -= findStringLength;
			if( this.findStartIndex < 0 ) {
				this.findStartIndex = 0;
			}
		}
		else
		{
			this.findStartIndex += findStringLength;
		}
	}
	/*********************************************************
	 * 文字列検索
	 *
	 * [入力]
	 * 			findString		検索する文字列
	 * 			bIsStartpos		先頭から検索する
	 * 			bIsUp			上方向への検索か
	 *
	 * [出力]
	 * 			該当する文字列が見つかった場合 true
	 */
	public bool findStr(string findString, bool bIsStartPos, bool bIsUp)
	{
		// Example: in "abcabc", searching "bc" downward from the start matches 1 and sets the next
		// start to 3; the next search matches 4, then 6.
		this.findStringLength = findString.Length;

		// 先頭から検索する
		int st = (bIsStartPos) ? 0 : this.findStartIndex;
		
		int rt = -1;

		// 上方向の検索
		if( bIsUp == true )
                {
		    // An upward search ignores bIsStartPos and searches only [0, findStartIndex). At index
		    // 0 there is nothing before it, so rt stays -1 and false is returned.
		    if( this.findStartIndex!=0) {
			rt = richTextBoxValue.Find(findString,0,this.findStartIndex , RichTextBoxFinds.Reverse);
		    }
	    	}

		// 下方向の検索
		else
                {
			rt = richTextBoxValue .Find (findString, st, RichTextBoxFinds.None);
		}

		// 文字列が見つからなかった
		if (rt == -1)
		{
			return false;
		}

		// 文字列を選択
		richTextBoxValue.Select(rt, findStringLength);
		richTextBoxValue.ScrollToCaret ();

		// 検索の開始位置を記憶
		if (bIsUp == true)
		{
			this.findStartIndex = rt;
			if ( this.findStartIndex < 0 )
			{
				this.findStartIndex = 0;
			}
		}
		else
		{
			this.findStartIndex = rt + findStringLength;
		}

		return true;
	}
	
	/*********************************************************
	 * テキストボックスリサイズイベント
	 *
	 * [入力]
	 * 			sender				
	 * 			e				
	 *
	 */
	private void richTextBoxValue_Resize(object sender, System.EventArgs e)
	{
	    updateScroll ();
	}

	private void richTextBoxValue_TextChanged(object sender, System.EventArgs e)
	{
	    
	}

        private void richTextBoxValue_VScroll(object sender, System.EventArgs e)
        {
        }

        public void updateScroll()
        {
            // Before lineHeight is known, the first call only measures it, and getOneLineHeight
            // needs two lines of text. The bar shows only when lines times lineHeight exceed the
            // box height.
            if (lineHeight != -1)
            {
                // 表示領域の高さ　＜　データ行数×1行の高さの場合、垂直スクロールを有効にする。
                if (richTextBoxValue.Height < richTextBoxValue.Lines.Length * lineHeight)
                {
                    if (vScrollBar.Visible == false)
                    {
                        vScrollBar.Visible = true;
                    }
                }

                // 表示領域の高さ　＞＝　データ行数×1行の高さ場合、垂直スクロールを無効にする。
                else
                {
                    if (vScrollBar.Visible == true)
                    {
                        vScrollBar.Visible = false;
                    }
                }
            }
            else
            {
                lineHeight = getOneLineHeight();
            }

            // コンストラクタではnullであるので、プログラム起動後に処理する
            // リサイズの度に行わせる処理はここに記述する
            if ( (FormsInfo.Instance.GraphForm != null) && (lineHeight != -1))
            {
                // 表示可能な行数を取得
                int lines = getDispLineCount ();
                // In Measuring the bar maximum keeps the value setInfoByReadFile gave it;
                // otherwise the range follows the graph's point total.
                int totalnum = (MeasureState.Instance.State == (uint)State.Measuring) ? vScrollBar.Maximum : (int)FormsInfo.Instance.GraphForm.PointTotalNum;
                if (lines == totalnum)
                {
                    // When the data exactly fills the view, the range collapses to 1..1. Otherwise
                    // a 140 px box with 14 px lines gives LargeChange 10 over 0..totalnum.
                    vScrollBar.Maximum = 1;
                    vScrollBar.Minimum = 1;
                    vScrollBar.LargeChange = 1;
                }
                else
                {
                    vScrollBar.Maximum = totalnum;
                    vScrollBar.Minimum = 0;
                    vScrollBar.LargeChange = lines;
                    vScrollBar.SmallChange = 1;
                }
                // During Measure the bar is pinned to the newest point.
                if (MeasureState.Instance.State == (uint)State.Measure && vScrollBar.Maximum > vScrollBar.LargeChange)
                {
                    vScrollBar.Value = vScrollBar.Maximum;
                }
            }
        }
	
        public int CurrentLine
        {
            get
            {
                // One-based line number of the caret.
                return this.richTextBoxValue.GetLineFromCharIndex(this.richTextBoxValue.SelectionStart) + 1;
            }
        }

	/*
	 * データ履歴テキストボックス上のマウスﾎｲｰﾙ回転処理
	 *
	 * [入力]
	 *		e				ﾎｲｰﾙ情報
	 */
	private void richTextBoxValue_MouseWheel (object sender, MouseEventArgs e)
	{

            // Each notch moves the bar by exactly one point whatever the Delta size; Delta 0
            // counts as downward. Reaching either limit returns without scrolling.
            if (MeasureState.Instance.State == (uint)State.Measure)
            {
                return;
            }

            // 内部の データ位置用のスクロールバーの座標値
            int zahyou = vScrollBar.Value; // 現在値 

            // ホイールを上にスクロールした場合
            if (e.Delta > 0)
            {
                // カーソルが最上位の行にない場合
                if (zahyou > 0)
                {
                    zahyou--;
                    if (zahyou < vScrollBar.Minimum) zahyou = vScrollBar.Minimum;
                }
                else
                {
                    // カーソルが最上部のままならば何もしない
                    return;
                }

                if (zahyou > vScrollBar.Maximum) zahyou = vScrollBar.Maximum;

            }
            // ホイールを下にスクロールした場合
            else
            {
                // カーソルが最下部の行にない場合
                if (zahyou < vScrollBar.Maximum)
                {
                    zahyou++;
                    if (zahyou > vScrollBar.Maximum) zahyou = vScrollBar.Maximum;
                }
                // カーソルが最下部のままならば何もしない
                else
                {
                    zahyou = vScrollBar.Maximum;
                    return;
                }
            }
            vScrollBar.Value = zahyou;
			
            // wheelFlag true lets scrollCommon scroll inside the last page, which bar-drag scrolls
            // skip.
            scrollCommon(true, false);
	}

	/*
	 * スクロールバーコントロールのスクロール処理
	 *
	 * [入力]
	 *		e				スクロール情報
	 */
	private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
	{
		scrollCommon (false, false);
	}
	/*
	 * データ履歴テキストボックスに表示可能な行数を取得
	 *
	 * [出力]
	 *		return          ﾃｷｽﾄﾎﾞｯｸｽに表示可能な行数
	 */
	public int getRichTextLineCount()
	{
		// データ履歴ウィンドウの先頭の文字位置から表示できる最終の文字位置までのindexを取得
		// その差分が表示可能な行数
		Point pt = new Point (0,0);
		// Visible lines are the line at the top-left corner through the line at the form's height,
		// inclusive.
		int temp = richTextBoxValue.GetCharIndexFromPosition (pt);
		int top_line = richTextBoxValue.GetLineFromCharIndex (temp);

		pt = new Point (0, this.Height);
		temp = richTextBoxValue.GetCharIndexFromPosition (pt);
		int bottom_line = richTextBoxValue.GetLineFromCharIndex (temp);
		
		return (bottom_line - top_line + 1);
	}
/*
 * ﾃﾞｰﾀ履歴ﾃｷｽﾄﾎﾞｯｸｽ内の1行の高さ(ﾋﾟｸｾﾙ数)を取得
 * [出力]
 *		y				高さ
 */
public int getOneLineHeight ()
{
    // With fewer than two lines there is no next line to measure against, so -1 signals "unknown".
    if (richTextBoxValue.Lines.Length < 2)
    {
        return -1;
    }

    // 2行目の上端から1行目の上端を引いた値は1行の高さ
    // 表示領域内の先頭のcharに対する行数を取得し、1行目とする。
    Point pt = new Point(0, 0);
    int temp = richTextBoxValue.GetCharIndexFromPosition(pt);
    int first = richTextBoxValue.GetLineFromCharIndex(temp);

    Point firstpt = richTextBoxValue.GetPositionFromCharIndex(temp);


    // 次の行の最初のcharの位置から、1行目の最初のcharの位置を減算した値が
    // 1行目の高さになる
    int chartemp = richTextBoxValue.GetFirstCharIndexFromLine(first + 1);
    Point secondpt = richTextBoxValue.GetPositionFromCharIndex(chartemp);
    // Height is the Y gap between the first visible line's start and the next line's start.
    int hogehoge = secondpt.Y - firstpt.Y;

    return hogehoge;
}

	/*
	 * 最終データ位置へスクロールする
	 */
	private void setMeasureEndData()
	{
		// Forced, so it works even during Measure.
		vScrollBar.Value = vScrollBar.Maximum;
		scrollCommon (false, true);
	}

	/*
	 * スクロール位置に合わせてデータ履歴テキストボックスの表示を更新する
	 *
	 * 表示対象の行がテキストボックス内にない場合は、ファイルから該当する行を読み込む
	 *
	 * [入力]
	 *		wheelFlag			ﾎｲｰﾙによるｽｸﾛｰﾙ状態
	 *		forceFlag			強制フラグ
	 *
	 */
	private void scrollCommon(bool wheelFlag, bool forceFlag)
	{
		// 計測中は、スクロール処理は行わず、
		// 計測終了時に計測部分へスクロールさせる（強制フラグがONの場合は計測中でもスクロールを行う）
		if (MeasureState.Instance.State != (uint)State.Measure || forceFlag)
		{
		    // スクロールバーに位置情報が登録されていなければ何も行わない
		    if(vScrollBar.Maximum == 0)
		    {
			// Maximum 0 means no data range has been set, e.g. after delete.
			return;
		    }
		    
		    // 表示可能な行数
		    int temp;

		    // Without a measured line height the visible count is unknown, so nothing scrolls.
		    if(lineHeight > 0)
		    {
			temp = getDispLineCount ();
		    }
		    else
		    {
			return;
		    }

		    // 追加読み込み判定
		    bool bIsAdditionalRead = false;
		    int dispLine = 0;	// 追加する表示行数
		    int dispStart = 0;	// 表示開始行数

		    // Lines counted without the final Lines entry.
		    int dataLine = richTextBoxValue.Lines.Length-(1);	// テキストボックス内の行数

			// 表示対象の行数が最終行を超えている場合は、ファイルから不足分を読み込む
		    if (vScrollBar.Maximum > richTextBoxValue.Lines.Length)
		    {
				// 表示対象が読み込み済みの最終行を超えている
				if ((vScrollBar.Value + temp > lastStockPoint)&&(vScrollBar.Maximum > lastStockPoint))
				{
				  bIsAdditionalRead = true;
				  // Lines needed past the loaded end. Example: lastStockPoint 3200, Value 3195, 10
				  // visible gives 5, read from 3201.
				  dispLine = vScrollBar.Value + temp - lastStockPoint;

				  if (vScrollBar.Value + temp > FormsInfo.Instance.GraphForm.PointTotalNum)
				  {
					  // 表示する行数が表示エリアの行数を超えている場合
					  if (dispLine > richTextBoxValue.Lines.Length)
					  {
						  // Past the data end with a large gap, the box is refilled with the last
						  // block. Example: Maximum 10000 and Lines.Length 3201 read 3201 lines
						  // from 6800.
						  dispStart = vScrollBar.Maximum - richTextBoxValue.Lines.Length + 1;
						  dispLine = richTextBoxValue.Lines.Length;
					  }
					  else
					  {
					  	  // Otherwise all remaining points after lastStockPoint are read.
					  	  dispLine = vScrollBar.Maximum - lastStockPoint;
						  dispStart = lastStockPoint+1;
					  }
				  }
				  else if (dispLine > richTextBoxValue.Lines.Length)
				  {
					  // A gap larger than the box reads only a box-sized block ending at the view
					  // bottom.
					  dispStart = lastStockPoint + dispLine - richTextBoxValue.Lines.Length;
					  dispLine = richTextBoxValue.Lines.Length;
				  }
				  else {
					  dispStart = lastStockPoint + 1;
				  }
				}
				// 現在地よりも前を表示する場合は、該当行を取得する
				else if (vScrollBar.Value < lastStockPoint - dataLine)
				{
			        bIsAdditionalRead = true;
				 	dispStart = (vScrollBar.Value )+ 1;
				 	// Reads from the view top up to the point before the first loaded line.
				 	// Example: lastStockPoint 5000 and dataLine 3200 hold 1801..5000, so Value
				 	// 1700 reads 100 lines from 1701.
				 	dispLine = (lastStockPoint - dataLine)-dispStart+1;

			    	if (dispLine > richTextBoxValue.Lines.Length)
			    	{
				    	dispLine = richTextBoxValue.Lines.Length;
			    	}
				}
			}
		    
		    // 読み込んだデータ数が表示対象の行数に達していない場合は、ファイルからデータを読み込む
		    if (bIsAdditionalRead == true)
		    {
					// Nothing to read, or a start at or past the last point, leaves the box
					// unchanged.
					if( dispLine < 1 )
					{
						return;
					}
					if( dispStart >= vScrollBar.Maximum )
					{
						return;
					}

				this.SuspendLayout();

				// 読み込んだデータで置き換える部分を削除
				if(dispLine == richTextBoxValue.Lines.Length) {
					// A full-size read replaces the whole box. Reading earlier data drops the tail
					// from line dataLine-dispLine, and reading later data drops the first dispLine
					// lines, so the window keeps its size.
					richTextBoxValue.Clear();
				}
				else if(dispStart < lastStockPoint)
				{
					int i = richTextBoxValue.GetFirstCharIndexFromLine(dataLine -dispLine);
					richTextBoxValue.Select(i,richTextBoxValue.Text.Length);	// 削除位置から末尾までを選択
					richTextBoxValue.SelectedText = String.Empty;
				}
				else
				{
					int i = richTextBoxValue.GetFirstCharIndexFromLine (dispLine );
				   richTextBoxValue.Select(0, i);	// 先頭位置から削除する行までを選択
					richTextBoxValue.SelectedText = String.Empty;
				}

				readStr = null;

				// 計測後はファイルから、それ以外は一時ファイルから読む
					if( MeasureState.Instance.State == (uint)State.Measuring ) {
						getDataListFromSaveFile (dispStart, dispLine, ref readStr);
					}
					else
				{
					readFileCallBack cb = new readFileCallBack(readDataList);
					TempFile.Instance.readFileCaller (cb, dispStart, dispLine);
				}

				     // A failed or empty read returns here, leaving the text box with the lines
				     // just removed.
				     if(readStr == null)
					     return; 
					if(dispStart < lastStockPoint)
					{
						richTextBoxValue.Select(0,0);
						richTextBoxValue.SelectedText = readStr;
						// Inserted lines start at data point Value+1, so the last held line is
						// Value+dataLine.
						lastStockPoint = vScrollBar.Value + dataLine;
					}
					else
					{
						richTextBoxValue.AppendText (this.readStr);
						lastStockPoint = dispStart + dispLine - 1;
					}

				updateScroll ();
				this.ResumeLayout();

		    }
		    else
		    {
			// 表示開始地点が先頭行の場合は何もせず戻る
			if( richTextBoxValue.SelectionStart == 0 && vScrollBar.Value ==0)
			{
				// Already at the first line with the bar at 0.
				return;
			}
				// ﾏｳｽのﾎｲｰﾙによるｽｸﾛｰﾙではなく、表示範囲が最大値を超える場合は何もしない

				if (!wheelFlag && vScrollBar.Value + vScrollBar.LargeChange > vScrollBar.Maximum)
				{
					// A bar drag within the last page doesn't move the caret.
					return;
				}		    

		    }

		    // 任意データ位置からデータ履歴テキスト位置を探す

		    // バーの位置
		    int dataline = vScrollBar.Value;
		    	
			// テキストボックス内の行位置に換算する
		    if(lastStockPoint > richTextBoxValue.Lines.Length)
			{
				int tenpdata = vScrollBar.Value - ( lastStockPoint - richTextBoxValue.Lines.Length );

				if( tenpdata > 0 ) {
					dataline = tenpdata; 
				}
				else
				{
					return;
				}


			}

		    // データ総数
		    long maxdata = (MeasureState.Instance.State == (uint)State.Measuring) ? vScrollBar.Maximum : (int)FormsInfo.Instance.GraphForm.PointTotalNum;

		    // カーソルの行位置
		    long line = ( maxdata * dataline ) / vScrollBar.Maximum;

		    // 指定された行の最初のcharを取得
		    int firstChar = richTextBoxValue.GetFirstCharIndexFromLine ((int)line);

			// 指定された行の最初のcharにカーソルを移動
		    if (firstChar >= 0)
		    {
				// line = maxdata*dataline/Maximum, computed in long, equals dataline when maxdata
				// is the bar maximum. A -1 index (line out of range) leaves the caret alone, and a
				// wheel scroll in the last page skips ScrollToCaret.
				richTextBoxValue.SelectionStart = firstChar;
				
				// 末尾の場合はMAX移動でいい、マウスホイールの場合は少し違う
			    if(vScrollBar.Value < vScrollBar.Maximum - vScrollBar.LargeChange || !wheelFlag)
	  			    richTextBoxValue.ScrollToCaret ();	// カーソルを見せる
		    }
		}
	}

	/*
	 * 読み込んだテキストデータを蓄積する
	 *
	 * [入力]
	 *		str			追加するテキストデータ
	 */
	private void readDataList(string str, ref int index)
	{
		// Callback for TempFile reads; each line is appended with a CRLF.
		readStr = readStr+str+"\r\n";

	}


	/*
	 * 表示可能な行数を求める
	 *
	 * [出力]
	 *		i			表示可能な行数
	 */
	private int getDispLineCount()
	{	
		// 行数取得をStartメソッド以前に行うとバグる。それを防止するため。。。
                if (lineHeight < 1)
                {
                    return 0;
                }

	        // Integer division, e.g. a 106 px box with 14 px lines shows 7 lines.
	        return richTextBoxValue.Height / lineHeight;
	}

	/*
	 * 表示データをページ単位で移動させる
	 *
	 * [入力]
	 *		key				上下ｷｰ押下情報
	 */
	private void movePage(Keys key)
	{
		// A page moves by the visible line count, clamped to 0..Maximum, then scrolls with force.
		int disp_line = getDispLineCount ();
		if (key == Keys.Prior)
		{
			// 上へﾍﾟｰｼﾞｬｰ(PcLinkのファイル先頭)
			if ((vScrollBar.Value - disp_line) < 0)
			{
				vScrollBar.Value = 0;
			}
			else
			{
				vScrollBar.Value -= disp_line;
			}
		}
		else if (key == Keys.Next)
		{
			// 下へﾍﾟｰｼﾞｬｰ(PcLinkのファイル末尾)
			if ((vScrollBar.Value + disp_line) > vScrollBar.Maximum)
			{
				vScrollBar.Value = vScrollBar.Maximum;
			}
			else
			{
				vScrollBar.Value += disp_line;
			}
		}
		scrollCommon (false, true);

	}

	/*
	 * ファイル読み込みから復帰
	 *
	 * 測定終了時にファイルからデータを読み込む前に呼ばれる
	 *
	 * [入力]　
	 *
	 */
	public void setInfoByReadFile(int maxLength, int startPoint)
	{
	    // The box is treated as holding data through point maxLength, with the bar at the end.
	    this.vScrollBar.Maximum = maxLength;
	    this.vScrollBar.Value = maxLength;
	    this.lastStockPoint = maxLength;
	    this.updateScroll ();
	}

	/*
	 * ファイルからデータを読み込みテキストボックスのデータを作る
	 *
	 * [入力]　
	 *		startPoint     読み込み開始行
	 *		size           読み込く行数
	 *
	 */
	private bool getDataListFromSaveFile(long startPoint, long size, ref string data)
	{

		// ジャーナルファイル名格納なしは読めない
		if (ReadMeasData.Instance.FileName == null)
		{
		    return false;
		}

		// Lines are 1-based: skipping startPoint-1 lines makes the next ReadLine return line
		// startPoint.
		using (StreamReader sr = new StreamReader(ReadMeasData.Instance.FileName, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat)))
		{
		string temp;

		// 指定行数をスキップ
		for (long i = 0; i < startPoint-1; i++)
		{
		    temp = sr.ReadLine();
		}

		// 指定された行数文を処理する

		for (long i = 0; i < size; i++)
		{
			// Stops early at end of file; each line read is appended with a CRLF.
			temp = sr.ReadLine();
			if (temp == null || temp == "\r\n")
			{
			    break;
			}

			data = data + temp + "\r\n";
		}
		}
		return true;
	}
		
        /*
         * 画面位置変更時
         *
         */
        private void DataListForm_Move(object sender, EventArgs e)
        {
            // Position and size are saved only when the window isn't minimized and the main form's
            // BIsStart is false.
            if (WindowState != FormWindowState.Minimized &&
                FormsInfo.Instance.MainForm.BIsStart != true)
            {
                SettingData.Instance.Locations[(int)PCLinkFormsType.DatalistForm] = this.Location;
            }
        }

        /*
         * 画面サイズ変更時
         *
         */
        private void DataListForm_Resize(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized &&
                FormsInfo.Instance.MainForm.BIsStart != true)
            {
                SettingData.Instance.Sizes[(int)PCLinkFormsType.DatalistForm] = (Point)this.Size;
            }
        }
    }
}

/*
 * Simulates a multimeter LCD in a form by drawing segment and annunciator bitmaps over an embedded
 * background image, driven by raw display frames passed to upate. Load calls buildGuiControls,
 * which loads every bitmap and its offset. The designer layout places picture boxes for six large
 * digits, four small digits, a 41-segment bar graph and several annunciator areas. Each upate
 * compares the new frame with saveData, the previous frame, and redraws through CreateGraphics
 * only the areas whose bits changed; it then copies the frame into saveData. That drawing is not
 * kept by the controls, so each Paint handler redraws its area from saveData, which makes saveData
 * the state shared by the update and repaint paths, while SettingData keeps the window position of
 * each channel.
 */
#region Using Directives

using System;
using System.Text;
using System.Reflection;


using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace PCLink7
{
	/// <summary>
	/// Display form for one channel: upate, clear and whichIsModel override VirtualDisplayForm
	/// members, and chNum, bIsLoadedForm and the window message constants used in WndProc come from
	/// that base class.
	/// </summary>
	public class VirtualDisplayPC7000Form : VirtualDisplayForm
	{
		private const int DIGIT_MAX = 8;
		/// <summary>
		/// Number of bar segments: drawBarGraph scales a full-scale reading to exactly this many
		/// lit segments and clamps anything above it to this value.
		/// </summary>
		private const int BAR_MAX = 41;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Shows the channel number image that buildGuiControls picks from chNum; clear does not
		/// touch it.
		/// </summary>
		private PictureBox pictureBoxNo;
		private PictureBox pictureBox8;
		/// <summary>
		/// Drawn by drawBarGraph, both from upate and from its own Paint handler.
		/// </summary>
		private PictureBox pictureBoxBarGraph;
		private PictureBox pictureBox7;
		private PictureBox pictureBox6;
		/// <summary>
		/// Main unit annunciators taken from frame bytes 10, 16 and 17.
		/// </summary>
		private PictureBox pictureBoxMainFunc;
		private PictureBox pictureBoxLeftDown;
		private PictureBox pictureBoxMaxMin;
		/// <summary>
		/// First of six large digit boxes: M1 to M5 show frame bytes 4 to 8, and M6 shows byte 10.
		/// </summary>
		private PictureBox pictureBoxM1;
		private PictureBox pictureBoxM2;
		private PictureBox pictureBoxM3;
		private PictureBox pictureBoxM6;
		private PictureBox pictureBoxM5;
		private PictureBox pictureBoxM4;
		private PictureBox pictureBoxLeftUp;
		private PictureBox pictureBoxMid;
		/// <summary>
		/// First of four small digit boxes, showing frame bytes 12 to 15.
		/// </summary>
		private PictureBox pictureBoxSub1;
		private PictureBox pictureBox14;
		private PictureBox pictureBoxSub2;
		private PictureBox pictureBoxSub3;
		private PictureBox pictureBoxSub4;
		private PictureBox pictureBoxRightUp;
		private PictureBox pictureBox1;

		/// <summary>
		/// Segment bitmaps of the large digit, indexed by image number; the same eight images and
		/// offsets are drawn into each of the six main digit boxes through that box's own Graphics.
		/// </summary>
		private ImgInf[] numDigits = new ImgInf[8];
		/// <summary>
		/// Maps each bit of a digit byte to an index into numDigits; for example bit 0x80 selects
		/// image 1 and bit 0x08 selects image 0.
		/// </summary>
		protected DigitBitNum[] digitBitNum = new DigitBitNum[8];

		/// <summary>
		/// Segment bitmaps of the small digit, shared by the four sub digit boxes in the same way
		/// as numDigits.
		/// </summary>
		private ImgInf[] numSubDigits = new ImgInf[8];
		/// <summary>
		/// Same bit-to-image table as digitBitNum, applied to numSubDigits.
		/// </summary>
		protected DigitBitNum[] digitSubBitNum = new DigitBitNum[8];

		/// <summary>
		/// Last frame shown. Every area compares its masked bits here against the new frame, and
		/// every Paint handler redraws from it; buildGuiControls and clear set it to zero.
		/// </summary>
		private byte[] saveData = new byte[30];

		/// <summary>
		/// Base line drawn under the bar segments by drawBarBase.
		/// </summary>
		private ImgInf Line = new ImgInf();

		// Bar
		private ImgInf[] Bars = new ImgInf[41];
		/// <summary>
		/// Over-range mark drawn when the scaled reading exceeds BAR_MAX or in the case the
		/// existing comment in drawBarGraph names.
		/// </summary>
		private ImgInf BarOver = new ImgInf();
		/// <summary>
		/// Minus sign drawn by drawBarBase when frame byte 3 bit 0x20 is set.
		/// </summary>
		private ImgInf BarSign = new ImgInf();

		// Main
		private ImgInf MainSign = new ImgInf();
		private ImgInf LPF = new ImgInf();
		private ImgInf MainRel = new ImgInf();
		private ImgInf MainAC = new ImgInf();
		private ImgInf MainDC = new ImgInf();
		private ImgInf MainAVG = new ImgInf();
		private ImgInf CAPTURE = new ImgInf();
		private ImgInf REC = new ImgInf();
		private ImgInf DH = new ImgInf();
		private ImgInf MAX = new ImgInf();
		private ImgInf MIN = new ImgInf();
		private ImgInf AUTO = new ImgInf();
		private ImgInf MainMega = new ImgInf();
		private ImgInf MainOhm = new ImgInf();
		private ImgInf Maink = new ImgInf();
		private ImgInf MainHz = new ImgInf();
		private ImgInf MainDPnt = new ImgInf();
		private ImgInf Mainn = new ImgInf();
		private ImgInf Mainu = new ImgInf();
		private ImgInf MainS = new ImgInf();
		private ImgInf MainF = new ImgInf();
		private ImgInf Mainm = new ImgInf();
		private ImgInf MainV = new ImgInf();
		private ImgInf MainA = new ImgInf();
		private ImgInf MaindB = new ImgInf();

		// Sub
		private ImgInf SubMega = new ImgInf();
		private ImgInf Subk = new ImgInf();
		private ImgInf SubHz = new ImgInf();
		private ImgInf Subu = new ImgInf();
		private ImgInf Subm = new ImgInf();
		private ImgInf SubV = new ImgInf();
		private ImgInf SubA = new ImgInf();
		private ImgInf SubPmA = new ImgInf();
		private ImgInf SubT2 = new ImgInf();
		private ImgInf SubAC = new ImgInf();
		private ImgInf SubSign = new ImgInf();
		private ImgInf Battery = new ImgInf();
		private ImgInf Buzzer = new ImgInf();

		/// <summary>
		/// True while the over mark is on screen, so drawBarGraph draws the mark once on entering
		/// that state and forces a full redraw on leaving it.
		/// </summary>
		private bool bIsBarOver = false;

		/// <summary>
		/// Number of bar segments lit by the last draw; a later, larger count only adds the new
		/// segments, and zero makes the next draw start from a cleared base.
		/// </summary>
		private int ansSave = 0;

		/// <summary>
		/// A bitmap and the offset at which it is drawn inside its own picture box, not inside the
		/// form.
		/// </summary>
		public struct ImgInf
		{
			public Bitmap bmp;
			public Point location;
		}

		/// <summary>
		/// Pairs one bit of a digit byte with the index of the segment image that bit turns on.
		/// </summary>
		public struct DigitBitNum
		{
			public byte bitNum;
			public int digit;
		}

		/// <summary>
		/// Designer constructor: only builds the controls and leaves chNum and the placement at
		/// their defaults.
		/// </summary>
		public VirtualDisplayPC7000Form()
		{
			InitializeComponent();
		}

		/// <summary>
		/// ch is the zero-based channel; it indexes the per-channel arrays of SettingData here and
		/// in the close and move handlers, and it selects the channel number image.
		/// </summary>
		public VirtualDisplayPC7000Form(int ch)
		{
			InitializeComponent();

			// Held false until Load finishes, so Move events raised while the form is being shown
			// do not overwrite the stored position.
			this.bIsLoadedForm = false;

			this.chNum = ch;

			// A stored position of (0, 0) counts as none saved, so a window placed exactly at the
			// screen origin gets the system default position the next time it opens.
			if (   SettingData.Instance.VirtualDispLocations[chNum].X != 0
					|| SettingData.Instance.VirtualDispLocations[chNum].Y != 0)
			{
				this.Location = new Point(SettingData.Instance.VirtualDispLocations[chNum].X, SettingData.Instance.VirtualDispLocations[chNum].Y);
			}
			else
			{
				// Replaces the Manual start position set by InitializeComponent; under Manual, the
				// Location assigned above is used as it is.
				this.StartPosition = FormStartPosition.WindowsDefaultLocation;
			}
		}

		/// <summary>
		/// Releases the designer component container, then lets the base form finish disposing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lets the window be dragged by any point of its client area and swallows caption
		/// double-clicks.
		/// </summary>
		protected override void WndProc(ref Message m)
		{

			// The client area reports itself as caption below, so double-clicks anywhere on the
			// display arrive as non-client double-clicks; dropping them keeps Windows from
			// maximizing or restoring the window.
			if (m.Msg == WM_NCLBUTTONDBLCLK)
			{
				// doubleclick ignored.
				return;
			}

			// The default hit test has to run first so that its result can be checked and
			// rewritten.
			base.WndProc(ref m);

			if (m.Msg == WM_NCHITTEST && (int)m.Result == HTCLIENT)
			{
				// With the client area reported as caption, Windows moves the window when the user
				// drags the display, which is the only way to move it once Load removes the
				// border.
				m.Result = (IntPtr)HTCAPTION;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: picture boxes in the panel colour tile the display. The boxes with
		/// Paint handlers are drawing areas, while pictureBox1, 6, 7, 8 and 14 only fill gaps, and
		/// the client size is fixed at 354 by 218.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VirtualDisplayPC7000Form));
			this.pictureBoxNo = new System.Windows.Forms.PictureBox();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.pictureBoxBarGraph = new System.Windows.Forms.PictureBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.pictureBoxMainFunc = new System.Windows.Forms.PictureBox();
			this.pictureBoxLeftDown = new System.Windows.Forms.PictureBox();
			this.pictureBoxMaxMin = new System.Windows.Forms.PictureBox();
			this.pictureBoxM1 = new System.Windows.Forms.PictureBox();
			this.pictureBoxM2 = new System.Windows.Forms.PictureBox();
			this.pictureBoxM3 = new System.Windows.Forms.PictureBox();
			this.pictureBoxM6 = new System.Windows.Forms.PictureBox();
			this.pictureBoxM5 = new System.Windows.Forms.PictureBox();
			this.pictureBoxM4 = new System.Windows.Forms.PictureBox();
			this.pictureBoxLeftUp = new System.Windows.Forms.PictureBox();
			this.pictureBoxMid = new System.Windows.Forms.PictureBox();
			this.pictureBoxSub1 = new System.Windows.Forms.PictureBox();
			this.pictureBox14 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSub2 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSub3 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSub4 = new System.Windows.Forms.PictureBox();
			this.pictureBoxRightUp = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBarGraph)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainFunc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMaxMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxM1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxM2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxM3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxM6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxM5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxM4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRightUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxNo
			// 
			this.pictureBoxNo.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxNo.Location = new System.Drawing.Point(7, 102);
			this.pictureBoxNo.Name = "pictureBoxNo";
			this.pictureBoxNo.Size = new System.Drawing.Size(19, 33);
			this.pictureBoxNo.TabIndex = 46;
			this.pictureBoxNo.TabStop = false;
			// 
			// pictureBox8
			// 
			this.pictureBox8.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBox8.Location = new System.Drawing.Point(28, 16);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(4, 193);
			this.pictureBox8.TabIndex = 45;
			this.pictureBox8.TabStop = false;
			// 
			// pictureBoxBarGraph
			// 
			this.pictureBoxBarGraph.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxBarGraph.Location = new System.Drawing.Point(37, 169);
			this.pictureBoxBarGraph.Name = "pictureBoxBarGraph";
			this.pictureBoxBarGraph.Size = new System.Drawing.Size(293, 40);
			this.pictureBoxBarGraph.TabIndex = 44;
			this.pictureBoxBarGraph.TabStop = false;
			this.pictureBoxBarGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxBarGraph_Paint);
			// 
			// pictureBox7
			// 
			this.pictureBox7.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBox7.Location = new System.Drawing.Point(32, 69);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(5, 140);
			this.pictureBox7.TabIndex = 47;
			this.pictureBox7.TabStop = false;
			// 
			// pictureBox6
			// 
			this.pictureBox6.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBox6.Location = new System.Drawing.Point(32, 16);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(298, 5);
			this.pictureBox6.TabIndex = 48;
			this.pictureBox6.TabStop = false;
			// 
			// pictureBoxMainFunc
			// 
			this.pictureBoxMainFunc.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxMainFunc.Location = new System.Drawing.Point(37, 150);
			this.pictureBoxMainFunc.Name = "pictureBoxMainFunc";
			this.pictureBoxMainFunc.Size = new System.Drawing.Size(293, 20);
			this.pictureBoxMainFunc.TabIndex = 49;
			this.pictureBoxMainFunc.TabStop = false;
			this.pictureBoxMainFunc.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxMainFunc_Paint);
			// 
			// pictureBoxLeftDown
			// 
			this.pictureBoxLeftDown.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxLeftDown.Location = new System.Drawing.Point(36, 79);
			this.pictureBoxLeftDown.Name = "pictureBoxLeftDown";
			this.pictureBoxLeftDown.Size = new System.Drawing.Size(49, 70);
			this.pictureBoxLeftDown.TabIndex = 50;
			this.pictureBoxLeftDown.TabStop = false;
			this.pictureBoxLeftDown.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxLeftDown_Paint);
			// 
			// pictureBoxMaxMin
			// 
			this.pictureBoxMaxMin.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxMaxMin.Location = new System.Drawing.Point(36, 69);
			this.pictureBoxMaxMin.Name = "pictureBoxMaxMin";
			this.pictureBoxMaxMin.Size = new System.Drawing.Size(71, 10);
			this.pictureBoxMaxMin.TabIndex = 51;
			this.pictureBoxMaxMin.TabStop = false;
			this.pictureBoxMaxMin.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxMaxMin_Paint);
			// 
			// pictureBoxM1
			// 
			this.pictureBoxM1.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxM1.Location = new System.Drawing.Point(84, 79);
			this.pictureBoxM1.Name = "pictureBoxM1";
			this.pictureBoxM1.Size = new System.Drawing.Size(41, 70);
			this.pictureBoxM1.TabIndex = 52;
			this.pictureBoxM1.TabStop = false;
			this.pictureBoxM1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxM1_Paint);
			// 
			// pictureBoxM2
			// 
			this.pictureBoxM2.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxM2.Location = new System.Drawing.Point(125, 79);
			this.pictureBoxM2.Name = "pictureBoxM2";
			this.pictureBoxM2.Size = new System.Drawing.Size(41, 70);
			this.pictureBoxM2.TabIndex = 53;
			this.pictureBoxM2.TabStop = false;
			this.pictureBoxM2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxM2_Paint);
			// 
			// pictureBoxM3
			// 
			this.pictureBoxM3.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxM3.Location = new System.Drawing.Point(166, 79);
			this.pictureBoxM3.Name = "pictureBoxM3";
			this.pictureBoxM3.Size = new System.Drawing.Size(41, 70);
			this.pictureBoxM3.TabIndex = 54;
			this.pictureBoxM3.TabStop = false;
			this.pictureBoxM3.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxM3_Paint);
			// 
			// pictureBoxM6
			// 
			this.pictureBoxM6.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxM6.Location = new System.Drawing.Point(289, 79);
			this.pictureBoxM6.Name = "pictureBoxM6";
			this.pictureBoxM6.Size = new System.Drawing.Size(41, 70);
			this.pictureBoxM6.TabIndex = 57;
			this.pictureBoxM6.TabStop = false;
			this.pictureBoxM6.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxM6_Paint);
			// 
			// pictureBoxM5
			// 
			this.pictureBoxM5.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxM5.Location = new System.Drawing.Point(248, 79);
			this.pictureBoxM5.Name = "pictureBoxM5";
			this.pictureBoxM5.Size = new System.Drawing.Size(41, 70);
			this.pictureBoxM5.TabIndex = 56;
			this.pictureBoxM5.TabStop = false;
			this.pictureBoxM5.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxM5_Paint);
			// 
			// pictureBoxM4
			// 
			this.pictureBoxM4.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxM4.Location = new System.Drawing.Point(207, 79);
			this.pictureBoxM4.Name = "pictureBoxM4";
			this.pictureBoxM4.Size = new System.Drawing.Size(41, 70);
			this.pictureBoxM4.TabIndex = 55;
			this.pictureBoxM4.TabStop = false;
			this.pictureBoxM4.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxM4_Paint);
			// 
			// pictureBoxLeftUp
			// 
			this.pictureBoxLeftUp.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxLeftUp.Location = new System.Drawing.Point(31, 21);
			this.pictureBoxLeftUp.Name = "pictureBoxLeftUp";
			this.pictureBoxLeftUp.Size = new System.Drawing.Size(70, 48);
			this.pictureBoxLeftUp.TabIndex = 58;
			this.pictureBoxLeftUp.TabStop = false;
			this.pictureBoxLeftUp.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxLeftUp_Paint);
			// 
			// pictureBoxMid
			// 
			this.pictureBoxMid.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxMid.Location = new System.Drawing.Point(101, 21);
			this.pictureBoxMid.Name = "pictureBoxMid";
			this.pictureBoxMid.Size = new System.Drawing.Size(46, 58);
			this.pictureBoxMid.TabIndex = 59;
			this.pictureBoxMid.TabStop = false;
			this.pictureBoxMid.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxMid_Paint);
			// 
			// pictureBoxSub1
			// 
			this.pictureBoxSub1.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxSub1.Location = new System.Drawing.Point(147, 21);
			this.pictureBoxSub1.Name = "pictureBoxSub1";
			this.pictureBoxSub1.Size = new System.Drawing.Size(28, 50);
			this.pictureBoxSub1.TabIndex = 60;
			this.pictureBoxSub1.TabStop = false;
			this.pictureBoxSub1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSub1_Paint);
			// 
			// pictureBox14
			// 
			this.pictureBox14.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBox14.Location = new System.Drawing.Point(147, 71);
			this.pictureBox14.Name = "pictureBox14";
			this.pictureBox14.Size = new System.Drawing.Size(183, 8);
			this.pictureBox14.TabIndex = 61;
			this.pictureBox14.TabStop = false;
			// 
			// pictureBoxSub2
			// 
			this.pictureBoxSub2.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxSub2.Location = new System.Drawing.Point(175, 21);
			this.pictureBoxSub2.Name = "pictureBoxSub2";
			this.pictureBoxSub2.Size = new System.Drawing.Size(28, 50);
			this.pictureBoxSub2.TabIndex = 62;
			this.pictureBoxSub2.TabStop = false;
			this.pictureBoxSub2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSub2_Paint);
			// 
			// pictureBoxSub3
			// 
			this.pictureBoxSub3.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxSub3.Location = new System.Drawing.Point(203, 21);
			this.pictureBoxSub3.Name = "pictureBoxSub3";
			this.pictureBoxSub3.Size = new System.Drawing.Size(28, 50);
			this.pictureBoxSub3.TabIndex = 63;
			this.pictureBoxSub3.TabStop = false;
			this.pictureBoxSub3.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSub3_Paint);
			// 
			// pictureBoxSub4
			// 
			this.pictureBoxSub4.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxSub4.Location = new System.Drawing.Point(231, 21);
			this.pictureBoxSub4.Name = "pictureBoxSub4";
			this.pictureBoxSub4.Size = new System.Drawing.Size(28, 50);
			this.pictureBoxSub4.TabIndex = 64;
			this.pictureBoxSub4.TabStop = false;
			this.pictureBoxSub4.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSub4_Paint);
			// 
			// pictureBoxRightUp
			// 
			this.pictureBoxRightUp.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBoxRightUp.Location = new System.Drawing.Point(259, 21);
			this.pictureBoxRightUp.Name = "pictureBoxRightUp";
			this.pictureBoxRightUp.Size = new System.Drawing.Size(71, 50);
			this.pictureBoxRightUp.TabIndex = 65;
			this.pictureBoxRightUp.TabStop = false;
			this.pictureBoxRightUp.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxRightUp_Paint);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(220)))), ((System.Int32)(((System.Byte)(200)))));
			this.pictureBox1.Location = new System.Drawing.Point(30, 149);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(300, 1);
			this.pictureBox1.TabIndex = 66;
			this.pictureBox1.TabStop = false;
			// 
			// VirtualDisplayPC7000Form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(354, 218);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBoxRightUp);
			this.Controls.Add(this.pictureBoxSub4);
			this.Controls.Add(this.pictureBoxSub3);
			this.Controls.Add(this.pictureBoxSub2);
			this.Controls.Add(this.pictureBox14);
			this.Controls.Add(this.pictureBoxSub1);
			this.Controls.Add(this.pictureBoxMid);
			this.Controls.Add(this.pictureBoxLeftUp);
			this.Controls.Add(this.pictureBoxM6);
			this.Controls.Add(this.pictureBoxM5);
			this.Controls.Add(this.pictureBoxM4);
			this.Controls.Add(this.pictureBoxM3);
			this.Controls.Add(this.pictureBoxM2);
			this.Controls.Add(this.pictureBoxM1);
			this.Controls.Add(this.pictureBoxMaxMin);
			this.Controls.Add(this.pictureBoxLeftDown);
			this.Controls.Add(this.pictureBoxMainFunc);
			this.Controls.Add(this.pictureBox6);
			this.Controls.Add(this.pictureBox7);
			this.Controls.Add(this.pictureBoxNo);
			this.Controls.Add(this.pictureBox8);
			this.Controls.Add(this.pictureBoxBarGraph);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "VirtualDisplayPC7000Form";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "VirtualDisplayPC7000Form";
			this.Load += new System.EventHandler(this.VirtualDisplayPC7000Form_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VirtualDisplayPC7000Form_FormClosed);
			this.Move += new System.EventHandler(this.VirtualDisplayPC7000Form_Move);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VirtualDisplayPC7000Form_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBarGraph)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainFunc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMaxMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxM1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxM2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxM3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxM6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxM5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxM4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRightUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Order matters here: bitmaps must exist before any Paint handler runs, and the title
		/// needs chNum, which the constructor has already set.
		/// </summary>
		private void VirtualDisplayPC7000Form_Load(object sender, System.EventArgs e)
		{
			//
			// set up layout
			//
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			// Together with the fixed border, this keeps the client area at the size the layout
			// and background expect.
			this.MaximizeBox = false;

			// indicator images building
			buildGuiControls();

			// get background image from embedded image
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			// The frame image comes from the shared Resources set, while the segment images come
			// from Resources7000.
			Bitmap bs7Img = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.PC700Frame7.png"));
			// Stretches the frame over the whole client area, so it lines up with the designer box
			// positions at any image size.
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BackgroundImage = bs7Img;

			//set FormBorderStyle depending on the setting data.
			if (!SettingData.Instance.BIsWindowFrame)
			{
				// Set after FixedSingle above, so the setting decides the final border; without a
				// border, the window can still be moved through the caption hit test in WndProc.
				this.FormBorderStyle = FormBorderStyle.None;
			}

			setStrings();

			// Only from this point on do Move events store the position.
			bIsLoadedForm = true;
		}

		/// <summary>
		/// The title is "CH:" with the one-based channel and a localized word; chNum 0 gives "CH:1
		/// " followed by the resource string.
		/// </summary>
		public void setStrings()
		{
			this.Text = "CH:" + (chNum + 1) + " " + ResourceMng.Instance.resMgr.GetString("VirtualDisplay");
		}

		/// <summary>
		/// Loads every segment, annunciator and bar bitmap from embedded resources, makes white
		/// pixels transparent so only lit pixels cover the panel colour, and records each offset.
		/// It must run before upate or any Paint handler uses a bitmap, since the ImgInf fields
		/// hold null until then.
		/// </summary>
		public void buildGuiControls()
		{
			Assembly myAssembly = Assembly.GetExecutingAssembly();

			//
			// Main Digits
			//
			numDigits[0].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-a.png"));
			// Offsets are relative to a digit box of 41 by 70 pixels, so the same table serves all
			// six main digits.
			numDigits[0].location = new Point(4, 0);

			numDigits[1].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-b.png"));
			numDigits[1].location = new Point(28, 1);
			
			numDigits[2].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-c.png"));
			numDigits[2].location = new Point(26, 35);
			
			numDigits[3].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-d.png"));
			numDigits[3].location = new Point(1, 61);
			
			numDigits[4].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-e.png"));
			numDigits[4].location = new Point(0, 35);
			
			numDigits[5].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-f.png"));
			numDigits[5].location = new Point(1, 7);
			
			numDigits[6].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-g.png"));
			numDigits[6].location = new Point(5, 31);

			numDigits[7].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-p.png"));
			numDigits[7].location = new Point(33, 61);
			// Without transparency, each segment image would paint a white rectangle over its
			// neighbours and the panel colour.
			for(int i = 0; i < numDigits.Length; i++)
			{
				numDigits[i].bmp.MakeTransparent(Color.White);
			}

			// Bit 0x01 is the lowest bit of a digit byte, which is masked off with 0xfe; for M1 to
			// M4 it is taken from bit 0 of the following byte instead. Worked example: 0xa0 sets
			// bits 0x80 and 0x20, which lights images 1 and 2, and segToInt reads the same byte as
			// 1.
			digitBitNum[0].bitNum = 0x1;
			digitBitNum[0].digit = 7;
			digitBitNum[1].bitNum = 0x2;
			digitBitNum[1].digit = 4;
			digitBitNum[2].bitNum = 0x4;
			digitBitNum[2].digit = 5;
			digitBitNum[3].bitNum = 0x8;
			digitBitNum[3].digit = 0;
			digitBitNum[4].bitNum = 0x20;
			digitBitNum[4].digit = 2;
			digitBitNum[5].bitNum = 0x40;
			digitBitNum[5].digit = 6;
			digitBitNum[6].bitNum = 0x80;
			digitBitNum[6].digit = 1;
			digitBitNum[7].bitNum = 0x10;
			digitBitNum[7].digit = 3;

			// Indicator Images Building
			MainDPnt.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainDPnt.png"));
			MainDPnt.bmp.MakeTransparent(Color.White);
			MainDPnt.location = new Point(70, 0);

			Maink.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.Maink.png"));
			Maink.bmp.MakeTransparent(Color.White);
			Maink.location = new Point(104, 0);

			MainMega.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainMega.png"));
			MainMega.bmp.MakeTransparent(Color.White);
			MainMega.location = new Point(115, 0);

			MainOhm.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainOhm.png"));
			MainOhm.bmp.MakeTransparent(Color.White);
			MainOhm.location = new Point(130, 0);

			MainHz.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainHz.png"));
			MainHz.bmp.MakeTransparent(Color.White);
			MainHz.location = new Point(152, 0);

			MaindB.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.dB.png"));
			MaindB.bmp.MakeTransparent(Color.White);
			MaindB.location = new Point(177, 0);

			Mainm.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.Mainm.png"));
			Mainm.bmp.MakeTransparent(Color.White);
			Mainm.location = new Point(201, 7);

			Mainu.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.Mainu.png"));
			Mainu.bmp.MakeTransparent(Color.White);
			Mainu.location = new Point(212, 7);

			MainV.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainV.png"));
			MainV.bmp.MakeTransparent(Color.White);
			MainV.location = new Point(226, 0);

			MainA.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainA.png"));
			MainA.bmp.MakeTransparent(Color.White);
			MainA.location = new Point(240, 0);

			Mainn.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.Mainn.png"));
			Mainn.bmp.MakeTransparent(Color.White);
			Mainn.location = new Point(254, 7);

			MainF.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainF.png"));
			MainF.bmp.MakeTransparent(Color.White);
			MainF.location = new Point(263, 0);

			MainS.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainS.png"));
			MainS.bmp.MakeTransparent(Color.White);
			MainS.location = new Point(272, 0);

			// DC, AVG, AC, sign, LPF and REL offsets are relative to pictureBoxLeftDown, which is
			// 49 by 70.
			MainDC.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainDC.png"));
			MainDC.bmp.MakeTransparent(Color.White);
			MainDC.location = new Point(0, 4);

			MainAVG.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainAVG.png"));
			MainAVG.bmp.MakeTransparent(Color.White);
			MainAVG.location = new Point(23, 4);
			
			MainAC.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainAC.png"));
			MainAC.bmp.MakeTransparent(Color.White);
			MainAC.location = new Point(0, 12);
			
			MainSign.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainSign.png"));
			MainSign.bmp.MakeTransparent(Color.White);
			MainSign.location = new Point(27, 30);
			
			LPF.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.LPF.png"));
			LPF.bmp.MakeTransparent(Color.White);
			LPF.location = new Point(0, 38);
			
			MainRel.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainRel.png"));
			MainRel.bmp.MakeTransparent(Color.White);
			MainRel.location = new Point(8, 53);
			
			// MAX and MIN sit in pictureBoxMaxMin, while AUTO, REC, DH and CAPTURE sit in
			// pictureBoxLeftUp, so MAX and AUTO, both at (0, 0), do not overlap.
			MAX.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MAX.png"));
			MAX.bmp.MakeTransparent(Color.White);
			MAX.location = new Point(0, 0);
			
			MIN.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MIN.png"));
			MIN.bmp.MakeTransparent(Color.White);
			MIN.location = new Point(26, 0);
			
			AUTO.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.AUTO.png"));
			AUTO.bmp.MakeTransparent(Color.White);
			AUTO.location = new Point(0, 0);
			
			REC.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.MainREC.png"));
			REC.bmp.MakeTransparent(Color.White);
			REC.location = new Point(0, 15);
			
			DH.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.DH.png"));
			DH.bmp.MakeTransparent(Color.White);
			DH.location = new Point(37, 15);
			
			CAPTURE.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.CAPTURE.png"));
			CAPTURE.bmp.MakeTransparent(Color.White);
			CAPTURE.location = new Point(0, 30);
			
			// Battery, T2, sub AC, sub sign and buzzer are drawn into pictureBoxMid.
			Battery.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.Battery.png"));
			Battery.bmp.MakeTransparent(Color.White);
			Battery.location = new Point(5, 0);
			
			SubT2.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.SubT2.png"));
			SubT2.bmp.MakeTransparent(Color.White);
			SubT2.location = new Point(28, 0);
			
			SubAC.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.SubAC.png"));
			SubAC.bmp.MakeTransparent(Color.White);
			SubAC.location = new Point(28, 12);
			
			SubSign.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.SubSign.png"));
			SubSign.bmp.MakeTransparent(Color.White);
			SubSign.location = new Point(31, 20);
			
			Buzzer.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.Buzzer.png"));
			Buzzer.bmp.MakeTransparent(Color.White);
			Buzzer.location = new Point(26, 27);
			
			//
			// Sub Digits
			//
			numSubDigits[0].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-a-s.png"));
			// Sub segment offsets are relative to a 28 by 50 sub digit box.
			numSubDigits[0].location = new Point(3, 0);
			
			numSubDigits[1].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-b-s.png"));
			numSubDigits[1].location = new Point(18, 0);

			numSubDigits[2].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-c-s.png"));
			numSubDigits[2].location = new Point(17, 24);

			numSubDigits[3].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-d-s.png"));
			numSubDigits[3].location = new Point(0, 42);

			numSubDigits[4].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-e-s.png"));
			numSubDigits[4].location = new Point(0, 24);

			numSubDigits[5].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-f-s.png"));
			numSubDigits[5].location = new Point(1, 4);

			numSubDigits[6].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-g-s.png"));
			numSubDigits[6].location = new Point(3, 22);

			numSubDigits[7].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.7seg-p-s.png"));
			numSubDigits[7].location = new Point(22, 43);

			for(int i = 0; i < numSubDigits.Length; i++)
			{
				numSubDigits[i].bmp.MakeTransparent(Color.White);
			}

			// Same bit-to-image mapping as the main digits, so segToInt patterns also hold for the
			// small digits.
			digitSubBitNum[0].bitNum = 0x1;
			digitSubBitNum[0].digit = 7;
			digitSubBitNum[1].bitNum = 0x2;
			digitSubBitNum[1].digit = 4;
			digitSubBitNum[2].bitNum = 0x4;
			digitSubBitNum[2].digit = 5;
			digitSubBitNum[3].bitNum = 0x8;
			digitSubBitNum[3].digit = 0;
			digitSubBitNum[4].bitNum = 0x20;
			digitSubBitNum[4].digit = 2;
			digitSubBitNum[5].bitNum = 0x40;
			digitSubBitNum[5].digit = 6;
			digitSubBitNum[6].bitNum = 0x80;
			digitSubBitNum[6].digit = 1;
			digitSubBitNum[7].bitNum = 0x10;
			digitSubBitNum[7].digit = 3;

			// Zeroing the saved frame means the first upate sees a change in every area whose new
			// bits are nonzero.
			for(int i = 0; i < saveData.Length; i++)
			{
				saveData[i] = 0x00;
			}

			// These sub unit images are drawn into pictureBoxRightUp.
			SubMega.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.SubMega.png"));
			SubMega.bmp.MakeTransparent(Color.White);
			SubMega.location = new Point(18, 0);

			Subk.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.Subk.png"));
			Subk.bmp.MakeTransparent(Color.White);
			Subk.location = new Point(29, 0);

			SubHz.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.SubHz.png"));
			SubHz.bmp.MakeTransparent(Color.White);
			SubHz.location = new Point(41, 0);

			Subu.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.Subu.png"));
			Subu.bmp.MakeTransparent(Color.White);
			Subu.location = new Point(18, 17);

			Subm.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.Subm.png"));
			Subm.bmp.MakeTransparent(Color.White);
			Subm.location = new Point(28, 17);


			SubA.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.SubA.png"));
			SubA.bmp.MakeTransparent(Color.White);
			SubA.location = new Point(41, 14);

			SubV.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.SubV.png"));
			SubV.bmp.MakeTransparent(Color.White);
			SubV.location = new Point(49, 14);

			SubPmA.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.SubPmA.png"));
			SubPmA.bmp.MakeTransparent(Color.White);
			SubPmA.location = new Point(0, 28);

			//
			//Line
			//
			Line.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.Line.png"));
			Line.bmp.MakeTransparent(Color.White);
			Line.location = new Point(17, 0);

			//
			// Bars
			//
			int yOff = 7;
			// Multiplies the bar x offsets; at 1.0 the cast to int leaves them unchanged.
			float xscale = 1.0f;
			BarSign.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources7000.barMinus.png"));
			BarSign.bmp.MakeTransparent(Color.White);
			BarSign.location = new Point(12, 24+yOff);
			// The over mark and the bar segments come from the shared Resources set, not from
			// Resources7000.
			BarOver.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-over.png"));
			BarOver.bmp.MakeTransparent(Color.White);
			BarOver.location = new Point(250, 13 + yOff);
			// Bars[i] is segment i+1: x grows by 5 or 6 pixels per step from 20 to 244 while y
			// falls from 26 to 9 (plus yOff), so drawing indexes 0 to ans-1 fills the graph from
			// the left.
			Bars[0].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b1.png"));
			Bars[0].bmp.MakeTransparent(Color.White);
			Bars[0].location = new Point(20, 26 + yOff);
			Bars[1].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b2.png"));
			Bars[1].bmp.MakeTransparent(Color.White);
			Bars[1].location = new Point((int)(xscale * 26), 25 + yOff);
			Bars[2].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b3.png"));
			Bars[2].bmp.MakeTransparent(Color.White);
			Bars[2].location = new Point((int)(xscale * 31), 25 + yOff);
			Bars[3].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b4.png"));
			Bars[3].bmp.MakeTransparent(Color.White);
			Bars[3].location = new Point((int)(xscale * 37), 24 + yOff);
			Bars[4].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b5.png"));
			Bars[4].bmp.MakeTransparent(Color.White);
			Bars[4].location = new Point((int)(xscale * 42), 23 + yOff);
			Bars[5].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b6.png"));
			Bars[5].bmp.MakeTransparent(Color.White);
			Bars[5].location = new Point((int)(xscale * 48), 22 + yOff);
			Bars[6].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b7.png"));
			Bars[6].bmp.MakeTransparent(Color.White);
			Bars[6].location = new Point((int)(xscale * 54), 22 + yOff);
			Bars[7].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b8.png"));
			Bars[7].bmp.MakeTransparent(Color.White);
			Bars[7].location = new Point((int)(xscale * 59), 21 + yOff);
			Bars[8].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b9.png"));
			Bars[8].bmp.MakeTransparent(Color.White);
			Bars[8].location = new Point((int)(xscale * 65), 20 + yOff);
			Bars[9].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b10.png"));
			Bars[9].bmp.MakeTransparent(Color.White);
			Bars[9].location = new Point((int)(xscale * 70), 20 + yOff);
			Bars[10].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b11.png"));
			Bars[10].bmp.MakeTransparent(Color.White);
			Bars[10].location = new Point((int)(xscale * 76), 19 + yOff);
			Bars[11].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b12.png"));
			Bars[11].bmp.MakeTransparent(Color.White);
			Bars[11].location = new Point((int)(xscale * 82), 18 + yOff);
			Bars[12].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b13.png"));
			Bars[12].bmp.MakeTransparent(Color.White);
			Bars[12].location = new Point((int)(xscale * 87), 18 + yOff);
			Bars[13].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b14.png"));
			Bars[13].bmp.MakeTransparent(Color.White);
			Bars[13].location = new Point((int)(xscale * 93), 17 + yOff);
			Bars[14].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b15.png"));
			Bars[14].bmp.MakeTransparent(Color.White);
			Bars[14].location = new Point((int)(xscale * 98), 17 + yOff);
			Bars[15].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b16.png"));
			Bars[15].bmp.MakeTransparent(Color.White);
			Bars[15].location = new Point((int)(xscale * 104), 16 + yOff);
			Bars[16].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b17.png"));
			Bars[16].bmp.MakeTransparent(Color.White);
			Bars[16].location = new Point((int)(xscale * 110), 16 + yOff);
			Bars[17].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b18.png"));
			Bars[17].bmp.MakeTransparent(Color.White);
			Bars[17].location = new Point((int)(xscale * 115), 15 + yOff);
			Bars[18].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b19.png"));
			Bars[18].bmp.MakeTransparent(Color.White);
			Bars[18].location = new Point((int)(xscale * 121), 15 + yOff);
			Bars[19].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b20.png"));
			Bars[19].bmp.MakeTransparent(Color.White);
			Bars[19].location = new Point((int)(xscale * 126), 14 + yOff);
			Bars[20].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b21.png"));
			Bars[20].bmp.MakeTransparent(Color.White);
			Bars[20].location = new Point((int)(xscale * 132), 14 + yOff);
			Bars[21].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b22.png"));
			Bars[21].bmp.MakeTransparent(Color.White);
			Bars[21].location = new Point((int)(xscale * 138), 13 + yOff);
			Bars[22].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b23.png"));
			Bars[22].bmp.MakeTransparent(Color.White);
			Bars[22].location = new Point((int)(xscale * 143), 13 + yOff);
			Bars[23].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b24.png"));
			Bars[23].bmp.MakeTransparent(Color.White);
			Bars[23].location = new Point((int)(xscale * 149), 12 + yOff);
			Bars[24].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b25.png"));
			Bars[24].bmp.MakeTransparent(Color.White);
			Bars[24].location = new Point((int)(xscale * 154), 12 + yOff);
			Bars[25].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b26.png"));
			Bars[25].bmp.MakeTransparent(Color.White);
			Bars[25].location = new Point((int)(xscale * 160), 12 + yOff);
			Bars[26].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b27.png"));
			Bars[26].bmp.MakeTransparent(Color.White);
			Bars[26].location = new Point((int)(xscale * 166), 11 + yOff);
			Bars[27].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b28.png"));
			Bars[27].bmp.MakeTransparent(Color.White);
			Bars[27].location = new Point((int)(xscale * 171), 11 + yOff);
			Bars[28].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b29.png"));
			Bars[28].bmp.MakeTransparent(Color.White);
			Bars[28].location = new Point((int)(xscale * 177), 11 + yOff);
			Bars[29].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b30.png"));
			Bars[29].bmp.MakeTransparent(Color.White);
			Bars[29].location = new Point((int)(xscale * 182), 11 + yOff);
			Bars[30].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b31.png"));
			Bars[30].bmp.MakeTransparent(Color.White);
			Bars[30].location = new Point((int)(xscale * 188), 10 + yOff);
			Bars[31].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b32.png"));
			Bars[31].bmp.MakeTransparent(Color.White);
			Bars[31].location = new Point((int)(xscale * 194), 10 + yOff);
			Bars[32].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b33.png"));
			Bars[32].bmp.MakeTransparent(Color.White);
			Bars[32].location = new Point((int)(xscale * 199), 10 + yOff);
			Bars[33].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b34.png"));
			Bars[33].bmp.MakeTransparent(Color.White);
			Bars[33].location = new Point((int)(xscale * 205), 10 + yOff);
			Bars[34].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b35.png"));
			Bars[34].bmp.MakeTransparent(Color.White);
			Bars[34].location = new Point((int)(xscale * 210), 9 + yOff);
			Bars[35].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b36.png"));
			Bars[35].bmp.MakeTransparent(Color.White);
			Bars[35].location = new Point((int)(xscale * 216), 9 + yOff);
			Bars[36].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b37.png"));
			Bars[36].bmp.MakeTransparent(Color.White);
			Bars[36].location = new Point((int)(xscale * 222), 9 + yOff);
			Bars[37].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b38.png"));
			Bars[37].bmp.MakeTransparent(Color.White);
			Bars[37].location = new Point((int)(xscale * 227), 9 + yOff);
			Bars[38].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b39.png"));
			Bars[38].bmp.MakeTransparent(Color.White);
			Bars[38].location = new Point((int)(xscale * 233), 9 + yOff);
			Bars[39].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b40.png"));
			Bars[39].bmp.MakeTransparent(Color.White);
			Bars[39].location = new Point((int)(xscale * 238), 9 + yOff);
			Bars[40].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b41.png"));
			Bars[40].bmp.MakeTransparent(Color.White);
			Bars[40].location = new Point((int)(xscale * 244), 9 + yOff);
			
			// traceNumber
			pictureBoxNo.BackColor = Color.Transparent;
			Bitmap bmp = null;
			// chNum 0 to 7 selects images NO-1 to NO-8; any other value leaves bmp null, and the
			// box then shows nothing.
			switch (chNum)
			{
				case 0:
					bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-1.png"));
					break;
				case 1:
					bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-2.png"));
					break;
				case 2:
					bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-3.png"));
					break;
				case 3:
					bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-4.png"));
					break;
				case 4:
					bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-5.png"));
					break;
				case 5:
					bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-6.png"));
					break;
				case 6:
					bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-7.png"));
					break;
				case 7:
					bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-8.png"));
					break;
			}
			pictureBoxNo.Image = bmp;
		}

		/// <summary>
		/// Redraws one large digit when its segment bits differ from saveData. offset is the
		/// digit's frame byte and e draws into that digit's box; when the bits match, nothing is
		/// drawn because the earlier drawing is still on screen.
		/// </summary>
		private void updateMainDigit(int offset, byte[] rawData, System.Drawing.Graphics e)
		{
			bool bUpdate;
			byte changedBit;

			// Bit 0 of the digit's own byte is not one of its segments, so it is cleared before
			// comparing and drawing.
			changedBit = (byte) (rawData[offset + 0] & 0xfe);

			bUpdate = false;
			// Digits at bytes 4 to 7 borrow bit 0 of the next byte as their 0x01 segment; for
			// offset 5 with byte 6 equal to 0x01, changedBit gets bit 0x01, which digitBitNum maps
			// to image 7. The digits at bytes 8 and 10 have no such segment.
			if ((offset >= 4) && (offset <= 7))
			{
				changedBit |= (byte) (rawData[offset + 1] & 0x01);
				
				// Both the digit's own bits and the borrowed bit are compared, so a change in
				// either byte redraws the digit.
				if (((byte) (saveData[offset + 0] & 0xfe) != (byte) (changedBit & 0xfe)) ||
						((byte)(saveData[offset+1] &0x01) != (byte)(changedBit & 0x01)))
				{
					bUpdate = true;
				}
				else
				{
					bUpdate = false;
				}
			}
			else
			{
				if ((byte) (saveData[offset + 0] & 0xfe) != (byte)(changedBit & 0xfe))
				{
					bUpdate = true;
				}
				else
				{
					bUpdate = false;
				}
			}

			if (bUpdate == true)
			{
				// Every digit box has the same back colour, so M1's colour clears any of them.
				e.Clear(pictureBoxM1.BackColor);
				// After the clear, each set bit adds its segment image, so segments that went dark
				// simply stay cleared.
				for (int i = 0; i < digitBitNum.Length; i++)
				{
					if ((digitBitNum[i].bitNum & changedBit) != 0)
					{
						e.DrawImage(numDigits[digitBitNum[i].digit].bmp, numDigits[digitBitNum[i].digit].location.X, numDigits[digitBitNum[i].digit].location.Y);
					}
				}
			}
		}

		/// <summary>
		/// Small-digit counterpart of updateMainDigit for frame bytes 12 to 15; here bytes 12 to 14
		/// borrow bit 0 of the next byte, and byte 15 does not.
		/// </summary>
		private void updateSubDigit(int offset, byte[] rawData, System.Drawing.Graphics e)
		{
			bool bUpdate;
			byte changedBit;

			changedBit = (byte) (rawData[offset + 0] & 0xfe);

			bUpdate = false;
			if ((offset >= 12) && (offset <= 14))
			{
				changedBit |= (byte) (rawData[offset + 1] & 0x01);
				
				if (((byte) (saveData[offset + 0] & 0xfe) != (byte) (changedBit & 0xfe)) ||
					((byte) (saveData[offset + 1] & 0x01) != (byte) (changedBit & 0x01)))
				{
					bUpdate = true;
				}
				else
				{
					bUpdate = false;
				}
			}
			else
			{
				if ((byte) (saveData[offset + 0] & 0xfe) != (byte) (changedBit & 0xfe))
				{
					bUpdate = true;
				}
				else
				{
					bUpdate = false;
				}
			}

			if (bUpdate == true)
			{
				// The sub boxes share the main boxes' back colour, so M1's colour clears them too.
				e.Clear(pictureBoxM1.BackColor);
				for (int i = 0; i < digitSubBitNum.Length; i++)
				{
					if ((digitSubBitNum[i].bitNum & changedBit) != 0)
					{
						e.DrawImage(numSubDigits[digitSubBitNum[i].digit].bmp, numSubDigits[digitSubBitNum[i].digit].location.X, numSubDigits[digitSubBitNum[i].digit].location.Y);
					}
				}
			}
		}

		/// <summary>
		/// Entry point for each frame: draws digits and the bar graph, then each annunciator area
		/// whose masked bytes changed, and only at the end copies the frame into saveData. Every
		/// comparison above relies on saveData still holding the previous frame. rawData needs at
		/// least 18 bytes for the indexes read here and at most 30 for the final copy.
		/// </summary>
		public override void upate(byte[] rawData, string model)
		{
			// M1 to M5 show bytes 4 to 8 and M6 shows byte 10; byte 9 is skipped, and each
			// Graphics is disposed as soon as its digit is done.
			using (Graphics digitGraphics = pictureBoxM1.CreateGraphics()) updateMainDigit(4, rawData, digitGraphics);
			using (Graphics digitGraphics = pictureBoxM2.CreateGraphics()) updateMainDigit(5, rawData, digitGraphics);
			using (Graphics digitGraphics = pictureBoxM3.CreateGraphics()) updateMainDigit(6, rawData, digitGraphics);
			using (Graphics digitGraphics = pictureBoxM4.CreateGraphics()) updateMainDigit(7, rawData, digitGraphics);
			using (Graphics digitGraphics = pictureBoxM5.CreateGraphics()) updateMainDigit(8, rawData, digitGraphics);
			using (Graphics digitGraphics = pictureBoxM6.CreateGraphics()) updateMainDigit(10, rawData, digitGraphics);

			// The four small digits show bytes 12 to 15.
			using (Graphics digitGraphics = pictureBoxSub1.CreateGraphics()) updateSubDigit(12, rawData, digitGraphics);
			using (Graphics digitGraphics = pictureBoxSub2.CreateGraphics()) updateSubDigit(13, rawData, digitGraphics);
			using (Graphics digitGraphics = pictureBoxSub3.CreateGraphics()) updateSubDigit(14, rawData, digitGraphics);
			using (Graphics digitGraphics = pictureBoxSub4.CreateGraphics()) updateSubDigit(15, rawData, digitGraphics);

			Graphics g;

			// Bar Graph
			g = pictureBoxBarGraph.CreateGraphics();
			// The bar graph runs on every frame and does its own incremental drawing against
			// ansSave, so it has no change test here.
			drawBarGraph(g, rawData);
			g.Dispose();

			// The main unit area depends on byte 10 bit 0, the top four bits of byte 16 and all of
			// byte 17; a change in any of them clears and redraws the whole area from rawData.
			if (    ((saveData[10] & 0x01) != (rawData[10] & 0x01)) ||
					((saveData[16] & 0xf0) != (rawData[16] & 0xf0)) ||
					((saveData[17] & 0xff) != (rawData[17] & 0xff))
				)
			{
				g = pictureBoxMainFunc.CreateGraphics();
				g.Clear(pictureBoxMainFunc.BackColor);

				if ((rawData[17] & 0x80) != 0)
				{
					g.DrawImage(MainDPnt.bmp, MainDPnt.location);
				}
				if ((rawData[17] & 0x40) != 0)
				{
					g.DrawImage(Maink.bmp, Maink.location);
				}
				if ((rawData[17] & 0x20) != 0)
				{
					g.DrawImage(MainMega.bmp, MainMega.location);
				}
				if ((rawData[17] & 0x10) != 0)
				{
					g.DrawImage(MainOhm.bmp, MainOhm.location);
				}
				if ((rawData[17] & 0x08) != 0)
				{
					g.DrawImage(Mainu.bmp, Mainu.location);
				}
				if ((rawData[17] & 0x04) != 0)
				{
					g.DrawImage(Mainm.bmp, Mainm.location);
				}
				if ((rawData[17] & 0x02) != 0)
				{
					g.DrawImage(MaindB.bmp, MaindB.location);
				}
				if ((rawData[17] & 0x01) != 0)
				{
					g.DrawImage(MainHz.bmp, MainHz.location);
				}
				if ((rawData[10] & 0x01) != 0)
				{
					g.DrawImage(MainV.bmp, MainV.location);
				}
				if ((rawData[16] & 0x80) != 0)
				{
					g.DrawImage(MainA.bmp, MainA.location);
				}
				if ((rawData[16] & 0x40) != 0)
				{
					g.DrawImage(Mainn.bmp, Mainn.location);
				}
				if ((rawData[16] & 0x20) != 0)
				{
					g.DrawImage(MainF.bmp, MainF.location);
				}
				if ((rawData[16] & 0x10) != 0)
				{
					g.DrawImage(MainS.bmp, MainS.location);
				}
				g.Dispose();
			}

			// The LeftDown area depends on byte 2 bits 0x90, byte 3 bits 0xc1 and byte 4 bit 0;
			// byte 3 bit 0x20 is left to drawBarGraph as the bar sign.
			if (    ((saveData[2] & 0x90) != (rawData[2] & 0x90)) ||
					((saveData[3] & 0xc1) != (rawData[3] & 0xc1)) ||
					((saveData[4] & 0x01) != (rawData[4] & 0x01))
			   )
			{
				g = pictureBoxLeftDown.CreateGraphics();

				g.Clear(pictureBoxLeftDown.BackColor);

				if ((rawData[2] & 0x10) != 0)
				{
					g.DrawImage(MainDC.bmp, MainDC.location);
				}
				if ((rawData[3] & 0x01) != 0)
				{
					g.DrawImage(MainAC.bmp, MainAC.location);
				}
				if ((rawData[2] & 0x80) != 0)
				{
					g.DrawImage(MainAVG.bmp, MainAVG.location);
				}
				if ((rawData[3] & 0x80) != 0)
				{
					g.DrawImage(MainSign.bmp, MainSign.location);
				}
				if ((rawData[3] & 0x40) != 0)
				{
					g.DrawImage(LPF.bmp, LPF.location);
				}
				if ((rawData[4] & 0x01) != 0)
				{
					g.DrawImage(MainRel.bmp, MainRel.location);
				}
				g.Dispose();
			}

			// MAX and MIN are byte 2 bits 0x20 and 0x40.
			if ((saveData[2] & 0x60) != (rawData[2] & 0x60))
			{
				g = pictureBoxMaxMin.CreateGraphics();
				g.Clear(pictureBoxMaxMin.BackColor);
				if ((rawData[2] & 0x40) != 0)
				{
					g.DrawImage(MIN.bmp, MIN.location);
				}
				if ((rawData[2] & 0x20) != 0)
				{
					g.DrawImage(MAX.bmp, MAX.location);
				}
				g.Dispose();
			}

			// The low nibble of byte 2 holds AUTO 0x01, REC 0x02, CAPTURE 0x04 and DH 0x08; bit
			// 0x04 is also the bit drawBarGraph tests to hide the bar.
			if ((saveData[2] & 0x0f) != (rawData[2] & 0x0f))
			{
				g = pictureBoxLeftUp.CreateGraphics();
				g.Clear(pictureBoxLeftUp.BackColor);
				if ((rawData[2] & 0x08) != 0)
				{
					g.DrawImage(DH.bmp, DH.location);
				}
				if ((rawData[2] & 0x04) != 0)
				{
					g.DrawImage(CAPTURE.bmp, CAPTURE.location);
				}
				if ((rawData[2] & 0x02) != 0)
				{
					g.DrawImage(REC.bmp, REC.location);
				}
				if ((rawData[2] & 0x01) != 0)
				{
					g.DrawImage(AUTO.bmp, AUTO.location);
				}
				g.Dispose();
			}

			// The Mid area depends on the high nibble of byte 11 and on byte 12 bit 0, which is
			// not a segment of the small digit at byte 12.
			if (((saveData[11] & 0xf0) != (rawData[11] & 0xf0)) || ((saveData[12] & 0x01) != (rawData[12] & 0x01)))
			{
				g = pictureBoxMid.CreateGraphics();
				g.Clear(pictureBoxMid.BackColor);
				if ((rawData[11] & 0x80) != 0)
				{
					g.DrawImage(Battery.bmp, Battery.location);
				}
				if ((rawData[11] & 0x40) != 0)
				{
					g.DrawImage(SubT2.bmp, SubT2.location);
				}
				if ((rawData[11] & 0x20) != 0)
				{
					g.DrawImage(SubAC.bmp, SubAC.location);
				}
				if ((rawData[11] & 0x10) != 0)
				{
					g.DrawImage(SubSign.bmp, SubSign.location);
				}
				if ((rawData[12] & 0x01) != 0)
				{
					g.DrawImage(Buzzer.bmp, Buzzer.location);
				}
				g.Dispose();
			}

			// Uses the low nibble of byte 16, whose high nibble belongs to the main unit area,
			// together with the low nibble of byte 11.
			if (((saveData[11] & 0x0f) != (rawData[11] & 0x0f)) || ((saveData[16] & 0x0f) != (rawData[16] & 0x0f)))
			{
				g = pictureBoxRightUp.CreateGraphics();
				g.Clear(pictureBoxRightUp.BackColor);
				if ((rawData[16] & 0x01) != 0)
				{
					g.DrawImage(SubMega.bmp, SubMega.location);
				}
				if ((rawData[16] & 0x02) != 0)
				{
					g.DrawImage(Subk.bmp, Subk.location);
				}
				if ((rawData[16] & 0x04) != 0)
				{
					g.DrawImage(SubHz.bmp, SubHz.location);
				}
				if ((rawData[16] & 0x08) != 0)
				{
					g.DrawImage(SubV.bmp, SubV.location);
				}
				if ((rawData[11] & 0x01) != 0)
				{
					g.DrawImage(Subu.bmp, Subu.location);
				}
				if ((rawData[11] & 0x02) != 0)
				{
					g.DrawImage(Subm.bmp, Subm.location);
				}
				if ((rawData[11] & 0x04) != 0)
				{
					g.DrawImage(SubA.bmp, SubA.location);
				}
				if ((rawData[11] & 0x08) != 0)
				{
					g.DrawImage(SubPmA.bmp, SubPmA.location);
				}
				g.Dispose();
			}
			// Save current data in order to know next update.
			for(int i = 0; i < rawData.Length; i++)
			{
				// The copy length follows rawData, so a shorter frame leaves the tail of saveData
				// as it was.
				saveData[i] = rawData[i];
			}
		}

		/// <summary>
		/// Draws the bar graph for a frame into e; upate calls it with the new frame and the Paint
		/// handler with saveData. It decides whether the bar applies, turns the main digits into a
		/// number, and scales that number to a segment count. It then either adds segments to the
		/// last drawing or redraws from a cleared base.
		/// </summary>
		private void drawBarGraph(System.Drawing.Graphics e, byte[] rawData)
		{
			bool bBarUpdateExecuted = false;

			// show only for voltage, current or resistance while not capturing
			if ((rawData[10] & 0x01) != 0 /*V*/|| (rawData[16] & 0x80) != 0/*A*/ || (rawData[17] & 0x10) != 0/*Ohm*/)
			{
				// The capture bit 0x04 of byte 2 is read from saveData, which is the previous
				// frame when upate makes the call.
				if ((saveData[2] & 0x04) == 0)
				{
					// Continues when the sub unit area shows Hz (byte 16 bit 0x04), or when it
					// shows neither sub V (byte 16 bit 0x08) nor sub A (byte 11 bit 0x04).
					if (((rawData[16] & 0x04) != 0) || (((rawData[16] & 0x08) == 0) && (rawData[11] & 0x04) == 0))
					{
						// Skipped, leaving the area cleared at the end, only when bytes 12 to 15
						// all contain these masks at once.
						if (((rawData[12] & 0xf2) != 0xf2) ||
								((rawData[13] & 0x20) != 0x20) ||
								((rawData[14] & 0x72) != 0x72) ||
								((rawData[15] & 0xf2) != 0xf2))
						{
							// calcult present value
							int[] digit = new int[6];
							// segToInt gives -1 for any byte not in its table, including a blank
							// 0.
							digit[0] = segToInt((byte) (rawData[4 + 0] & 0xfe));
							digit[1] = segToInt((byte) (rawData[5 + 0] & 0xfe));
							digit[2] = segToInt((byte) (rawData[6 + 0] & 0xfe));
							digit[3] = segToInt((byte) (rawData[7 + 0] & 0xfe));
							digit[4] = segToInt((byte) (rawData[8 + 0] & 0xfe));
							// digit[5] is used only in the six-digit case below.
							digit[5] = segToInt((byte) (rawData[10 + 0] & 0xfe));

							// Only the first five digits are checked; byte 10 alone decides
							// whether the reading has five or six digits.
							if ((digit[0] >= 0) && (digit[1] >= 0) && (digit[2] >= 0) && (digit[3] >= 0) && (digit[4] >= 0))
							{
								int value = 0;
								// A blank sixth digit means a five-digit reading: digits 2,5,0,0,0
								// give 25000, and with a sixth digit 0 the reading becomes 250000.
								if ((rawData[10 + 0] & 0xfe) == 0)
								{
									value = digit[0] * 10000 + digit[1] * 1000 + digit[2] * 100 + digit[3] * 10 + digit[4];
								}
								else
								{
									value = digit[0] * 100000 + digit[1] * 10000 + digit[2] * 1000 + digit[3] * 100 + digit[4] * 10 + digit[5];
								}

								// fullScale follows the digit count, so 25000 of 50000 and 250000
								// of 500000 light the same bar length.
								int fullScale = ((rawData[10 + 0] & 0xfe) == 0) ? 50000 : 500000;

								// Rounds up: 41 × 25000 = 1025000, and dividing by 50000 gives 20
								// with a remainder, so ans becomes 21. A reading of 50000 gives
								// exactly 41, and 60000 gives 49.2, rounded up to 50, which is
								// over range. The largest product, 41 × 999999, still fits in an
								// int.
								int ans = (BAR_MAX * value) / fullScale;
								if (((BAR_MAX * value) % fullScale) != 0)
								{
									ans += 1;
								}

								int from = 0;

								bool bRedrawAll = false;
								// A smaller count, or nothing drawn before, needs a clear and a
								// full redraw, since single segments cannot be erased. A larger
								// count draws only segments ansSave to ans-1, and an equal count
								// redraws segments 0 to ans-1 over themselves.
								if (ans < ansSave || ansSave == 0)
								{
									bRedrawAll = true;
								}
								else if (ans > ansSave)
								{
									from = ansSave;
								}
								// Clamped before the drawing loop so Bars is never indexed past
								// 40. The over mark is drawn only on entering the over state or
								// after a full redraw, not on every frame.
								if (ans > BAR_MAX)
								{
									ans = BAR_MAX;
									if (bIsBarOver == false)
									{
										e.DrawImage(BarOver.bmp, BarOver.location);
										bIsBarOver = true;
									}
								}
								else
								{
									if (bIsBarOver == true)
									{
										bRedrawAll = true;
										from = 0;
										bIsBarOver = false;
									}
								}
								if (!bRedrawAll)
								{
									// Byte 3 bit 0x20 is the sign drawn by drawBarBase; a flip has
									// to clear the base even when the count grew.
									if ((byte)(saveData[3] & 0x20) != (byte)(rawData[3] & 0x20))//Sign(+/-)
									{
										bRedrawAll = true;
										from = 0;
									}
								}
								if (bRedrawAll == true)
								{
									// The clear also erases the over mark, so it is put back just
									// below while the over state holds.
									drawBarBase(e, rawData);
									if (bIsBarOver == true)
									{
										e.DrawImage(BarOver.bmp, BarOver.location);
									}
								}

								// from is 0 after a full redraw and ansSave after growth; ans is
								// at most BAR_MAX here.
								for (; from < ans; from++)
								{
									e.DrawImage(Bars[from].bmp, Bars[from].location);
								}
								// Records the clamped count, so staying over range keeps comparing
								// equal, and a drop back below BAR_MAX triggers the full redraw
								// above.
								ansSave = ans;
								bBarUpdateExecuted = true;
							}
							else
							{
								if ((digit[2] == 0) && ((rawData[7] & 0xfe) == 22))	//in the case of "-oL"
								{
									// The full bar and the over mark are drawn once; later frames
									// in the same state draw nothing while bIsBarOver stays true.
									if (bIsBarOver == false)
									{
										drawBarBase(e, rawData);
										for (int i = 0; i < Bars.Length; i++)
										{
											e.DrawImage(Bars[i].bmp, Bars[i].location);
										}
										e.DrawImage(BarOver.bmp, BarOver.location);
										bIsBarOver = true;
									}
								}
								else
								{
									// draw base only
									drawBarBase(e, rawData);
									// Resetting both makes the next valid reading start with a
									// full redraw.
									bIsBarOver = false;
									ansSave = 0;
								}

								bBarUpdateExecuted = true;
							}
						}
					}
				}
			}
			// Any path on which the bar does not apply blanks the area, and ansSave 0 forces a
			// full redraw when the bar returns.
			if (bBarUpdateExecuted == false)
			{
				e.Clear(pictureBoxBarGraph.BackColor);
				ansSave = 0;
			}
		}

		/// <summary>
		/// Clears the bar area, draws the base line, and adds the minus sign when byte 3 bit 0x20
		/// is set; every full redraw starts here, so segments and the over mark have to be drawn
		/// after it.
		/// </summary>
		private void drawBarBase(System.Drawing.Graphics e, byte[] rawData)
		{
			e.Clear(pictureBoxBarGraph.BackColor);
			e.DrawImage(Line.bmp, Line.location);
			if ((rawData[3] & 0x20) != 0)
			{
				e.DrawImage(BarSign.bmp, BarSign.location);
			}
		}

		/// <summary>
		/// Converts a digit byte with bit 0 masked off to its value 0 to 9, or to -1 for any other
		/// byte. The keys are the same bit patterns digitBitNum lights: 0xfe has all seven upper
		/// bits and reads 8, while 0xfc lacks bit 0x02 and reads 9.
		/// </summary>
		private int segToInt(byte seg)
		{
			int retVal = -1;
			switch (seg)
			{
				case 0xbe:
					retVal = 0x00;
					break;
				case 0xa0:
					retVal = 0x01;
					break;
				case 0xda:
					retVal = 0x02;
					break;
				case 0xf8:
					retVal = 0x03;
					break;
				case 0xe4:
					retVal = 0x04;
					break;
				case 0x7c:
					retVal = 0x05;
					break;
				case 0x7e:
					retVal = 0x06;
					break;
				case 0xa8:
					retVal = 0x07;
					break;
				case 0xfc:
					retVal = 0x09;
					break;
				case 0xfe:
					retVal = 0x08;
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Marks this channel's virtual display as no longer shown in the shared settings.
		/// </summary>
		private void VirtualDisplayPC7000Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			SettingData.Instance.BIsVirtualDispValids[chNum] = false;
		}

		/// <summary>
		/// Detaches from the owner and stores the position for the next constructor, skipping that
		/// step when the window is minimized, since a minimized Location is not the normal
		/// placement.
		/// </summary>
		private void VirtualDisplayPC7000Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			this.Owner = null;

			if (this.WindowState != FormWindowState.Minimized)
			{
				SettingData.Instance.VirtualDispLocations[chNum] = this.Location;
			}
		}

		/// <summary>
		/// Each main digit Paint handler passes its digit's frame byte, matching the offsets upate
		/// uses.
		/// </summary>
		private void pictureBoxM1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			pictureBoxMain_CommonPaint(sender, e, 4);
		}

		private void pictureBoxM2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			pictureBoxMain_CommonPaint(sender, e, 5);
		}

		private void pictureBoxM3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			pictureBoxMain_CommonPaint(sender, e, 6);
		}

		private void pictureBoxM4_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			pictureBoxMain_CommonPaint(sender, e, 7);
		}

		private void pictureBoxM5_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			pictureBoxMain_CommonPaint(sender, e, 8);
		}

		private void pictureBoxM6_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			pictureBoxMain_CommonPaint(sender, e, 10);
		}

		/// <summary>
		/// Repaints a large digit from saveData after the box is invalidated, since drawing done
		/// through CreateGraphics is not retained. Bytes 8 and up use their own upper seven bits,
		/// while bytes 4 to 7 take the 0x01 segment from bit 0 of the next byte, as updateMainDigit
		/// does.
		/// </summary>
		private void pictureBoxMain_CommonPaint(object sender, System.Windows.Forms.PaintEventArgs e, int index)
		{
			for (int i = 0; i < digitBitNum.Length; i++)
			{
				bool bPaint = false;

				if (index >= 8)
				{
					bPaint = ((digitBitNum[i].bitNum & (saveData[index] & 0xfe)) == 0) ? false : true;
				}
				else
				{
					// The bitNum != 0x01 test already leaves out the byte's own bit 0, so no 0xfe
					// mask is needed in this branch.
					if (((digitBitNum[i].bitNum != 0x01) && ((digitBitNum[i].bitNum & saveData[index]) != 0))
							||((digitBitNum[i].bitNum == 0x01) && ((digitBitNum[i].bitNum & saveData[index + 1]) != 0)))
					{
						bPaint = true;
					}
				}
				if (bPaint)
				{
					e.Graphics.DrawImage(numDigits[digitBitNum[i].digit].bmp, numDigits[digitBitNum[i].digit].location.X, numDigits[digitBitNum[i].digit].location.Y);
				}
			}
		}

		/// <summary>
		/// Sub counterpart of pictureBoxMain_CommonPaint: only byte 15 lacks the borrowed bit,
		/// matching the range 12 to 14 in updateSubDigit.
		/// </summary>
		private void pictureBoxSub_CommonPaint(object sender, System.Windows.Forms.PaintEventArgs e, int index)
		{
			for (int i = 0; i < digitSubBitNum.Length; i++)
			{
				bool bPaint = false;

				if (index == 15)
				{
					bPaint = ((digitSubBitNum[i].bitNum & (saveData[index] & 0xfe)) == 0) ? false : true;
				}
				else
				{
					if (((digitSubBitNum[i].bitNum != 0x01) && ((digitSubBitNum[i].bitNum & saveData[index]) != 0))
						|| ((digitSubBitNum[i].bitNum == 0x01) && ((digitSubBitNum[i].bitNum & saveData[index + 1]) != 0)))
					{
						bPaint = true;
					}
				}
				if (bPaint)
				{
					e.Graphics.DrawImage(numSubDigits[digitSubBitNum[i].digit].bmp, numSubDigits[digitSubBitNum[i].digit].location.X, numSubDigits[digitSubBitNum[i].digit].location.Y);
				}
			}
		}

		/// <summary>
		/// Each sub digit Paint handler passes its frame byte, 12 to 15, matching upate.
		/// </summary>
		private void pictureBoxSub1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			pictureBoxSub_CommonPaint(sender, e, 12);
		}

		private void pictureBoxSub2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			pictureBoxSub_CommonPaint(sender, e, 13);
		}

		private void pictureBoxSub3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			pictureBoxSub_CommonPaint(sender, e, 14);
		}

		private void pictureBoxSub4_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			pictureBoxSub_CommonPaint(sender, e, 15);
		}

		/// <summary>
		/// Resetting the bar state makes drawBarGraph rebuild the whole graph from saveData on each
		/// repaint, instead of adding to segments the repaint has erased.
		/// </summary>
		private void pictureBoxBarGraph_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			bIsBarOver = false;
			ansSave = 0;
			drawBarGraph(e.Graphics, saveData);
		}

		/// <summary>
		/// Mirrors the main unit block of upate bit for bit but reads saveData; a change to one
		/// mapping has to be made in both places.
		/// </summary>
		private void pictureBoxMainFunc_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.Clear(pictureBoxMainFunc.BackColor);

			if ((saveData[17] & 0x80) != 0)
			{
				e.Graphics.DrawImage(MainDPnt.bmp, MainDPnt.location);
			}
			if ((saveData[17] & 0x40) != 0)
			{
				e.Graphics.DrawImage(Maink.bmp, Maink.location);
			}
			if ((saveData[17] & 0x20) != 0)
			{
				e.Graphics.DrawImage(MainMega.bmp, MainMega.location);
			}
			if ((saveData[17] & 0x10) != 0)
			{
				e.Graphics.DrawImage(MainOhm.bmp, MainOhm.location);
			}
			if ((saveData[17] & 0x08) != 0)
			{
				e.Graphics.DrawImage(Mainu.bmp, Mainu.location);
			}
			if ((saveData[17] & 0x04) != 0)
			{
				e.Graphics.DrawImage(Mainm.bmp, Mainm.location);
			}
			if ((saveData[17] & 0x02) != 0)
			{
				e.Graphics.DrawImage(MaindB.bmp, MaindB.location);
			}
			if ((saveData[17] & 0x01) != 0)
			{
				e.Graphics.DrawImage(MainHz.bmp, MainHz.location);
			}
			if ((saveData[10] & 0x01) != 0)
			{
				e.Graphics.DrawImage(MainV.bmp, MainV.location);
			}
			if ((saveData[16] & 0x80) != 0)
			{
				e.Graphics.DrawImage(MainA.bmp, MainA.location);
			}
			if ((saveData[16] & 0x40) != 0)
			{
				e.Graphics.DrawImage(Mainn.bmp, Mainn.location);
			}
			if ((saveData[16] & 0x20) != 0)
			{
				e.Graphics.DrawImage(MainF.bmp, MainF.location);
			}
			if ((saveData[16] & 0x10) != 0)
			{
				e.Graphics.DrawImage(MainS.bmp, MainS.location);
			}
		}

		/// <summary>
		/// Repaint counterpart of the RightUp block in upate, using the same bits of bytes 11 and
		/// 16.
		/// </summary>
		private void pictureBoxRightUp_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.Clear(pictureBoxRightUp.BackColor);
			if ((saveData[16] & 0x01) != 0)
			{
				e.Graphics.DrawImage(SubMega.bmp, SubMega.location);
			}
			if ((saveData[16] & 0x02) != 0)
			{
				e.Graphics.DrawImage(Subk.bmp, Subk.location);
			}
			if ((saveData[16] & 0x04) != 0)
			{
				e.Graphics.DrawImage(SubHz.bmp, SubHz.location);
			}
			if ((saveData[16] & 0x08) != 0)
			{
				e.Graphics.DrawImage(SubV.bmp, SubV.location);
			}
			if ((saveData[11] & 0x01) != 0)
			{
				e.Graphics.DrawImage(Subu.bmp, Subu.location);
			}
			if ((saveData[11] & 0x02) != 0)
			{
				e.Graphics.DrawImage(Subm.bmp, Subm.location);
			}
			if ((saveData[11] & 0x04) != 0)
			{
				e.Graphics.DrawImage(SubA.bmp, SubA.location);
			}
			if ((saveData[11] & 0x08) != 0)
			{
				e.Graphics.DrawImage(SubPmA.bmp, SubPmA.location);
			}
		}

		/// <summary>
		/// Repaint counterpart of the LeftDown block in upate, using bytes 2, 3 and 4.
		/// </summary>
		private void pictureBoxLeftDown_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.Clear(pictureBoxLeftDown.BackColor);
			if ((saveData[2] & 0x10) != 0)
			{
				e.Graphics.DrawImage(MainDC.bmp, MainDC.location);
			}
			if ((saveData[3] & 0x01) != 0)
			{
				e.Graphics.DrawImage(MainAC.bmp, MainAC.location);
			}
			if ((saveData[2] & 0x80) != 0)
			{
				e.Graphics.DrawImage(MainAVG.bmp, MainAVG.location);
			}
			if ((saveData[3] & 0x80) != 0)
			{
				e.Graphics.DrawImage(MainSign.bmp, MainSign.location);
			}
			if ((saveData[3] & 0x40) != 0)
			{
				e.Graphics.DrawImage(LPF.bmp, LPF.location);
			}
			if ((saveData[4] & 0x01) != 0)
			{
				e.Graphics.DrawImage(MainRel.bmp, MainRel.location);
			}
		}

		/// <summary>
		/// Repaint counterpart of the MAX and MIN block in upate.
		/// </summary>
		private void pictureBoxMaxMin_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.Clear(pictureBoxMaxMin.BackColor);
			if ((saveData[2] & 0x40) != 0)
			{
				e.Graphics.DrawImage(MIN.bmp, MIN.location);
			}
			if ((saveData[2] & 0x20) != 0)
			{
				e.Graphics.DrawImage(MAX.bmp, MAX.location);
			}
		}

		/// <summary>
		/// Repaint counterpart of the LeftUp block in upate, using the low nibble of byte 2.
		/// </summary>
		private void pictureBoxLeftUp_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.Clear(pictureBoxLeftUp.BackColor);
			if ((saveData[2] & 0x08) != 0)
			{
				e.Graphics.DrawImage(DH.bmp, DH.location);
			}
			if ((saveData[2] & 0x04) != 0)
			{
				e.Graphics.DrawImage(CAPTURE.bmp, CAPTURE.location);
			}
			if ((saveData[2] & 0x02) != 0)
			{
				e.Graphics.DrawImage(REC.bmp, REC.location);
			}
			if ((saveData[2] & 0x01) != 0)
			{
				e.Graphics.DrawImage(AUTO.bmp, AUTO.location);
			}
		}

		/// <summary>
		/// Repaint counterpart of the Mid block in upate, using byte 11 and byte 12 bit 0.
		/// </summary>
		private void pictureBoxMid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.Clear(pictureBoxMid.BackColor);
			if ((saveData[11] & 0x80) != 0)
			{
				e.Graphics.DrawImage(Battery.bmp, Battery.location);
			}
			if ((saveData[11] & 0x40) != 0)
			{
				e.Graphics.DrawImage(SubT2.bmp, SubT2.location);
			}
			if ((saveData[11] & 0x20) != 0)
			{
				e.Graphics.DrawImage(SubAC.bmp, SubAC.location);
			}
			if ((saveData[11] & 0x10) != 0)
			{
				e.Graphics.DrawImage(SubSign.bmp, SubSign.location);
			}
			if ((saveData[12] & 0x01) != 0)
			{
				e.Graphics.DrawImage(Buzzer.bmp, Buzzer.location);
			}
		}

		/// <summary>
		/// Keeps the stored position current while the user drags, but only after Load and never
		/// for a minimized window.
		/// </summary>
		private void VirtualDisplayPC7000Form_Move(object sender, System.EventArgs e)
		{
			if (bIsLoadedForm && this.WindowState != FormWindowState.Minimized)
			{
				SettingData.Instance.VirtualDispLocations[chNum] = this.Location;
			}
		}

		/// <summary>
		/// Fixed model code for this display form; it does not depend on the frame or the channel.
		/// </summary>
		public override int whichIsModel()
		{
			return 134;
		}

		/// <summary>
		/// Blanks the display. Zeroing saveData makes the next upate see every nonzero bit as a
		/// change and makes later repaints draw nothing lit. Each drawing box is cleared to the
		/// designer panel colour 220, 220, 200, while the channel number box is left as it is.
		/// </summary>
		public override void clear()
		{
			for (int j = 0; j < saveData.Length; j++)
			{
				saveData[j] = 0;
			}

			Graphics g;
			g = pictureBoxLeftUp.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxMid.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxSub1.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxSub2.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxSub3.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxSub4.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxRightUp.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxMainFunc.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxBarGraph.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));
			// Reset together with the bar area, so the next valid reading triggers a full bar
			// redraw and redraws the over mark if needed.
			ansSave = 0;
			bIsBarOver = false;

			g = pictureBoxMaxMin.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxM1.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxM2.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxM3.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxM4.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxM5.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxM6.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));

			g = pictureBoxLeftDown.CreateGraphics();
			g.Clear(Color.FromArgb(220, 220, 200));
		}
	}
}

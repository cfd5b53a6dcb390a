/*
 * Draws one channel's meter LCD from raw status bytes. upate receives a frame, turns its bit flags
 * into segment and mark images, and redraws only the picture boxes whose source bits differ from
 * the last frame. saveData holds that last frame: upate compares against it first and copies the
 * new bytes in at the end, and every Paint handler redraws its box from saveData so invalidated
 * areas come back as they were. buildGuiControls runs from the Load handler and loads all bitmaps,
 * positions and bit tables the drawing paths use, so it must run before any of them. The bar graph
 * is drawn step by step using ansSave and bIsBarOver, and the window position is kept per channel
 * in SettingData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Channel display form built on VirtualDisplayForm; bIsLoadedForm and chNum are used here but
    /// not declared in this class.
    /// </summary>
    public class VirtualDisplayPC7x0Form : VirtualDisplayForm
    {

        /// <summary>
        /// Links one bit of a digit byte to the segment image it lights. upate and the digit Paint
        /// handlers test bitNum against the byte and draw numDigits[digit] or numSubDigits[digit]
        /// when the bit is set.
        /// </summary>
        public struct DigitBitNum
        {
            /// <summary>
            /// Single-bit mask, tested with &amp; against a digit byte taken from rawData or
            /// saveData.
            /// </summary>
            public byte bitNum;
            /// <summary>
            /// Index into numDigits or numSubDigits, not a numeric digit value; the tables use 0 to
            /// 7.
            /// </summary>
            public int digit;
        }

        /// <summary>
        /// A bitmap plus the top-left point where it is drawn, measured inside the picture box it
        /// belongs to rather than on the form.
        /// </summary>
        public struct ImgInf
        {
            /// <summary>
            /// Loaded in buildGuiControls with white made transparent, so overlapping images let
            /// the box color show through.
            /// </summary>
            public Bitmap bmp;
            public Point location;
        }

        private const int DIGIT_MAX = 8;   //基本数値表示領域最大数

        /// <summary>
        /// Designer container, released in Dispose when it is set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// pictureBox1 to pictureBox4 hold the four main digits, fed in that order by rawData bytes
        /// 4 to 7.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        /// <summary>
        /// Mark boxes for the main reading: LeftUp reads bytes 23 and 2, LeftDown bytes 3 and 2,
        /// RightDown the high nibble of byte 15 and all of byte 16.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxLeftUp;
        private System.Windows.Forms.PictureBox pictureBoxLeftDown;
        private System.Windows.Forms.PictureBox pictureBoxRightDown;
        /// <summary>
        /// pictureBoxSub1 to pictureBoxSub4 show the small digits from bytes 10 to 13.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxSub1;
        private System.Windows.Forms.PictureBox pictureBoxSub2;
        private System.Windows.Forms.PictureBox pictureBoxSub3;
        private System.Windows.Forms.PictureBox pictureBoxSub4;
        /// <summary>
        /// pictureBoxUpMid shows flags from byte 8; pictureBoxRightUp shows byte 14 and the low
        /// nibble of byte 15.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxUpMid;
        private System.Windows.Forms.PictureBox pictureBoxRightUp;
        /// <summary>
        /// Bar graph area; unlike the other boxes it is passed to drawBarGraph on every upate call,
        /// not only on a byte change.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxBarGraph;
        /// <summary>
        /// pictureBox6, pictureBox7 and pictureBox8 have no event handlers and only fill strips
        /// with the LCD background color.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        /// <summary>
        /// Shows the channel number image chosen at the end of buildGuiControls.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxNo;

        /// <summary>
        /// Main segment images; numDigits[k] is the k-th resource loaded, 7seg-a through 7seg-g and
        /// then 7seg-p.
        /// </summary>
        private VirtualDisplayPC7x0Form.ImgInf[] numDigits = new VirtualDisplayPC7x0Form.ImgInf[DIGIT_MAX];
        /// <summary>
        /// Bit-to-image table for the main digits. Order matters: the last entry holds bit 16 for
        /// the point image, and the fourth digit leaves it out by looping only to Length - 1.
        /// </summary>
        protected VirtualDisplayPC7x0Form.DigitBitNum[] digitBitNum = new VirtualDisplayPC7x0Form.DigitBitNum[DIGIT_MAX];
        /// <summary>
        /// Smaller segment images for the sub digits, loaded in the same a to g then p order as
        /// numDigits.
        /// </summary>
        private VirtualDisplayPC7x0Form.ImgInf[] numSubDigits = new VirtualDisplayPC7x0Form.ImgInf[DIGIT_MAX];
        /// <summary>
        /// Bit-to-image table for the sub digits; same pairing as digitBitNum, and all eight
        /// entries are used for each sub digit.
        /// </summary>
        protected VirtualDisplayPC7x0Form.DigitBitNum[] digitSubBitNum = new VirtualDisplayPC7x0Form.DigitBitNum[DIGIT_MAX];


        /// <summary>
        /// Copy of the last frame passed to upate, zeroed in buildGuiControls and in clear. The
        /// change checks in upate compare against it and all Paint handlers draw from it; the code
        /// reads indices 2 to 8, 10 to 16 and 23.
        /// </summary>
        byte[] saveData = new byte[30];
        
        /// <summary>
        /// Main reading marks. The sign, Rel, DC, AC, T1, T2, T1-T2, LoZ and AVG marks are drawn in
        /// pictureBoxLeftDown; AUTO, REC, DH, CAPTURE, MAX, MIN and MAX_MIN in pictureBoxLeftUp;
        /// the unit and prefix marks from MainMega to MainA in pictureBoxRightDown.
        /// </summary>
        private VirtualDisplayPC7x0Form.ImgInf MainSign = new VirtualDisplayPC7x0Form.ImgInf();    //Sign
        private VirtualDisplayPC7x0Form.ImgInf MainLoz = new VirtualDisplayPC7x0Form.ImgInf();	   //-LoZ
        private VirtualDisplayPC7x0Form.ImgInf MainRel = new VirtualDisplayPC7x0Form.ImgInf();	   //-Rel
        private VirtualDisplayPC7x0Form.ImgInf MainPnt = new VirtualDisplayPC7x0Form.ImgInf();
        private VirtualDisplayPC7x0Form.ImgInf MainAC = new VirtualDisplayPC7x0Form.ImgInf();	   //AC
        private VirtualDisplayPC7x0Form.ImgInf MainDC = new VirtualDisplayPC7x0Form.ImgInf();	   //DC
        private VirtualDisplayPC7x0Form.ImgInf MainT1 = new VirtualDisplayPC7x0Form.ImgInf();	   //T1
        private VirtualDisplayPC7x0Form.ImgInf MainT2 = new VirtualDisplayPC7x0Form.ImgInf();	   //T2
        private VirtualDisplayPC7x0Form.ImgInf MainT1_T2 = new VirtualDisplayPC7x0Form.ImgInf();	   //T1-T2
        private VirtualDisplayPC7x0Form.ImgInf MainAVG = new VirtualDisplayPC7x0Form.ImgInf();	   //AVE
        private VirtualDisplayPC7x0Form.ImgInf CAPTURE = new VirtualDisplayPC7x0Form.ImgInf();     //(CAPTURE)
        private VirtualDisplayPC7x0Form.ImgInf REC = new VirtualDisplayPC7x0Form.ImgInf();		   //(REC)
        private VirtualDisplayPC7x0Form.ImgInf DH = new VirtualDisplayPC7x0Form.ImgInf();		   //(_H)
        private VirtualDisplayPC7x0Form.ImgInf MAX = new VirtualDisplayPC7x0Form.ImgInf();	   //MAX		
        private VirtualDisplayPC7x0Form.ImgInf MIN = new VirtualDisplayPC7x0Form.ImgInf();	   //MIN
        private VirtualDisplayPC7x0Form.ImgInf MAX_MIN = new VirtualDisplayPC7x0Form.ImgInf(); //MAX-MIN
        private VirtualDisplayPC7x0Form.ImgInf AUTO = new VirtualDisplayPC7x0Form.ImgInf();	//AUTO
        private VirtualDisplayPC7x0Form.ImgInf MainMega = new VirtualDisplayPC7x0Form.ImgInf();   //M
        private VirtualDisplayPC7x0Form.ImgInf MainOhm = new VirtualDisplayPC7x0Form.ImgInf();	   //Ohm
        private VirtualDisplayPC7x0Form.ImgInf Maink = new VirtualDisplayPC7x0Form.ImgInf();	   //k
        private VirtualDisplayPC7x0Form.ImgInf MainHz = new VirtualDisplayPC7x0Form.ImgInf();	   //Hz  
        private VirtualDisplayPC7x0Form.ImgInf MainDPnt = new VirtualDisplayPC7x0Form.ImgInf();	   //.  
        private VirtualDisplayPC7x0Form.ImgInf Mainn = new VirtualDisplayPC7x0Form.ImgInf();	   //n
        private VirtualDisplayPC7x0Form.ImgInf Mainu = new VirtualDisplayPC7x0Form.ImgInf();	   //u
        private VirtualDisplayPC7x0Form.ImgInf MainS = new VirtualDisplayPC7x0Form.ImgInf();	   //S
        private VirtualDisplayPC7x0Form.ImgInf MainF = new VirtualDisplayPC7x0Form.ImgInf();	   //F
        private VirtualDisplayPC7x0Form.ImgInf Mainm = new VirtualDisplayPC7x0Form.ImgInf();	   //m
        private VirtualDisplayPC7x0Form.ImgInf MainV = new VirtualDisplayPC7x0Form.ImgInf();	   //V  
        private VirtualDisplayPC7x0Form.ImgInf MainA = new VirtualDisplayPC7x0Form.ImgInf();	   //A
        /// <summary>
        /// Battery, Buzzer, SubT1, SubT2, SubAC, SubDC and SubSign are drawn in pictureBoxUpMid;
        /// the remaining Sub unit and prefix marks go to pictureBoxRightUp.
        /// </summary>
        private VirtualDisplayPC7x0Form.ImgInf Battery = new VirtualDisplayPC7x0Form.ImgInf();
        private VirtualDisplayPC7x0Form.ImgInf Buzzer = new VirtualDisplayPC7x0Form.ImgInf();
        private VirtualDisplayPC7x0Form.ImgInf SubT1 = new VirtualDisplayPC7x0Form.ImgInf();	   //T1
        private VirtualDisplayPC7x0Form.ImgInf SubT2 = new VirtualDisplayPC7x0Form.ImgInf();	   //T2
        private VirtualDisplayPC7x0Form.ImgInf SubAC = new VirtualDisplayPC7x0Form.ImgInf();	   //AC
        private VirtualDisplayPC7x0Form.ImgInf SubDC = new VirtualDisplayPC7x0Form.ImgInf();	   //DC
        private VirtualDisplayPC7x0Form.ImgInf SubSign = new VirtualDisplayPC7x0Form.ImgInf();	   //-
        private VirtualDisplayPC7x0Form.ImgInf SubDPnt = new VirtualDisplayPC7x0Form.ImgInf();	   //.
        private VirtualDisplayPC7x0Form.ImgInf Subn = new VirtualDisplayPC7x0Form.ImgInf();	   //n
        private VirtualDisplayPC7x0Form.ImgInf SubS = new VirtualDisplayPC7x0Form.ImgInf();	   //S
        private VirtualDisplayPC7x0Form.ImgInf SubF = new VirtualDisplayPC7x0Form.ImgInf();	   //F
        private VirtualDisplayPC7x0Form.ImgInf Subm = new VirtualDisplayPC7x0Form.ImgInf();	   //m
        private VirtualDisplayPC7x0Form.ImgInf Subu = new VirtualDisplayPC7x0Form.ImgInf();	   //u
        private VirtualDisplayPC7x0Form.ImgInf SubA = new VirtualDisplayPC7x0Form.ImgInf();	   //A
        private VirtualDisplayPC7x0Form.ImgInf SubV = new VirtualDisplayPC7x0Form.ImgInf();	   //V
        private VirtualDisplayPC7x0Form.ImgInf SubMega = new VirtualDisplayPC7x0Form.ImgInf(); //M
        private VirtualDisplayPC7x0Form.ImgInf Subk = new VirtualDisplayPC7x0Form.ImgInf();	   //k
        private VirtualDisplayPC7x0Form.ImgInf SubOhm = new VirtualDisplayPC7x0Form.ImgInf();	   //Ohm
        private VirtualDisplayPC7x0Form.ImgInf SubHz = new VirtualDisplayPC7x0Form.ImgInf();	   //Hz
        /// <summary>
        /// Line, BarSign, Bar0, Bar6, Bar10, BarOver and Bars are drawn only in pictureBoxBarGraph,
        /// through drawBarBase and drawBarGraph.
        /// </summary>
        private VirtualDisplayPC7x0Form.ImgInf Line = new VirtualDisplayPC7x0Form.ImgInf();	   //-
        /// <summary>
        /// Bar segments in left-to-right order; showing n lit bars means drawing Bars[0] to Bars[n
        /// - 1]. The array length equals BAR_MAX.
        /// </summary>
        private VirtualDisplayPC7x0Form.ImgInf[] Bars = new VirtualDisplayPC7x0Form.ImgInf[41];	   //Bar1	
        private VirtualDisplayPC7x0Form.ImgInf Bar0 = new VirtualDisplayPC7x0Form.ImgInf();	   //0	
        /// <summary>
        /// Bar6 and Bar10 are alternative scale-end marks; drawBarBase picks Bar10 exactly when
        /// drawBarGraph uses 10000 as full scale.
        /// </summary>
        private VirtualDisplayPC7x0Form.ImgInf Bar6 = new VirtualDisplayPC7x0Form.ImgInf();	   //6	
        private VirtualDisplayPC7x0Form.ImgInf Bar10 = new VirtualDisplayPC7x0Form.ImgInf();	   //10	
        /// <summary>
        /// Drawn when the computed bar count exceeds BAR_MAX, and in the fully lit case of the
        /// undecodable-digit branch of drawBarGraph.
        /// </summary>
        private VirtualDisplayPC7x0Form.ImgInf BarOver = new VirtualDisplayPC7x0Form.ImgInf(); //+OL	
        private VirtualDisplayPC7x0Form.ImgInf BarSign = new VirtualDisplayPC7x0Form.ImgInf(); //-
        /// <summary>
        /// Number of bar segments; also the factor that turns a reading into a bar count in
        /// drawBarGraph.
        /// </summary>
        private const int BAR_MAX = 41;

        /// <summary>
        /// True while BarOver is on screen. It keeps the mark from being drawn again on each frame
        /// and forces a base rebuild when the reading drops back into range.
        /// </summary>
        private bool bIsBarOver;
        /// <summary>
        /// Bars lit by the last drawBarGraph pass. Zero forces a full base redraw on the next pass;
        /// a larger new count draws only the bars from this index upward.
        /// </summary>
        private int ansSave;


        /// <summary>
        /// Designer constructor: builds the controls but sets neither chNum nor the window
        /// position.
        /// </summary>
        public VirtualDisplayPC7x0Form()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the display for channel ch. ch indexes the per-channel arrays in SettingData
        /// here and in the load, move and close handlers.
        /// </summary>
        public VirtualDisplayPC7x0Form(int ch)
        {
            InitializeComponent();
            // bIsLoadedForm stays false until VirtualDisplayForm_Load ends, so Move events raised
            // while the location is set below do not write it back to the settings.
            this.bIsLoadedForm = false;   // invalid manual change size
            chNum = ch;
            // A stored location of exactly (0, 0) counts as no saved position, so a window closed
            // in the top-left corner reopens at the system default place.
            if (SettingData.Instance.VirtualDispLocations[chNum].X != 0 || SettingData.Instance.VirtualDispLocations[chNum].Y != 0)
            {
                this.Location = new Point(SettingData.Instance.VirtualDispLocations[chNum].X, SettingData.Instance.VirtualDispLocations[chNum].Y);
            }
            else
            {
                // Replaces the Manual start position set in InitializeComponent; with Manual and
                // no Location assigned, the form would open at (0, 0).
                this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }

        }

        /// <summary>
        /// Releases the designer container, if any, and then the base form's resources.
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
        /// Creates the 18 picture boxes, places them over the frame image, and wires the Paint
        /// handlers of the drawing boxes plus the form's Load, FormClosed, Move and FormClosing
        /// handlers. All boxes use the LCD background color 220, 220, 200, the same color clear
        /// paints. pictureBoxRightUp is painted by pictureBoxUpRight_Paint. StartPosition is set to
        /// Manual here, so the constructor decides where the window opens.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VirtualDisplayPC7x0Form));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBoxLeftUp = new System.Windows.Forms.PictureBox();
            this.pictureBoxLeftDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxRightDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxSub1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxSub2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxSub3 = new System.Windows.Forms.PictureBox();
            this.pictureBoxSub4 = new System.Windows.Forms.PictureBox();
            this.pictureBoxUpMid = new System.Windows.Forms.PictureBox();
            this.pictureBoxRightUp = new System.Windows.Forms.PictureBox();
            this.pictureBoxBarGraph = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBoxNo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRightDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpMid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRightUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBarGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBox1.Location = new System.Drawing.Point(82, 77);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(51, 87);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBox2.Location = new System.Drawing.Point(133, 77);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(51, 87);
            this.pictureBox2.TabIndex = 8;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2_Paint);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBox3.Location = new System.Drawing.Point(184, 77);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(51, 87);
            this.pictureBox3.TabIndex = 10;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox3_Paint);
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBox4.Location = new System.Drawing.Point(235, 77);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(51, 87);
            this.pictureBox4.TabIndex = 11;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox4_Paint);
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBox6.Location = new System.Drawing.Point(32, 16);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(297, 5);
            this.pictureBox6.TabIndex = 40;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBoxLeftUp
            // 
            this.pictureBoxLeftUp.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxLeftUp.Location = new System.Drawing.Point(32, 21);
            this.pictureBoxLeftUp.Name = "pictureBoxLeftUp";
            this.pictureBoxLeftUp.Size = new System.Drawing.Size(75, 56);
            this.pictureBoxLeftUp.TabIndex = 29;
            this.pictureBoxLeftUp.TabStop = false;
            this.pictureBoxLeftUp.Click += new System.EventHandler(this.pictureBoxLeftUp_Click);
            this.pictureBoxLeftUp.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxLeftUp_Paint);
            // 
            // pictureBoxLeftDown
            // 
            this.pictureBoxLeftDown.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxLeftDown.Location = new System.Drawing.Point(36, 77);
            this.pictureBoxLeftDown.Name = "pictureBoxLeftDown";
            this.pictureBoxLeftDown.Size = new System.Drawing.Size(46, 87);
            this.pictureBoxLeftDown.TabIndex = 30;
            this.pictureBoxLeftDown.TabStop = false;
            this.pictureBoxLeftDown.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxLeftDown_Paint);
            // 
            // pictureBoxRightDown
            // 
            this.pictureBoxRightDown.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxRightDown.Location = new System.Drawing.Point(286, 77);
            this.pictureBoxRightDown.Name = "pictureBoxRightDown";
            this.pictureBoxRightDown.Size = new System.Drawing.Size(43, 87);
            this.pictureBoxRightDown.TabIndex = 31;
            this.pictureBoxRightDown.TabStop = false;
            this.pictureBoxRightDown.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxRightDown_Paint);
            // 
            // pictureBoxSub1
            // 
            this.pictureBoxSub1.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxSub1.Location = new System.Drawing.Point(170, 21);
            this.pictureBoxSub1.Name = "pictureBoxSub1";
            this.pictureBoxSub1.Size = new System.Drawing.Size(28, 56);
            this.pictureBoxSub1.TabIndex = 32;
            this.pictureBoxSub1.TabStop = false;
            this.pictureBoxSub1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSub1_Paint);
            // 
            // pictureBoxSub2
            // 
            this.pictureBoxSub2.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxSub2.Location = new System.Drawing.Point(198, 21);
            this.pictureBoxSub2.Name = "pictureBoxSub2";
            this.pictureBoxSub2.Size = new System.Drawing.Size(28, 56);
            this.pictureBoxSub2.TabIndex = 33;
            this.pictureBoxSub2.TabStop = false;
            this.pictureBoxSub2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSub2_Paint);
            // 
            // pictureBoxSub3
            // 
            this.pictureBoxSub3.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxSub3.Location = new System.Drawing.Point(226, 21);
            this.pictureBoxSub3.Name = "pictureBoxSub3";
            this.pictureBoxSub3.Size = new System.Drawing.Size(28, 56);
            this.pictureBoxSub3.TabIndex = 34;
            this.pictureBoxSub3.TabStop = false;
            this.pictureBoxSub3.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSub3_Paint);
            // 
            // pictureBoxSub4
            // 
            this.pictureBoxSub4.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxSub4.Location = new System.Drawing.Point(254, 21);
            this.pictureBoxSub4.Name = "pictureBoxSub4";
            this.pictureBoxSub4.Size = new System.Drawing.Size(28, 56);
            this.pictureBoxSub4.TabIndex = 35;
            this.pictureBoxSub4.TabStop = false;
            this.pictureBoxSub4.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSub4_Paint);
            // 
            // pictureBoxUpMid
            // 
            this.pictureBoxUpMid.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxUpMid.Location = new System.Drawing.Point(106, 21);
            this.pictureBoxUpMid.Name = "pictureBoxUpMid";
            this.pictureBoxUpMid.Size = new System.Drawing.Size(64, 56);
            this.pictureBoxUpMid.TabIndex = 36;
            this.pictureBoxUpMid.TabStop = false;
            this.pictureBoxUpMid.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxUpMid_Paint);
            // 
            // pictureBoxRightUp
            // 
            this.pictureBoxRightUp.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxRightUp.Location = new System.Drawing.Point(282, 21);
            this.pictureBoxRightUp.Name = "pictureBoxRightUp";
            this.pictureBoxRightUp.Size = new System.Drawing.Size(47, 56);
            this.pictureBoxRightUp.TabIndex = 37;
            this.pictureBoxRightUp.TabStop = false;
            this.pictureBoxRightUp.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxUpRight_Paint);
            // 
            // pictureBoxBarGraph
            // 
            this.pictureBoxBarGraph.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxBarGraph.Location = new System.Drawing.Point(36, 164);
            this.pictureBoxBarGraph.Name = "pictureBoxBarGraph";
            this.pictureBoxBarGraph.Size = new System.Drawing.Size(293, 45);
            this.pictureBoxBarGraph.TabIndex = 38;
            this.pictureBoxBarGraph.TabStop = false;
            this.pictureBoxBarGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxBarGraph_Paint);
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBox7.Location = new System.Drawing.Point(32, 77);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(5, 132);
            this.pictureBox7.TabIndex = 41;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBox8.Location = new System.Drawing.Point(28, 16);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(4, 193);
            this.pictureBox8.TabIndex = 42;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBoxNo
            // 
            this.pictureBoxNo.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxNo.Location = new System.Drawing.Point(7, 102);
            this.pictureBoxNo.Name = "pictureBoxNo";
            this.pictureBoxNo.Size = new System.Drawing.Size(19, 33);
            this.pictureBoxNo.TabIndex = 43;
            this.pictureBoxNo.TabStop = false;
            // 
            // VirtualDisplayPC7x0Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 218);
            this.Controls.Add(this.pictureBoxNo);
            this.Controls.Add(this.pictureBox8);
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.pictureBoxBarGraph);
            this.Controls.Add(this.pictureBoxRightUp);
            this.Controls.Add(this.pictureBoxUpMid);
            this.Controls.Add(this.pictureBoxSub4);
            this.Controls.Add(this.pictureBoxSub3);
            this.Controls.Add(this.pictureBoxSub2);
            this.Controls.Add(this.pictureBoxSub1);
            this.Controls.Add(this.pictureBoxRightDown);
            this.Controls.Add(this.pictureBoxLeftDown);
            this.Controls.Add(this.pictureBoxLeftUp);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VirtualDisplayPC7x0Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "VirtualDisplayForm";
            this.Load += new System.EventHandler(this.VirtualDisplayForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VirtualDisplayForm_FormClosed);
            this.Move += new System.EventHandler(this.VirtualDisplayPC7x0Form_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VirtualDisplayForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRightDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSub4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpMid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRightUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBarGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNo)).EndInit();
            this.ResumeLayout(false);

        }

        // タイトルバーのダブルクリックを無効化し、クライアント領域でのドラッグ移動を可能にする
        protected override void WndProc(ref Message m)
        {
            // Nonclient double-click message; it is dropped before the base sees it, so a
            // double-click on the caption does nothing.
            const int WM_NCLBUTTONDBLCLK = 0x00A3;

            if (m.Msg == WM_NCLBUTTONDBLCLK)
                return;

            // The base must run first, because its hit-test result is what gets rewritten below.
            base.WndProc(ref m);

            switch (m.Msg)
            {
                // Only hit tests on the form's own surface arrive here; the child picture boxes
                // are separate windows with their own hit tests, so the drag works on the
                // uncovered frame area.
                case 0x0084:	// WM_NCHITTEST
                    if ((int)m.Result == 1)
                    {
                        // HTCLIENT -> HTCAPTION
                        m.Result = (IntPtr)2;
                        break;
                    }
                    break;
            }

        }


        /// <summary>
        /// Load handler. buildGuiControls runs before anything else because every Paint handler and
        /// upate dereference the bitmaps it loads.
        /// </summary>
        private void VirtualDisplayForm_Load(object sender, EventArgs e)
        {
            // The user cannot resize or maximize the window; the border may be removed entirely
            // below.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;

            this.buildGuiControls();

            //	画面の背景設定
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            // The frame image is an embedded resource looked up by manifest name; if the name does
            // not match, the stream is null and the Bitmap constructor fails.
            Bitmap BackImage = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.PC700Frame7.png"));
            this.BackgroundImageLayout = ImageLayout.Stretch; //背景画像を引き延ばし
            this.BackgroundImage = BackImage;

            // With the setting off the window has no border at all; it can still be dragged
            // through the hit-test rewrite in WndProc.
            if (!SettingData.Instance.BIsWindowFrame)
            {
                this.FormBorderStyle = FormBorderStyle.None;
            }

            this.setStrings();

            // From here on VirtualDisplayPC7x0Form_Move saves position changes.
            this.bIsLoadedForm = true;

        }

        /// <summary>
        /// Title is the one-based channel number plus a localized text; chNum 0 gives "CH:1 "
        /// followed by the VirtualDisplay string.
        /// </summary>
        public void setStrings()
        {
            this.Text = "CH:" + (chNum + 1).ToString() + " " + ResourceMng.Instance.resMgr.GetString("VirtualDisplay");
        }

        /// <summary>
        /// Loads every bitmap and position the drawing methods use, fills both bit-to-image tables,
        /// zeroes saveData and sets the channel number image. Each image is opened by manifest
        /// resource name, so renaming a resource file breaks loading here. Every position is
        /// relative to the picture box the image is drawn into, not to the form.
        /// </summary>
        public void buildGuiControls()
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();

            //	7セグの読み込み
            numDigits[0].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-a.png"));
            // Offsets inside a 51 by 87 digit box. The differences below evaluate to x 35, 33, 2,
            // 0, 2, 6 and 42 for entries 1 to 7, with y 1, 44, 78, 45, 7, 40 and 79.
            numDigits[0].location = new Point(6, 0);
            numDigits[1].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-b.png"));
            numDigits[1].location = new Point(99 - 64, 0 + 1);
            numDigits[2].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-c.png"));
            numDigits[2].location = new Point(97 - 64, 0 + 44);
            numDigits[3].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-d.png"));
            numDigits[3].location = new Point(66 - 64, 0 + 78);
            numDigits[4].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-e.png"));
            numDigits[4].location = new Point(64 - 64, 0 + 45);
            numDigits[5].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-f.png"));
            numDigits[5].location = new Point(66 - 64, 0 + 7);
            numDigits[6].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-g.png"));
            numDigits[6].location = new Point(70 - 64, 0 + 40);
            numDigits[7].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-p.png"));
            numDigits[7].location = new Point(106 - 64, 0 + 79);

            for (int i = 0; i < numDigits.Length; i++)
            {
                // White pixels become transparent so segments drawn one after another on the same
                // box do not cover each other.
                numDigits[i].bmp.MakeTransparent(Color.White);
            }

            // Mask-to-image pairs: bit 1 draws numDigits[3], 2 draws [4], 4 draws [5], 8 draws
            // [0], 32 draws [2], 64 draws [6], 128 draws [1] and 16 draws [7]. For example a byte
            // 0x81 lights numDigits[1] and numDigits[3].
            digitBitNum[0].bitNum = 1;
            digitBitNum[0].digit = 3;
            digitBitNum[1].bitNum = 2;
            digitBitNum[1].digit = 4;
            digitBitNum[2].bitNum = 4;
            digitBitNum[2].digit = 5;
            digitBitNum[3].bitNum = 8;
            digitBitNum[3].digit = 0;
            digitBitNum[4].bitNum = 32;
            digitBitNum[4].digit = 2;
            digitBitNum[5].bitNum = 64;
            digitBitNum[5].digit = 6;
            digitBitNum[6].bitNum = 128;
            digitBitNum[6].digit = 1;
            // The point bit sits in the last slot so loops ending at Length - 1 leave it out.
            digitBitNum[7].bitNum = 16;
            digitBitNum[7].digit = 7;


            // Sub digit segments use their own smaller images and positions inside the 28 by 56
            // sub boxes.
            numSubDigits[0].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-a-s.png"));
            numSubDigits[0].location = new Point(3, 0);
            numSubDigits[1].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-b-s.png"));
            numSubDigits[1].location = new Point(18, 0);
            numSubDigits[2].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-c-s.png"));
            numSubDigits[2].location = new Point(17, 24);
            numSubDigits[3].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-d-s.png"));
            numSubDigits[3].location = new Point(0, 42);
            numSubDigits[4].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-e-s.png"));
            numSubDigits[4].location = new Point(0, 24);
            numSubDigits[5].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-f-s.png"));
            numSubDigits[5].location = new Point(1, 4);
            numSubDigits[6].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-g-s.png"));
            numSubDigits[6].location = new Point(3, 22);
            numSubDigits[7].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.7seg-p-s.png"));
            numSubDigits[7].location = new Point(22, 43);

            for (int i = 0; i < numSubDigits.Length; i++)
            {
                numSubDigits[i].bmp.MakeTransparent(Color.White);
            }

            // Same mask pairing as the main digits, applied to numSubDigits.
            digitSubBitNum[0].bitNum = 1;
            digitSubBitNum[0].digit = 3;
            digitSubBitNum[1].bitNum = 2;
            digitSubBitNum[1].digit = 4;
            digitSubBitNum[2].bitNum = 4;
            digitSubBitNum[2].digit = 5;
            digitSubBitNum[3].bitNum = 8;
            digitSubBitNum[3].digit = 0;
            digitSubBitNum[4].bitNum = 32;
            digitSubBitNum[4].digit = 2;
            digitSubBitNum[5].bitNum = 64;
            digitSubBitNum[5].digit = 6;
            digitSubBitNum[6].bitNum = 128;
            digitSubBitNum[6].digit = 1;
            digitSubBitNum[7].bitNum = 16;
            digitSubBitNum[7].digit = 7;


            //saveData
            for (int i = 0; i < saveData.Length; i++)
            {
                // An all-zero baseline means the first upate redraws every region whose bytes are
                // non-zero, while regions whose bytes stay zero remain blank.
                saveData[i] = 0x00;
            }

            // Marks for pictureBoxLeftUp, stacked at y 0, 15, 30 and 44 to 47.
            AUTO.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.AUTO.png"));
            AUTO.bmp.MakeTransparent(Color.White);
            AUTO.location = new Point(0, 0);
            REC.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.REC.png"));
            REC.bmp.MakeTransparent(Color.White);
            REC.location = new Point(0, 15);
            DH.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.DH.png"));
            DH.bmp.MakeTransparent(Color.White);
            DH.location = new Point(33 + 5, 15);
            CAPTURE.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.CAPTURE.png"));
            CAPTURE.bmp.MakeTransparent(Color.White);
            CAPTURE.location = new Point(0, 30);
            MAX.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MAX.png"));
            MAX.bmp.MakeTransparent(Color.White);
            MAX.location = new Point(3, 44);
            MIN.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MIN.png"));
            MIN.bmp.MakeTransparent(Color.White);
            MIN.location = new Point(32, 44);
            MAX_MIN.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MAX_MIN.png"));
            MAX_MIN.bmp.MakeTransparent(Color.White);
            MAX_MIN.location = new Point(25, 47);

            // Main sign, LoZ, Rel, AC, DC, T1, T2, T1-T2 and AVG marks for pictureBoxLeftDown.
            MainSign.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.Large-.png"));
            MainSign.bmp.MakeTransparent(Color.White);
            MainSign.location = new Point(17, 39);
            MainLoz.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainLoZ.png"));
            MainLoz.bmp.MakeTransparent(Color.White);
            MainLoz.location = new Point(7, 68);
            MainRel.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainRel.png"));
            MainRel.bmp.MakeTransparent(Color.White);
            MainRel.location = new Point(7, 50);
            MainPnt.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainPnt.png"));
            MainPnt.bmp.MakeTransparent(Color.White);
            MainPnt.location = new Point(13 + 13, 50);
            MainRel.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainRel.png"));
            MainRel.bmp.MakeTransparent(Color.White);
            MainRel.location = new Point(7, 50);
            MainAC.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainAC.png"));
            MainAC.bmp.MakeTransparent(Color.White);
            MainAC.location = new Point(0, 10);
            MainDC.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainDC.png"));
            MainDC.bmp.MakeTransparent(Color.White);
            MainDC.location = new Point(0, 0);
            MainT1.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainT1.png"));
            MainT1.bmp.MakeTransparent(Color.White);
            MainT1.location = new Point(3, 25);
            MainT2.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainT2.png"));
            MainT2.bmp.MakeTransparent(Color.White);
            MainT2.location = new Point(21, 25);
            MainT1_T2.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainT1_T2.png"));
            MainT1_T2.bmp.MakeTransparent(Color.White);
            MainT1_T2.location = new Point(15, 30);
            MainAVG.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainAVG.png"));
            MainAVG.bmp.MakeTransparent(Color.White);
            MainAVG.location = new Point(26, 0);

            // Unit and prefix marks for pictureBoxRightDown, laid out in rows at y 0, 17, 34, 51
            // and 68 to 72.
            MainMega.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainMega.png"));
            MainMega.bmp.MakeTransparent(Color.White);
            MainMega.location = new Point(0, 0);
            MainOhm.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainOhm.png"));
            MainOhm.bmp.MakeTransparent(Color.White);
            MainOhm.location = new Point(17, 0);
            Maink.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.Maink.png"));
            Maink.bmp.MakeTransparent(Color.White);
            Maink.location = new Point(0, 17);
            MainHz.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainHz.png"));
            MainHz.bmp.MakeTransparent(Color.White);
            MainHz.location = new Point(11, 17);
            MainDPnt.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainDPnt.png"));
            MainDPnt.bmp.MakeTransparent(Color.White);
            MainDPnt.location = new Point(0, 34);
            Mainn.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.Mainn.png"));
            Mainn.bmp.MakeTransparent(Color.White);
            Mainn.location = new Point(0, 51);
            Mainu.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.Mainu.png"));
            Mainu.bmp.MakeTransparent(Color.White);
            Mainu.location = new Point(9, 55);
            MainS.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainS.png"));
            MainS.bmp.MakeTransparent(Color.White);
            MainS.location = new Point(18, 51);
            MainF.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainF.png"));
            MainF.bmp.MakeTransparent(Color.White);
            MainF.location = new Point(27, 51);
            Mainm.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.Mainm.png"));
            Mainm.bmp.MakeTransparent(Color.White);
            Mainm.location = new Point(0, 72);
            MainV.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainV.png"));
            MainV.bmp.MakeTransparent(Color.White);
            MainV.location = new Point(12, 68);
            MainA.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.MainA.png"));
            MainA.bmp.MakeTransparent(Color.White);
            MainA.location = new Point(25, 68);

            // Marks for pictureBoxUpMid: battery, T1, T2 and buzzer in one column at x 27 or 0,
            // then DC, AC and the sub sign further right.
            Battery.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.Battery.png"));
            Battery.bmp.MakeTransparent(Color.White);
            Battery.location = new Point(0, 0);
            SubT1.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubT1.png"));
            SubT1.bmp.MakeTransparent(Color.White);
            SubT1.location = new Point(27, 0);
            SubT2.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubT2.png"));
            SubT2.bmp.MakeTransparent(Color.White);
            SubT2.location = new Point(27, 12);
            Buzzer.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.Buzzer.png"));
            Buzzer.bmp.MakeTransparent(Color.White);
            Buzzer.location = new Point(27, 24);
            SubDC.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubDC.png"));
            SubDC.bmp.MakeTransparent(Color.White);
            SubDC.location = new Point(46, 0);
            SubAC.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubAC.png"));
            SubAC.bmp.MakeTransparent(Color.White);
            SubAC.location = new Point(46, 6);
            SubSign.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubSign.png"));
            SubSign.bmp.MakeTransparent(Color.White);
            SubSign.location = new Point(50, 21);

            // Sub unit and prefix marks for pictureBoxRightUp.
            SubDPnt.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubDPnt.png"));
            SubDPnt.bmp.MakeTransparent(Color.White);
            SubDPnt.location = new Point(5, 5);
            Subn.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.Subn.png"));
            Subn.bmp.MakeTransparent(Color.White);
            Subn.location = new Point(22, 7);
            SubS.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubS.png"));
            SubS.bmp.MakeTransparent(Color.White);
            SubS.location = new Point(29, 3);
            SubF.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubF.png"));
            SubF.bmp.MakeTransparent(Color.White);
            SubF.location = new Point(36, 3);
            Subm.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubM.png"));
            Subm.bmp.MakeTransparent(Color.White);
            Subm.location = new Point(8, 21);
            Subu.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.Subu.png"));
            Subu.bmp.MakeTransparent(Color.White);
            Subu.location = new Point(19, 22);
            SubA.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubA.png"));
            SubA.bmp.MakeTransparent(Color.White);
            SubA.location = new Point(27, 19);
            SubV.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubV.png"));
            SubV.bmp.MakeTransparent(Color.White);
            SubV.location = new Point(35, 19);
            SubMega.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubMega.png"));
            SubMega.bmp.MakeTransparent(Color.White);
            SubMega.location = new Point(0, 35);
            Subk.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.Subk.png"));
            Subk.bmp.MakeTransparent(Color.White);
            Subk.location = new Point(11, 35);
            SubOhm.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubOhm.png"));
            SubOhm.bmp.MakeTransparent(Color.White);
            SubOhm.location = new Point(18, 35);
            SubHz.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.SubHz.png"));
            SubHz.bmp.MakeTransparent(Color.White);
            SubHz.location = new Point(28, 35);

            // The baseline starts at x 20, the same x as the first bar segment.
            Line.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.Line.png"));
            Line.bmp.MakeTransparent(Color.White);
            Line.location = new Point(0 + 20, 0);

            BarSign.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-Sign.png"));
            BarSign.bmp.MakeTransparent(Color.White);
            BarSign.location = new Point(0 + 1, 24);
            Bar0.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-m0.png"));
            Bar0.bmp.MakeTransparent(Color.White);
            Bar0.location = new Point(0 + 9, 19);
            Bar6.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-m6.png"));
            Bar6.bmp.MakeTransparent(Color.White);
            Bar6.location = new Point(0 + 251, 0);
            Bar10.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-m10.png"));
            Bar10.bmp.MakeTransparent(Color.White);
            Bar10.location = new Point(0 + 259, 0);
            BarOver.bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-over.png"));
            BarOver.bmp.MakeTransparent(Color.White);
            BarOver.location = new Point(0 + 250, 13);

            // Bars[i] is segment b-b(i+1). They step right by 5 or 6 pixels and upward as the
            // index grows, ending at x 244, just left of the over mark at 250.
            Bars[0].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b1.png"));
            Bars[0].bmp.MakeTransparent(Color.White);
            Bars[0].location = new Point(0 + 20, 26);
            Bars[1].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b2.png"));
            Bars[1].bmp.MakeTransparent(Color.White);
            Bars[1].location = new Point(0 + 26, 25);
            Bars[2].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b3.png"));
            Bars[2].bmp.MakeTransparent(Color.White);
            Bars[2].location = new Point(0 + 31, 25);
            Bars[3].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b4.png"));
            Bars[3].bmp.MakeTransparent(Color.White);
            Bars[3].location = new Point(0 + 37, 24);
            Bars[4].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b5.png"));
            Bars[4].bmp.MakeTransparent(Color.White);
            Bars[4].location = new Point(0 + 42, 23);
            Bars[5].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b6.png"));
            Bars[5].bmp.MakeTransparent(Color.White);
            Bars[5].location = new Point(0 + 48, 22);
            Bars[6].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b7.png"));
            Bars[6].bmp.MakeTransparent(Color.White);
            Bars[6].location = new Point(0 + 54, 22);
            Bars[7].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b8.png"));
            Bars[7].bmp.MakeTransparent(Color.White);
            Bars[7].location = new Point(0 + 59, 21);
            Bars[8].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b9.png"));
            Bars[8].bmp.MakeTransparent(Color.White);
            Bars[8].location = new Point(0 + 65, 20);
            Bars[9].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b10.png"));
            Bars[9].bmp.MakeTransparent(Color.White);
            Bars[9].location = new Point(0 + 70, 20);
            Bars[10].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b11.png"));
            Bars[10].bmp.MakeTransparent(Color.White);
            Bars[10].location = new Point(0 + 76, 19);
            Bars[11].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b12.png"));
            Bars[11].bmp.MakeTransparent(Color.White);
            Bars[11].location = new Point(0 + 82, 18);
            Bars[12].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b13.png"));
            Bars[12].bmp.MakeTransparent(Color.White);
            Bars[12].location = new Point(0 + 87, 18);
            Bars[13].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b14.png"));
            Bars[13].bmp.MakeTransparent(Color.White);
            Bars[13].location = new Point(0 + 93, 17);
            Bars[14].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b15.png"));
            Bars[14].bmp.MakeTransparent(Color.White);
            Bars[14].location = new Point(0 + 98, 17);
            Bars[15].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b16.png"));
            Bars[15].bmp.MakeTransparent(Color.White);
            Bars[15].location = new Point(0 + 104, 16);
            Bars[16].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b17.png"));
            Bars[16].bmp.MakeTransparent(Color.White);
            Bars[16].location = new Point(0 + 110, 16);
            Bars[17].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b18.png"));
            Bars[17].bmp.MakeTransparent(Color.White);
            Bars[17].location = new Point(0 + 115, 15);
            Bars[18].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b19.png"));
            Bars[18].bmp.MakeTransparent(Color.White);
            Bars[18].location = new Point(0 + 121, 15);
            Bars[19].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b20.png"));
            Bars[19].bmp.MakeTransparent(Color.White);
            Bars[19].location = new Point(0 + 126, 14);
            Bars[20].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b21.png"));
            Bars[20].bmp.MakeTransparent(Color.White);
            Bars[20].location = new Point(0 + 132, 14);
            Bars[21].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b22.png"));
            Bars[21].bmp.MakeTransparent(Color.White);
            Bars[21].location = new Point(0 + 138, 13);
            Bars[22].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b23.png"));
            Bars[22].bmp.MakeTransparent(Color.White);
            Bars[22].location = new Point(0 + 143, 13);
            Bars[23].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b24.png"));
            Bars[23].bmp.MakeTransparent(Color.White);
            Bars[23].location = new Point(0 + 149, 12);
            Bars[24].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b25.png"));
            Bars[24].bmp.MakeTransparent(Color.White);
            Bars[24].location = new Point(0 + 154, 12);
            Bars[25].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b26.png"));
            Bars[25].bmp.MakeTransparent(Color.White);
            Bars[25].location = new Point(0 + 160, 12);
            Bars[26].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b27.png"));
            Bars[26].bmp.MakeTransparent(Color.White);
            Bars[26].location = new Point(0 + 166, 11);
            Bars[27].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b28.png"));
            Bars[27].bmp.MakeTransparent(Color.White);
            Bars[27].location = new Point(0 + 171, 11);
            Bars[28].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b29.png"));
            Bars[28].bmp.MakeTransparent(Color.White);
            Bars[28].location = new Point(0 + 177, 11);
            Bars[29].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b30.png"));
            Bars[29].bmp.MakeTransparent(Color.White);
            Bars[29].location = new Point(0 + 182, 11);
            Bars[30].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b31.png"));
            Bars[30].bmp.MakeTransparent(Color.White);
            Bars[30].location = new Point(0 + 188, 10);
            Bars[31].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b32.png"));
            Bars[31].bmp.MakeTransparent(Color.White);
            Bars[31].location = new Point(0 + 194, 10);
            Bars[32].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b33.png"));
            Bars[32].bmp.MakeTransparent(Color.White);
            Bars[32].location = new Point(0 + 199, 10);
            Bars[33].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b34.png"));
            Bars[33].bmp.MakeTransparent(Color.White);
            Bars[33].location = new Point(0 + 205, 10);
            Bars[34].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b35.png"));
            Bars[34].bmp.MakeTransparent(Color.White);
            Bars[34].location = new Point(0 + 210, 9);
            Bars[35].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b36.png"));
            Bars[35].bmp.MakeTransparent(Color.White);
            Bars[35].location = new Point(0 + 216, 9);
            Bars[36].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b37.png"));
            Bars[36].bmp.MakeTransparent(Color.White);
            Bars[36].location = new Point(0 + 222, 9);
            Bars[37].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b38.png"));
            Bars[37].bmp.MakeTransparent(Color.White);
            Bars[37].location = new Point(0 + 227, 9);
            Bars[38].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b39.png"));
            Bars[38].bmp.MakeTransparent(Color.White);
            Bars[38].location = new Point(0 + 233, 9);
            Bars[39].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b40.png"));
            Bars[39].bmp.MakeTransparent(Color.White);
            Bars[39].location = new Point(0 + 238, 9);
            Bars[40].bmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.b-b41.png"));
            Bars[40].bmp.MakeTransparent(Color.White);
            Bars[40].location = new Point(0 + 244, 9);


            //	チャンネル番号の表示
            pictureBoxNo.BackColor = System.Drawing.Color.Transparent;
            // Channels 0 to 7 get the NO-1 to NO-8 image; any other chNum leaves the image null,
            // so the box shows nothing but the background through its transparent color.
            Bitmap NoBmp = null;
            switch (chNum)
            {
                case 0:
                    NoBmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-1.png"));
                    break;
                case 1:
                    NoBmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-2.png"));
                    break;
                case 2:
                    NoBmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-3.png"));
                    break;
                case 3:
                    NoBmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-4.png"));
                    break;
                case 4:
                    NoBmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-5.png"));
                    break;
                case 5:
                    NoBmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-6.png"));
                    break;
                case 6:
                    NoBmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-7.png"));
                    break;
                case 7:
                    NoBmp = new Bitmap(myAssembly.GetManifestResourceStream("PCLink7.Resources.NO-8.png"));
                    break;
                default:
                    break;
            }

            pictureBoxNo.Image = NoBmp;

        }

        /// <summary>
        /// Marks this channel's display as closed in the shared settings.
        /// </summary>
        private void VirtualDisplayForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SettingData.Instance.BIsVirtualDispValids[chNum] = false;
        }

        /// <summary>
        /// Takes one raw frame and repaints the changed parts straight through CreateGraphics. Such
        /// drawing is not kept by the window, which is why the Paint handlers rebuild each box from
        /// saveData. The frame must hold at least 24 bytes, since index 23 is read.
        /// </summary>
        public override void upate(byte[] rawData, string model)
        {
            //	7セグの更新
            byte draw = rawData[4];
            
            // A digit is redrawn only when its byte differs from the last frame; clearing first
            // removes segments that turned off.
            if (saveData[4] != draw)
            {
                Graphics gra = pictureBox1.CreateGraphics();
                gra.Clear(pictureBox1.BackColor);
                for (int i = 0; i < this.digitBitNum.Length; i++)
                {
                    if ((this.digitBitNum[i].bitNum & draw) != 0)
                    {
                        // digitBitNum[i].digit picks the image; for example bit 8 draws
                        // numDigits[0] at (6, 0).
                        gra.DrawImage(numDigits[this.digitBitNum[i].digit].bmp, numDigits[this.digitBitNum[i].digit].location.X, numDigits[this.digitBitNum[i].digit].location.Y);

                    }
                }
               
                gra.Dispose();
            }
           

            //7セグ更新
            draw = rawData[5];
            if (saveData[5] != draw)
            {
                Graphics gra = pictureBox2.CreateGraphics();
                gra.Clear(pictureBox2.BackColor);
                for (int i = 0; i < this.digitBitNum.Length; i++)
                {
                    if ((this.digitBitNum[i].bitNum & draw) != 0)
                    {
                        gra.DrawImage(numDigits[this.digitBitNum[i].digit].bmp, numDigits[this.digitBitNum[i].digit].location.X, numDigits[this.digitBitNum[i].digit].location.Y);

                    }
                }
              
                
                gra.Dispose();
            }

            //	7セグの更新
            draw = rawData[6];
            if (saveData[6] != draw)
            {
                Graphics gra = pictureBox3.CreateGraphics();
                gra.Clear(pictureBox3.BackColor);
                for (int i = 0; i < this.digitBitNum.Length; i++)
                {
                    if ((this.digitBitNum[i].bitNum & draw) != 0)
                    {
                        gra.DrawImage(numDigits[this.digitBitNum[i].digit].bmp, numDigits[this.digitBitNum[i].digit].location.X, numDigits[this.digitBitNum[i].digit].location.Y);

                    }
                }
                
                
                gra.Dispose();
            }
            
           

            //7セグ更新
            draw = rawData[7];
            if (saveData[7] != draw)
            {
                Graphics gra = pictureBox4.CreateGraphics();
                gra.Clear(pictureBox4.BackColor);
                // Length - 1 stops before the last table entry, so bit 16 is never drawn on the
                // fourth digit; pictureBox4_Paint does the same, so a repaint matches this output.
                for (int i = 0; i < this.digitBitNum.Length - 1; i++)
                {
                    if ((this.digitBitNum[i].bitNum & draw) != 0)
                    {
                        gra.DrawImage(numDigits[this.digitBitNum[i].digit].bmp, numDigits[this.digitBitNum[i].digit].location.X, numDigits[this.digitBitNum[i].digit].location.Y);

                    }
                }
                
               
                gra.Dispose();
            }


            //Sub
            draw = rawData[10];
            if (saveData[10] != draw)
            {
                // Sub digits use the full table, including the point bit.
                Graphics gra = pictureBoxSub1.CreateGraphics();
                gra.Clear(pictureBoxSub1.BackColor);
                for (int i = 0; i < this.digitSubBitNum.Length; i++)
                {
                    if ((this.digitSubBitNum[i].bitNum & draw) != 0)
                    {
                        gra.DrawImage(numSubDigits[this.digitSubBitNum[i].digit].bmp, numSubDigits[this.digitSubBitNum[i].digit].location.X, numSubDigits[this.digitSubBitNum[i].digit].location.Y);

                    }
                }
               
               
                gra.Dispose();
            }


            draw = rawData[11];
            if (saveData[11] != draw)
            {
                Graphics gra = pictureBoxSub2.CreateGraphics();
                gra.Clear(pictureBoxSub2.BackColor);
                for (int i = 0; i < this.digitSubBitNum.Length; i++)
                {
                    if ((this.digitSubBitNum[i].bitNum & draw) != 0)
                    {
                        gra.DrawImage(numSubDigits[this.digitSubBitNum[i].digit].bmp, numSubDigits[this.digitSubBitNum[i].digit].location.X, numSubDigits[this.digitSubBitNum[i].digit].location.Y);

                    }
                }

                gra.Dispose();
            }

            draw = rawData[12];
            if (saveData[12] != draw)
            {
                Graphics gra = pictureBoxSub3.CreateGraphics();
                gra.Clear(pictureBoxSub3.BackColor);
                for (int i = 0; i < this.digitSubBitNum.Length; i++)
                {
                    if ((this.digitSubBitNum[i].bitNum & draw) != 0)
                    {
                        gra.DrawImage(numSubDigits[this.digitSubBitNum[i].digit].bmp, numSubDigits[this.digitSubBitNum[i].digit].location.X, numSubDigits[this.digitSubBitNum[i].digit].location.Y);

                    }
                }

                gra.Dispose();
            }

            draw = rawData[13];
            if (saveData[13] != draw)
            {
                Graphics gra = pictureBoxSub4.CreateGraphics();
                gra.Clear(pictureBoxSub4.BackColor);
                for (int i = 0; i < this.digitSubBitNum.Length; i++)
                {
                    if ((this.digitSubBitNum[i].bitNum & draw) != 0)
                    {
                        gra.DrawImage(numSubDigits[this.digitSubBitNum[i].digit].bmp, numSubDigits[this.digitSubBitNum[i].digit].location.X, numSubDigits[this.digitSubBitNum[i].digit].location.Y);

                    }
                }

                gra.Dispose();
            }

            //画像の更新
            if ((saveData[23] & 0x10) != (rawData[23] & 0x10) || (saveData[23] & 0x20) != (rawData[23] & 0x20) || (saveData[23] & 0x80) != (rawData[23] & 0x80) ||
                (saveData[23] & 0x40) != (rawData[23] & 0x40) || (saveData[2] & 0x01) != (rawData[2] & 0x01) || (saveData[2] & 0x08) != (rawData[2] & 0x08) || (saveData[2] & 0x04) != (rawData[2] & 0x04))
            {
                // Any change in the seven tested bits of bytes 23 and 2 rebuilds the whole box:
                // marks that turned off can only be removed by clearing, so every mark still on is
                // drawn again.
                Graphics gra = pictureBoxLeftUp.CreateGraphics();
                gra.Clear(pictureBoxLeftUp.BackColor);
                
                if ((rawData[23] & 0x10) != 0)
                {
                    gra.DrawImage(AUTO.bmp, AUTO.location.X, AUTO.location.Y);
                }
                if ((rawData[23] & 0x20) != 0)
                {
                    gra.DrawImage(REC.bmp, REC.location.X, REC.location.Y);
                }
                if ((rawData[23] & 0x80) != 0)
                {
                    gra.DrawImage(DH.bmp, DH.location.X, DH.location.Y);
                }
                if ((rawData[23] & 0x40) != 0)
                {
                    gra.DrawImage(CAPTURE.bmp, CAPTURE.location.X, CAPTURE.location.Y);
                }
                if ((rawData[2] & 0x01) != 0)
                {
                    gra.DrawImage(MAX.bmp, MAX.location.X, MAX.location.Y);
                }
                if ((rawData[2] & 0x08) != 0)
                {
                    gra.DrawImage(MIN.bmp, MIN.location.X, MIN.location.Y);
                }
                if ((rawData[2] & 0x04) != 0)
                {
                    gra.DrawImage(MAX_MIN.bmp, MAX_MIN.location.X, MAX_MIN.location.Y);
                }

                gra.Dispose();
            }

            if ((saveData[3] & 0x80) != (rawData[3] & 0x80) || (saveData[3] & 0x40) != (rawData[3] & 0x40) || (saveData[2] & 0x20) != (rawData[2] & 0x20) ||
                (saveData[2] & 0x10) != (rawData[2] & 0x10) || (saveData[3] & 0x01) != (rawData[3] & 0x01) || (saveData[3] & 0x08) != (rawData[3] & 0x08) ||
                (saveData[3] & 0x02) != (rawData[3] & 0x02) || (saveData[3] & 0x10) != (rawData[3] & 0x10) || (saveData[2] & 0x02) != (rawData[2] & 0x02))
            {
                // Same rebuild rule for pictureBoxLeftDown, covering bits 0x01, 0x02, 0x08, 0x10,
                // 0x40 and 0x80 of byte 3 and bits 0x02, 0x10 and 0x20 of byte 2.
                Graphics gra = pictureBoxLeftDown.CreateGraphics();
                gra.Clear(pictureBoxLeftDown.BackColor);
                if ((rawData[3] & 0x80) != 0)
                {
                    gra.DrawImage(MainSign.bmp, MainSign.location.X, MainSign.location.Y);
                }
                if ((rawData[3] & 0x40) != 0)
                {
                    gra.DrawImage(MainRel.bmp, MainRel.location.X, MainRel.location.Y);
                }
                if ((rawData[2] & 0x20) != 0)
                {
                    gra.DrawImage(MainDC.bmp, MainDC.location.X, MainDC.location.Y);
                }
                if ((rawData[2] & 0x10) != 0)
                {
                    gra.DrawImage(MainAC.bmp, MainAC.location.X, MainAC.location.Y);
                }
                if ((rawData[3] & 0x01) != 0)
                {
                    gra.DrawImage(MainT1.bmp, MainT1.location.X, MainT1.location.Y);
                }
                if ((rawData[3] & 0x08) != 0)
                {
                    gra.DrawImage(MainT2.bmp, MainT2.location.X, MainT2.location.Y);
                }
                if ((rawData[3] & 0x02) != 0)
                {
                    gra.DrawImage(MainT1_T2.bmp, MainT1_T2.location.X, MainT1_T2.location.Y);
                }
                if ((rawData[3] & 0x10) != 0)
                {
                    gra.DrawImage(MainLoz.bmp, MainLoz.location.X, MainLoz.location.Y);
                }
                if ((rawData[2] & 0x02) != 0)
                {
                    gra.DrawImage(MainAVG.bmp, MainAVG.location.X, MainAVG.location.Y);
                }
                gra.Dispose();
            }

            if ((saveData[15] & 0xf0) != (rawData[15] & 0xf0) || (saveData[16] & 0xff) != (rawData[16] & 0xff))
            {
                // The high nibble of byte 15 and all of byte 16 drive this box; the low nibble of
                // byte 15 belongs to pictureBoxRightUp, so each box redraws only for its own bits.
                Graphics gra = pictureBoxRightDown.CreateGraphics();
                gra.Clear(pictureBoxRightDown.BackColor);
                if ((rawData[15] & 0x80) != 0)
                {
                    gra.DrawImage(Maink.bmp, Maink.location.X, Maink.location.Y);
                }
                if ((rawData[15] & 0x40) != 0)
                {
                    gra.DrawImage(MainMega.bmp, MainMega.location.X, MainMega.location.Y);
                }
                if ((rawData[15] & 0x20) != 0)
                {
                    gra.DrawImage(MainOhm.bmp, MainOhm.location.X, MainOhm.location.Y);
                }
                if ((rawData[15] & 0x10) != 0)
                {
                    gra.DrawImage(MainHz.bmp, MainHz.location.X, MainHz.location.Y);
                }

                if ((rawData[16] & 0x80) != 0)
                {
                    gra.DrawImage(Mainu.bmp, Mainu.location.X, Mainu.location.Y);
                }
                if ((rawData[16] & 0x40) != 0)
                {
                    gra.DrawImage(Mainm.bmp, Mainm.location.X, Mainm.location.Y);
                }
                if ((rawData[16] & 0x20) != 0)
                {
                    gra.DrawImage(MainV.bmp, MainV.location.X, MainV.location.Y);
                }
                if ((rawData[16] & 0x10) != 0)
                {
                    gra.DrawImage(MainA.bmp, MainA.location.X, MainA.location.Y);
                }

                if ((rawData[16] & 0x08) != 0)
                {
                    gra.DrawImage(Mainn.bmp, Mainn.location.X, Mainn.location.Y);
                }
                if ((rawData[16] & 0x04) != 0)
                {
                    gra.DrawImage(MainDPnt.bmp, MainDPnt.location.X, MainDPnt.location.Y);
                }
                if ((rawData[16] & 0x02) != 0)
                {
                    gra.DrawImage(MainS.bmp, MainS.location.X, MainS.location.Y);
                }
                if ((rawData[16] & 0x01) != 0)
                {
                    gra.DrawImage(MainF.bmp, MainF.location.X, MainF.location.Y);
                }

                gra.Dispose();
            }

            if ((saveData[8] & (0x01 | 0x02 | 0x04 | 0x08 | 0x20 | 0x40 | 0x80)) != (rawData[8] & (0x01 | 0x02 | 0x04 | 0x08 | 0x20 | 0x40 | 0x80)))
            {
                // Every bit of byte 8 except 0x10 is tested, matching the seven marks drawn here.
                Graphics gra = pictureBoxUpMid.CreateGraphics();
                gra.Clear(pictureBoxUpMid.BackColor);
                if ((rawData[8] & 0x80) != 0)
                {
                    gra.DrawImage(SubDC.bmp, SubDC.location.X, SubDC.location.Y);
                }
                if ((rawData[8] & 0x40) != 0)
                {
                    gra.DrawImage(SubAC.bmp, SubAC.location.X, SubAC.location.Y);
                }
                if ((rawData[8] & 0x20) != 0)
                {
                    gra.DrawImage(SubSign.bmp, SubSign.location.X, SubSign.location.Y);
                }

                if ((rawData[8] & 0x08) != 0)
                {
                    gra.DrawImage(Battery.bmp, Battery.location.X, Battery.location.Y);
                }
                if ((rawData[8] & 0x04) != 0)
                {
                    gra.DrawImage(SubT1.bmp, SubT1.location.X, SubT1.location.Y);
                }
                if ((rawData[8] & 0x02) != 0)
                {
                    gra.DrawImage(SubT2.bmp, SubT2.location.X, SubT2.location.Y);
                }
                if ((rawData[8] & 0x01) != 0)
                {
                    gra.DrawImage(Buzzer.bmp, Buzzer.location.X, Buzzer.location.Y);
                }

                gra.Dispose();
            }

            if ((saveData[14] & 0xff) != (rawData[14] & 0xff) || (saveData[15] & 0x0f) != (rawData[15] & 0x0f))
            {
                // Byte 14 and the low nibble of byte 15 drive the sub unit marks.
                Graphics gra = pictureBoxRightUp.CreateGraphics();
                gra.Clear(pictureBoxRightUp.BackColor);
                if ((rawData[14] & 0x80) != 0)
                {
                    gra.DrawImage(Subm.bmp, Subm.location.X, Subm.location.Y);
                }
                if ((rawData[14] & 0x40) != 0)
                {
                    gra.DrawImage(Subu.bmp, Subu.location.X, Subu.location.Y);
                }
                if ((rawData[14] & 0x20) != 0)
                {
                    gra.DrawImage(SubA.bmp, SubA.location.X, SubA.location.Y);
                }
                if ((rawData[14] & 0x10) != 0)
                {
                    gra.DrawImage(SubV.bmp, SubV.location.X, SubV.location.Y);
                }

                if ((rawData[14] & 0x08) != 0)
                {
                    gra.DrawImage(SubDPnt.bmp, SubDPnt.location.X, SubDPnt.location.Y);
                }
                if ((rawData[14] & 0x04) != 0)
                {
                    gra.DrawImage(Subn.bmp, Subn.location.X, Subn.location.Y);
                }
                if ((rawData[14] & 0x02) != 0)
                {
                    gra.DrawImage(SubS.bmp, SubS.location.X, SubS.location.Y);
                }
                if ((rawData[14] & 0x01) != 0)
                {
                    gra.DrawImage(SubF.bmp, SubF.location.X, SubF.location.Y);
                }

                if ((rawData[15] & 0x08) != 0)
                {
                    gra.DrawImage(SubMega.bmp, SubMega.location.X, SubMega.location.Y);
                }
                if ((rawData[15] & 0x04) != 0)
                {
                    gra.DrawImage(Subk.bmp, Subk.location.X, Subk.location.Y);
                }
                if ((rawData[15] & 0x02) != 0)
                {
                    gra.DrawImage(SubOhm.bmp, SubOhm.location.X, SubOhm.location.Y);
                }
                if ((rawData[15] & 0x01) != 0)
                {
                    gra.DrawImage(SubHz.bmp, SubHz.location.X, SubHz.location.Y);
                }

                gra.Dispose();
            }

            //	バーグラフの更新
            Graphics gra2 = pictureBoxBarGraph.CreateGraphics();
            // The bar graph gets the new frame before saveData is updated, so inside drawBarGraph
            // saveData still holds the previous frame, including the byte 23 capture bit it reads.
            drawBarGraph(gra2, rawData);
            gra2.Dispose();

            // Copies each frame byte into saveData last, after every comparison above has used the
            // old values.
            for (int i = 0; i < rawData.Length; i++)
            {
                saveData[i] = rawData[i];
            }

        }

        /// <summary>
        /// Works out how many of the 41 bar segments to light from the four main digits and draws
        /// only what changed. Bars appear only while the main Ohm, V or A mark is on, the saved
        /// frame's CAPTURE bit is off, byte 15 bit 0x02 and byte 14 bits 0x33 are clear, and the
        /// sub digits fail the pattern test; otherwise the area is cleared. ansSave and bIsBarOver
        /// carry state between calls.
        /// </summary>
        private void drawBarGraph(Graphics gra, byte[] rawData)
        {
            // drawchangef means the base must be redrawn and bars start again from index 0;
            // drawbarflag means this call dealt with the bar area, so it must not be wiped at the
            // end.
            bool drawchangef = false;
            bool drawbarflag = false;

            // Byte 15 bit 0x20 is the main Ohm mark and byte 16 bits 0x30 are the main V and A
            // marks.
            if ((rawData[15] & 0x20) != 0 || (rawData[16] & 0x30) != 0)
            {
                //	INTEGRATが動いている場合は表示しない
                if ((saveData[23] & 0x40) == 0 && (rawData[15] & 0x02) == 0 && (rawData[14] & 0x33) == 0)
                {
                    // The bar is skipped only when all four sub digit bytes contain every bit of
                    // their tested masks; one byte missing one bit is enough to draw.
                    if ((rawData[10] & 0xE3) != 0xE3 || (rawData[11] & 0x20) != 0x20 || (rawData[12] & 0x63) != 0x63 || (rawData[13] & 0xE3) != 0xE3)
                    {
                        int[] segs = new int[4];

                        // Masking with 0xef clears bit 16, the point segment, so a decimal point
                        // does not stop segToInt from recognizing the digit.
                        segs[0] = segToInt((byte)(rawData[4] & 0xef));
                        segs[1] = segToInt((byte)(rawData[5] & 0xef));
                        segs[2] = segToInt((byte)(rawData[6] & 0xef));
                        segs[3] = segToInt((byte)(rawData[7] & 0xef));

                        if (segs[0] >= 0 && segs[1] >= 0 && segs[2] >= 0 && segs[3] >= 0)
                        {
                            // Reads the four digits as one integer whatever the point position;
                            // digits 3, 0, 0, 0 give 3000.
                            int ans = segs[0] * 1000 + segs[1] * 100 + segs[2] * 10 + segs[3];
                            int max = 6000;

                            // Full scale is 10000 when the main V mark is on and the main m mark
                            // is off, and 6000 otherwise; drawBarBase uses the same test to pick
                            // the Bar10 or Bar6 mark.
                            if ((rawData[16] & 0x20) != 0 && (rawData[16] & 0x40) == 0)
                            {
                                max = 10000;
                            }

                            // Rounds up. 3000 of 6000 gives 41 * 3000 / 6000 = 20 with remainder
                            // 3000, so 21 bars; 6000 gives exactly 41; 6001 gives 42, which the
                            // over-range step clamps. ans is at most 9999, so the product stays
                            // small.
                            int rat = (BAR_MAX * ans / max);
                            if (BAR_MAX * ans % max != 0)
                            {
                                rat++;
                            }


                            // Choosing the start: a shrinking count or a zero ansSave needs a
                            // fresh base, a growing count goes on from ansSave, and an equal count
                            // redraws bars 0 to rat - 1 over themselves without clearing.
                            int idx = 0;

                            //	re-draw
                            if (rat < ansSave || ansSave == 0)
                            {
                                drawchangef = true;

                            }
                            else if (rat > ansSave)
                            {
                                // Example: ansSave 10 and rat 15 draw only Bars[10] to Bars[14].
                                idx = ansSave;
                            }

                            // The clamp comes before the loop so Bars is never indexed past 40.
                            // The over mark is drawn once on entering over range, and again after
                            // any base redraw while bIsBarOver stays true.
                            if (rat > BAR_MAX)
                            {
                                // The start index was chosen before this clamp, so with ansSave 41
                                // and rat 42 the loop adds nothing and only the over mark appears.
                                rat = BAR_MAX;

                                if (bIsBarOver == false)
                                {
                                    gra.DrawImage(BarOver.bmp, BarOver.location);
                                    bIsBarOver = true;
                                }

                            }
                            else if (bIsBarOver)
                            {
                                // Leaving over range forces a full rebuild, because the over mark
                                // can only be removed by clearing.
                                drawchangef = true;
                                idx = 0;
                                bIsBarOver = false;
                            }

                            // The sign mark is part of the base drawn by drawBarBase, so a change
                            // of byte 3 bit 0x80 forces a rebuild; saveData[3] is written here
                            // ahead of the copy at the end of upate. On the Paint path rawData is
                            // saveData, so this test never fires there.
                            if (drawchangef == false && (byte)(saveData[3] & 0x80) != (byte)(rawData[3] & 0x80))
                            {

                                drawchangef = true;
                                saveData[3] = rawData[3];

                            }

                            if (drawchangef)
                            {
                                // A rebuild clears the over mark too, so it is painted again while
                                // still in over range.
                                drawBarBase(gra, rawData);
                                if (bIsBarOver)
                                {
                                    gra.DrawImage(BarOver.bmp, BarOver.location);
                                }
                            }

                            // Draws segments idx to rat - 1 on top of what is already shown; with
                            // rat 0 nothing is drawn and only the base remains.
                            while (idx < rat)
                            {
                                gra.DrawImage(Bars[idx].bmp, Bars[idx].location);
                                idx++;
                            }

                            // Remembers the clamped count for the next call.
                            ansSave = rat;
                        }

                        else
                        {
                            // At least one digit could not be decoded. When the second digit reads
                            // 0 and the third digit byte, point bit aside, equals 0x07, every bar
                            // and the over mark are drawn, only once until bIsBarOver is cleared.
                            if (segs[1] == 0 && (rawData[6] & 0xef) == 0x07)
                            {
                                if (bIsBarOver == false)
                                {
                                    drawBarBase(gra, rawData);
                                    for (int i = 0; i < Bars.Length; i++)
                                    {
                                        gra.DrawImage(Bars[i].bmp, Bars[i].location);
                                    }

                                    gra.DrawImage(BarOver.bmp, BarOver.location);

                                    bIsBarOver = true;
                                }
                            }
                            else
                            {
                                // Any other undecodable reading shows only the empty base and
                                // resets the bar state.
                                drawBarBase(gra, rawData);
                                bIsBarOver = false;
                                ansSave = 0;
                            }

                        }
                        // Set in both branches, even when nothing new was drawn, so the area is
                        // not wiped below.
                        drawbarflag = true;
                    }
                }
            }

            // No bar applies to this frame: wipe the area and let the next pass start from a fresh
            // base.
            if (drawbarflag == false)
            {
                gra.Clear(pictureBoxBarGraph.BackColor);
                ansSave = 0;
            }
        }
        /// <summary>
        /// Clears the bar box and draws its fixed parts: the baseline, the 6 or 10 scale mark
        /// chosen by the same test as the full scale in drawBarGraph, the 0 mark, and the sign mark
        /// when byte 3 bit 0x80 is set. Callers then add bars and the over mark on top.
        /// </summary>
        private void drawBarBase(Graphics gra, byte[] rawData)
        {
            gra.Clear(pictureBoxBarGraph.BackColor);
            gra.DrawImage(Line.bmp, Line.location);

            if ((rawData[16] & 0x20) != 0 && (rawData[16] & 0x40) == 0)
            {
                gra.DrawImage(Bar10.bmp, Bar10.location);
            }
            else
            {
                gra.DrawImage(Bar6.bmp, Bar6.location);
            }

            gra.DrawImage(Bar0.bmp, Bar0.location);

            if ((rawData[3] & 0x80) != 0)
            {
                gra.DrawImage(BarSign.bmp, BarSign.location);
            }
        }

        /// <summary>
        /// Turns a main digit byte, point bit already masked off, into 0 to 9 through the case
        /// table; any other pattern, 0x00 for an unlit digit among them, gives -1, which
        /// drawBarGraph treats as undecodable.
        /// </summary>
        private int segToInt(byte seg)
        {
            int ret = -1;
            switch (seg)
            {
                case 0xAF://0
                    ret = 0;
                    break;
                case 0xA0://1
                    ret = 1;
                    break;
                case 0xCB://2
                    ret = 2;
                    break;
                case 0xE9://3
                    ret = 3;
                    break;
                case 0xE4://4
                    ret = 4;
                    break;
                case 0x6D://5
                    ret = 5;
                    break;
                case 0x6F://6
                    ret = 6;
                    break;
                case 0xA8://7
                    ret = 7;
                    break;
                case 0xEF://8
                    ret = 8;
                    break;
                case 0xED://9
                    ret = 9;
                    break;
                default:
                    break;
            }

            return ret;
        }

        private void pictureBox5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the first main digit from saveData[4] when the box is invalidated, with the
        /// same table walk upate uses.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            for (int i = 0; i < digitBitNum.Length; i++)
            {
                if ((digitBitNum[i].bitNum & saveData[4]) != 0)
                {
                    gra.DrawImage(numDigits[digitBitNum[i].digit].bmp, numDigits[digitBitNum[i].digit].location.X, numDigits[digitBitNum[i].digit].location.Y);

                }
            }
        }

        /// <summary>
        /// Second main digit, rebuilt from saveData[5].
        /// </summary>
        private void pictureBox2_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            for (int i = 0; i < digitBitNum.Length; i++)
            {
                if ((digitBitNum[i].bitNum & saveData[5]) != 0)
                {
                    gra.DrawImage(numDigits[digitBitNum[i].digit].bmp, numDigits[digitBitNum[i].digit].location.X, numDigits[digitBitNum[i].digit].location.Y);

                }
            }
        }

        /// <summary>
        /// Third main digit, rebuilt from saveData[6].
        /// </summary>
        private void pictureBox3_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            for (int i = 0; i < digitBitNum.Length; i++)
            {
                if ((digitBitNum[i].bitNum & saveData[6]) != 0)
                {
                    gra.DrawImage(numDigits[digitBitNum[i].digit].bmp, numDigits[digitBitNum[i].digit].location.X, numDigits[digitBitNum[i].digit].location.Y);

                }
            }
        }

        /// <summary>
        /// Fourth main digit from saveData[7]; it stops at Length - 1 like upate, so its point
        /// segment stays off.
        /// </summary>
        private void pictureBox4_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            for (int i = 0; i < digitBitNum.Length - 1; i++)
            {
                if ((digitBitNum[i].bitNum & saveData[7]) != 0)
                {
                    gra.DrawImage(numDigits[digitBitNum[i].digit].bmp, numDigits[digitBitNum[i].digit].location.X, numDigits[digitBitNum[i].digit].location.Y);

                }
            }
        }

        private void pictureBoxLeftUp_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Repaints pictureBoxLeftUp from saveData with the same bit tests as upate; the two must
        /// change together, or a repaint would differ from live updates.
        /// </summary>
        private void pictureBoxLeftUp_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            gra.Clear(pictureBoxLeftUp.BackColor);

            if ((saveData[23] & 0x10) != 0)
            {
                gra.DrawImage(AUTO.bmp, AUTO.location.X, AUTO.location.Y);
            }
            if ((saveData[23] & 0x20) != 0)
            {
                gra.DrawImage(REC.bmp, REC.location.X, REC.location.Y);
            }
            if ((saveData[23] & 0x80) != 0)
            {
                gra.DrawImage(DH.bmp, DH.location.X, DH.location.Y);
            }
            if ((saveData[23] & 0x40) != 0)
            {
                gra.DrawImage(CAPTURE.bmp, CAPTURE.location.X, CAPTURE.location.Y);
            }
            if ((saveData[2] & 0x01) != 0)
            {
                gra.DrawImage(MAX.bmp, MAX.location.X, MAX.location.Y);
            }
            if ((saveData[2] & 0x08) != 0)
            {
                gra.DrawImage(MIN.bmp, MIN.location.X, MIN.location.Y);
            }
            if ((saveData[2] & 0x04) != 0)
            {
                gra.DrawImage(MAX_MIN.bmp, MAX_MIN.location.X, MAX_MIN.location.Y);
            }
        }

        /// <summary>
        /// Repaint counterpart of the pictureBoxLeftDown block in upate, reading bytes 3 and 2 of
        /// saveData.
        /// </summary>
        private void pictureBoxLeftDown_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            gra.Clear(pictureBoxLeftDown.BackColor);
            if ((saveData[3] & 0x80) != 0)
            {
                gra.DrawImage(MainSign.bmp, MainSign.location.X, MainSign.location.Y);
            }
            if ((saveData[3] & 0x40) != 0)
            {
                gra.DrawImage(MainRel.bmp, MainRel.location.X, MainRel.location.Y);
            }
            if ((saveData[2] & 0x20) != 0)
            {
                gra.DrawImage(MainDC.bmp, MainDC.location.X, MainDC.location.Y);
            }
            if ((saveData[2] & 0x10) != 0)
            {
                gra.DrawImage(MainAC.bmp, MainAC.location.X, MainAC.location.Y);
            }
            if ((saveData[3] & 0x01) != 0)
            {
                gra.DrawImage(MainT1.bmp, MainT1.location.X, MainT1.location.Y);
            }
            if ((saveData[3] & 0x08) != 0)
            {
                gra.DrawImage(MainT2.bmp, MainT2.location.X, MainT2.location.Y);
            }
            if ((saveData[3] & 0x02) != 0)
            {
                gra.DrawImage(MainT1_T2.bmp, MainT1_T2.location.X, MainT1_T2.location.Y);
            }
            if ((saveData[3] & 0x10) != 0)
            {
                gra.DrawImage(MainLoz.bmp, MainLoz.location.X, MainLoz.location.Y);
            }
            if ((saveData[2] & 0x02) != 0)
            {
                gra.DrawImage(MainAVG.bmp, MainAVG.location.X, MainAVG.location.Y);
            }
        }

        /// <summary>
        /// Repaint counterpart of the pictureBoxRightDown block in upate, reading the high nibble
        /// of byte 15 and all of byte 16.
        /// </summary>
        private void pictureBoxRightDown_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            gra.Clear(pictureBoxRightDown.BackColor);
            if ((saveData[15] & 0x80) != 0)
            {
                gra.DrawImage(Maink.bmp, Maink.location.X, Maink.location.Y);
            }
            if ((saveData[15] & 0x40) != 0)
            {
                gra.DrawImage(MainMega.bmp, MainMega.location.X, MainMega.location.Y);
            }
            if ((saveData[15] & 0x20) != 0)
            {
                gra.DrawImage(MainOhm.bmp, MainOhm.location.X, MainOhm.location.Y);
            }
            if ((saveData[15] & 0x10) != 0)
            {
                gra.DrawImage(MainHz.bmp, MainHz.location.X, MainHz.location.Y);
            }

            if ((saveData[16] & 0x80) != 0)
            {
                gra.DrawImage(Mainu.bmp, Mainu.location.X, Mainu.location.Y);
            }
            if ((saveData[16] & 0x40) != 0)
            {
                gra.DrawImage(Mainm.bmp, Mainm.location.X, Mainm.location.Y);
            }
            if ((saveData[16] & 0x20) != 0)
            {
                gra.DrawImage(MainV.bmp, MainV.location.X, MainV.location.Y);
            }
            if ((saveData[16] & 0x10) != 0)
            {
                gra.DrawImage(MainA.bmp, MainA.location.X, MainA.location.Y);
            }

            if ((saveData[16] & 0x08) != 0)
            {
                gra.DrawImage(Mainn.bmp, Mainn.location.X, Mainn.location.Y);
            }
            if ((saveData[16] & 0x04) != 0)
            {
                gra.DrawImage(MainDPnt.bmp, MainDPnt.location.X, MainDPnt.location.Y);
            }
            if ((saveData[16] & 0x02) != 0)
            {
                gra.DrawImage(MainS.bmp, MainS.location.X, MainS.location.Y);
            }
            if ((saveData[16] & 0x01) != 0)
            {
                gra.DrawImage(MainF.bmp, MainF.location.X, MainF.location.Y);
            }
        }

        /// <summary>
        /// First sub digit, rebuilt from saveData[10] using all eight table entries.
        /// </summary>
        private void pictureBoxSub1_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            for (int i = 0; i < digitSubBitNum.Length; i++)
            {
                if ((digitSubBitNum[i].bitNum & saveData[10]) != 0)
                {
                    gra.DrawImage(numSubDigits[digitSubBitNum[i].digit].bmp, numSubDigits[digitSubBitNum[i].digit].location.X, numSubDigits[digitSubBitNum[i].digit].location.Y);

                }
            }
        }

        /// <summary>
        /// Second sub digit, rebuilt from saveData[11].
        /// </summary>
        private void pictureBoxSub2_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            for (int i = 0; i < digitSubBitNum.Length; i++)
            {
                if ((digitSubBitNum[i].bitNum & saveData[11]) != 0)
                {
                    gra.DrawImage(numSubDigits[digitSubBitNum[i].digit].bmp, numSubDigits[digitSubBitNum[i].digit].location.X, numSubDigits[digitSubBitNum[i].digit].location.Y);

                }
            }
        }

        /// <summary>
        /// Third sub digit, rebuilt from saveData[12].
        /// </summary>
        private void pictureBoxSub3_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            for (int i = 0; i < digitSubBitNum.Length; i++)
            {
                if ((digitSubBitNum[i].bitNum & saveData[12]) != 0)
                {
                    gra.DrawImage(numSubDigits[digitSubBitNum[i].digit].bmp, numSubDigits[digitSubBitNum[i].digit].location.X, numSubDigits[digitSubBitNum[i].digit].location.Y);

                }
            }
        }

        /// <summary>
        /// Fourth sub digit, rebuilt from saveData[13]; unlike the fourth main digit it keeps the
        /// point bit.
        /// </summary>
        private void pictureBoxSub4_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            for (int i = 0; i < digitSubBitNum.Length; i++)
            {
                if ((digitSubBitNum[i].bitNum & saveData[13]) != 0)
                {
                    gra.DrawImage(numSubDigits[digitSubBitNum[i].digit].bmp, numSubDigits[digitSubBitNum[i].digit].location.X, numSubDigits[digitSubBitNum[i].digit].location.Y);

                }
            }
        }

        /// <summary>
        /// Repaint counterpart of the pictureBoxUpMid block; byte 8 bit 0x10 is not drawn here
        /// either.
        /// </summary>
        private void pictureBoxUpMid_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            gra.Clear(pictureBoxUpMid.BackColor);
            if ((saveData[8] & 0x80) != 0)
            {
                gra.DrawImage(SubDC.bmp, SubDC.location.X, SubDC.location.Y);
            }
            if ((saveData[8] & 0x40) != 0)
            {
                gra.DrawImage(SubAC.bmp, SubAC.location.X, SubAC.location.Y);
            }
            if ((saveData[8] & 0x20) != 0)
            {
                gra.DrawImage(SubSign.bmp, SubSign.location.X, SubSign.location.Y);
            }
            if ((saveData[8] & 0x08) != 0)
            {
                gra.DrawImage(Battery.bmp, Battery.location.X, Battery.location.Y);
            }
            if ((saveData[8] & 0x04) != 0)
            {
                gra.DrawImage(SubT1.bmp, SubT1.location.X, SubT1.location.Y);
            }
            if ((saveData[8] & 0x02) != 0)
            {
                gra.DrawImage(SubT2.bmp, SubT2.location.X, SubT2.location.Y);
            }
            if ((saveData[8] & 0x01) != 0)
            {
                gra.DrawImage(Buzzer.bmp, Buzzer.location.X, Buzzer.location.Y);
            }
        }

        /// <summary>
        /// Paint handler wired to pictureBoxRightUp; it mirrors the byte 14 and byte 15 low-nibble
        /// block in upate.
        /// </summary>
        private void pictureBoxUpRight_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            gra.Clear(pictureBoxRightUp.BackColor);
            if ((saveData[14] & 0x80) != 0)
            {
                gra.DrawImage(Subm.bmp, Subm.location.X, Subm.location.Y);
            }
            if ((saveData[14] & 0x40) != 0)
            {
                gra.DrawImage(Subu.bmp, Subu.location.X, Subu.location.Y);
            }
            if ((saveData[14] & 0x20) != 0)
            {
                gra.DrawImage(SubA.bmp, SubA.location.X, SubA.location.Y);
            }
            if ((saveData[14] & 0x10) != 0)
            {
                gra.DrawImage(SubV.bmp, SubV.location.X, SubV.location.Y);
            }

            if ((saveData[14] & 0x08) != 0)
            {
                gra.DrawImage(SubDPnt.bmp, SubDPnt.location.X, SubDPnt.location.Y);
            }
            if ((saveData[14] & 0x04) != 0)
            {
                gra.DrawImage(Subn.bmp, Subn.location.X, Subn.location.Y);
            }
            if ((saveData[14] & 0x02) != 0)
            {
                gra.DrawImage(SubS.bmp, SubS.location.X, SubS.location.Y);
            }
            if ((saveData[14] & 0x01) != 0)
            {
                gra.DrawImage(SubF.bmp, SubF.location.X, SubF.location.Y);
            }

            if ((saveData[15] & 0x08) != 0)
            {
                gra.DrawImage(SubMega.bmp, SubMega.location.X, SubMega.location.Y);
            }
            if ((saveData[15] & 0x04) != 0)
            {
                gra.DrawImage(Subk.bmp, Subk.location.X, Subk.location.Y);
            }
            if ((saveData[15] & 0x02) != 0)
            {
                gra.DrawImage(SubOhm.bmp, SubOhm.location.X, SubOhm.location.Y);
            }
            if ((saveData[15] & 0x01) != 0)
            {
                gra.DrawImage(SubHz.bmp, SubHz.location.X, SubHz.location.Y);
            }
        }

        /// <summary>
        /// A repaint has lost whatever was drawn, so the bar state is reset first: ansSave 0 forces
        /// a base rebuild and a false bIsBarOver lets the over mark be drawn again. Passing
        /// saveData as the frame also means the sign-change test inside compares saveData with
        /// itself and never fires.
        /// </summary>
        private void pictureBoxBarGraph_Paint(object sender, PaintEventArgs e)
        {
            bIsBarOver = false;
            ansSave = 0;

            //	再描画時にはSaveDataを参照で表示
            drawBarGraph(e.Graphics, saveData);
        }

        /// <summary>
        /// Detaches the form from its owner, then stores the window position for this channel.
        /// </summary>
        private void VirtualDisplayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Owner = null;

            //	最小化されている時は位置を保存しない
            if ((this.WindowState & FormWindowState.Minimized) != FormWindowState.Minimized)
            {
                // Windows reports an off-screen position for a minimized form, which is why the
                // check above skips that case; the value goes to the same slot the constructor
                // reads.
                SettingData.Instance.VirtualDispLocations[chNum] = this.Location;
            }
        }

        /// <summary>
        /// Stores each position change for the channel once loading has finished, using the same
        /// minimized rule as FormClosing.
        /// </summary>
        private void VirtualDisplayPC7x0Form_Move(object sender, EventArgs e)
        {
            //	Form_Load完了前は位置を保存しない
            if (this.bIsLoadedForm)
            {
                //	最小化されている時は位置を保存しない
                if ((this.WindowState & FormWindowState.Minimized) != FormWindowState.Minimized)
                {
                    SettingData.Instance.VirtualDispLocations[chNum] = this.Location;
                }
            }
        }

        /// <summary>
        /// Fixed value 130 for the base class member; this form keeps no model state of its own.
        /// </summary>
        public override int whichIsModel()
        {
            return 130;
        }

        /// <summary>
        /// Blanks the display: zeroes saveData so later repaints and change checks start from
        /// nothing, paints every drawing box with the LCD background color, and resets the bar
        /// state. The channel number box keeps its image. After clear, the next upate redraws each
        /// region whose bytes are non-zero.
        /// </summary>
        public override void clear()
        {
            for (int i = 0; i < saveData.Length; ++i)
            {
                saveData[i] = 0x00;
            }

            pictureBoxLeftUp.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBoxUpMid.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBoxSub1.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBoxSub2.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBoxSub3.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBoxSub4.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBoxRightUp.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBoxLeftDown.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBox1.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBox2.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBox3.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBox4.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBoxRightDown.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            pictureBoxBarGraph.CreateGraphics().Clear(Color.FromArgb(220, 220, 200));
            // With ansSave 0 and bIsBarOver false, the next bar pass rebuilds its base and can
            // draw the over mark again.
            ansSave = 0;
            bIsBarOver = false;
        }

    }
}

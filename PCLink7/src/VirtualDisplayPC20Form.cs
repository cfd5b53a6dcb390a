/*
 * Draws one channel's virtual display from a raw byte frame: four digit boxes built from segment
 * and dot images, plus indicator and unit images in three other picture boxes. upate compares each
 * region's bits against saveData, redraws only changed regions straight onto the boxes through
 * CreateGraphics, then copies the frame into saveData. The Paint handlers rebuild each region from
 * saveData whenever Windows repaints, so saveData is the single record of what is shown.
 * buildGuiControls, run from Load, must finish before any drawing, since it loads every bitmap and
 * the digitBitNum table. The window position is saved per channel in SettingData on move and
 * close, and restored in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

namespace PCLink7
{
    public class VirtualDisplayPC20Form : VirtualDisplayForm
    {
        #region 定数定義
        /// <summary>
        /// Sizes the digit tables: eight images per digit box (the seven 7seg resources and the dot
        /// resource) and eight bit-to-image entries in digitBitNum.
        /// </summary>
        private const int DIGIT_MAX = 8;
        #endregion

        #region 構造体

        /// <summary>
        /// Pairs a loaded bitmap with the point where it is drawn, relative to the PictureBox that
        /// shows it, not to the form.
        /// </summary>
        public struct ImgInf
        {
            public Bitmap bmp;
            public Point location;
        }
        /// <summary>
        /// Maps one bit of a decoded digit byte (bitNum) to the index in numDigits (digit) of the
        /// image drawn when that bit is set.
        /// </summary>
        public struct DigitBitNum
        {
            public byte bitNum;
            public int digit;
        }

        #endregion

        #region メンバー変数
        IContainer components;
        PictureBox pictureBoxUp;
        PictureBox pictureBoxSign;
        PictureBox pictureBox1D;
        PictureBox pictureBox2D;
        PictureBox pictureBox3D;
        PictureBox pictureBox4D;
        PictureBox pictureBoxUnit;
        PictureBox pictureBoxNo;

        /// <summary>
        /// Images shared by all four digit boxes; the index order is set by buildGuiControls and is
        /// reached only through digitBitNum.
        /// </summary>
        private ImgInf[] numDigits = new ImgInf[DIGIT_MAX];
        /// <summary>
        /// Filled in buildGuiControls; each of the eight bits 0x01 to 0x80 appears once, so every
        /// bit of a decoded digit byte selects a distinct image.
        /// </summary>
        protected DigitBitNum[] digitBitNum = new DigitBitNum[DIGIT_MAX];
        private ImgInf[] numSubDigits = new ImgInf[DIGIT_MAX];
        protected DigitBitNum[] digitSubBitNum = new DigitBitNum[DIGIT_MAX];
        /// <summary>
        /// Copy of the last frame passed to upate. The update methods diff the new frame against it
        /// and the Paint handlers redraw from it. setStrings zeroes it.
        /// </summary>
        private byte[] saveData = new byte[30];
        /// <summary>
        /// Indicator images; buildGuiControls fills bmp and location, and each is drawn into
        /// exactly one of pictureBoxSign, pictureBoxUp or pictureBoxUnit.
        /// </summary>
        private ImgInf Minus = new ImgInf();
        private ImgInf Rel = new ImgInf();
        private ImgInf AC = new ImgInf();
        private ImgInf DC = new ImgInf();
        private ImgInf AUTO = new ImgInf();
        private ImgInf RS232C = new ImgInf();
        private ImgInf DH = new ImgInf();
        private ImgInf Pre_M = new ImgInf();
        private ImgInf Pre_k = new ImgInf();
        private ImgInf Pre_u = new ImgInf();
        private ImgInf Pre_n = new ImgInf();
        private ImgInf Pre_m = new ImgInf();
        private ImgInf Unit_Ohm = new ImgInf();
        private ImgInf Unit_Hz = new ImgInf();
        private ImgInf Unit_F = new ImgInf();
        private ImgInf Unit_V = new ImgInf();
        private ImgInf Unit_A = new ImgInf();
        private ImgInf Unit_DIO = new ImgInf();
        private ImgInf Percent = new ImgInf();
        private ImgInf Battery = new ImgInf();
        private ImgInf Buzzer = new ImgInf();
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pictureBoxUp is a 290x23 strip at (32,13). Below it, pictureBoxSign (x 32), the four
        /// digit boxes (x 64, 117, 170, 223) and pictureBoxUnit (x 272) sit side by side at y 36,
        /// 100 high, with no gaps. Every box gets the same BackColor, which updateDigit relies on
        /// when it clears any digit box with pictureBox1D's color. pictureBoxNo has no Paint
        /// handler; its image is set in buildGuiControls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VirtualDisplayPC20Form));
            this.pictureBoxUp = new System.Windows.Forms.PictureBox();
            this.pictureBoxSign = new System.Windows.Forms.PictureBox();
            this.pictureBox1D = new System.Windows.Forms.PictureBox();
            this.pictureBox2D = new System.Windows.Forms.PictureBox();
            this.pictureBox3D = new System.Windows.Forms.PictureBox();
            this.pictureBox4D = new System.Windows.Forms.PictureBox();
            this.pictureBoxUnit = new System.Windows.Forms.PictureBox();
            this.pictureBoxNo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxUp
            // 
            this.pictureBoxUp.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxUp.Location = new System.Drawing.Point(32, 13);
            this.pictureBoxUp.Name = "pictureBoxUp";
            this.pictureBoxUp.Size = new System.Drawing.Size(290, 23);
            this.pictureBoxUp.TabIndex = 51;
            this.pictureBoxUp.TabStop = false;
            this.pictureBoxUp.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxUp_Paint);
            // 
            // pictureBoxSign
            // 
            this.pictureBoxSign.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxSign.Location = new System.Drawing.Point(32, 36);
            this.pictureBoxSign.Name = "pictureBoxSign";
            this.pictureBoxSign.Size = new System.Drawing.Size(32, 100);
            this.pictureBoxSign.TabIndex = 52;
            this.pictureBoxSign.TabStop = false;
            this.pictureBoxSign.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSign_Paint);
            // 
            // pictureBox1D
            // 
            this.pictureBox1D.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBox1D.Location = new System.Drawing.Point(64, 36);
            this.pictureBox1D.Name = "pictureBox1D";
            this.pictureBox1D.Size = new System.Drawing.Size(53, 100);
            this.pictureBox1D.TabIndex = 53;
            this.pictureBox1D.TabStop = false;
            this.pictureBox1D.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1D_Paint);
            // 
            // pictureBox2D
            // 
            this.pictureBox2D.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBox2D.Location = new System.Drawing.Point(117, 36);
            this.pictureBox2D.Name = "pictureBox2D";
            this.pictureBox2D.Size = new System.Drawing.Size(53, 100);
            this.pictureBox2D.TabIndex = 54;
            this.pictureBox2D.TabStop = false;
            this.pictureBox2D.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2D_Paint);
            // 
            // pictureBox3D
            // 
            this.pictureBox3D.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBox3D.Location = new System.Drawing.Point(170, 36);
            this.pictureBox3D.Name = "pictureBox3D";
            this.pictureBox3D.Size = new System.Drawing.Size(53, 100);
            this.pictureBox3D.TabIndex = 55;
            this.pictureBox3D.TabStop = false;
            this.pictureBox3D.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox3D_Paint);
            // 
            // pictureBox4D
            // 
            this.pictureBox4D.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBox4D.Location = new System.Drawing.Point(223, 36);
            this.pictureBox4D.Name = "pictureBox4D";
            this.pictureBox4D.Size = new System.Drawing.Size(49, 100);
            this.pictureBox4D.TabIndex = 56;
            this.pictureBox4D.TabStop = false;
            this.pictureBox4D.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox4D_Paint);
            // 
            // pictureBoxUnit
            // 
            this.pictureBoxUnit.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxUnit.Location = new System.Drawing.Point(272, 36);
            this.pictureBoxUnit.Name = "pictureBoxUnit";
            this.pictureBoxUnit.Size = new System.Drawing.Size(50, 100);
            this.pictureBoxUnit.TabIndex = 57;
            this.pictureBoxUnit.TabStop = false;
            this.pictureBoxUnit.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxUnit_Paint);
            // 
            // pictureBoxNo
            // 
            this.pictureBoxNo.BackColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.pictureBoxNo.Location = new System.Drawing.Point(4, 69);
            this.pictureBoxNo.Name = "pictureBoxNo";
            this.pictureBoxNo.Size = new System.Drawing.Size(19, 33);
            this.pictureBoxNo.TabIndex = 58;
            this.pictureBoxNo.TabStop = false;
            // 
            // VirtualDisplayPC20Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 146);
            this.Controls.Add(this.pictureBoxNo);
            this.Controls.Add(this.pictureBoxUnit);
            this.Controls.Add(this.pictureBox4D);
            this.Controls.Add(this.pictureBox3D);
            this.Controls.Add(this.pictureBox2D);
            this.Controls.Add(this.pictureBox1D);
            this.Controls.Add(this.pictureBoxSign);
            this.Controls.Add(this.pictureBoxUp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VirtualDisplayPC20Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "VirtualDisplayPC20Form";
            this.Load += new System.EventHandler(this.VirtualDispllayPC20Form_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VirtualDisplayPC20Form_FormClosed);
            this.PaddingChanged += new System.EventHandler(this.VirtualDisplayPC20Form_PaddingChanged);
            this.Move += new System.EventHandler(this.VirtualDisplayPC20Form_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VirtualDisplayPC20Form_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNo)).EndInit();
            this.ResumeLayout(false);
        }

        #region メソッド
        /// <summary>
        /// Only builds the controls; unlike the channel constructor it sets neither chNum nor a
        /// window position.
        /// </summary>
        public VirtualDisplayPC20Form()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ch is a zero-based index into SettingData's per-channel arrays and also picks the
        /// channel label in buildGuiControls.
        /// </summary>
        public VirtualDisplayPC20Form(int ch)
        {
            InitializeComponent();

            // Setting Location below raises Move; with this flag false, the Move handler does not
            // write the position back during construction.
            bIsLoadedForm = false;

            chNum = ch;

            // 前回終了位置の保存チェック.
            if(SettingData.Instance.VirtualDispLocations[chNum].X != 0 || SettingData.Instance.VirtualDispLocations[chNum].Y != 0)
            {
                // A saved position of exactly (0,0) counts as none, so a window closed at that
                // spot reopens at the Windows default location.
                Location = new Point(SettingData.Instance.VirtualDispLocations[chNum].X, SettingData.Instance.VirtualDispLocations[chNum].Y);
            }
            else
            {
                StartPosition = FormStartPosition.WindowsDefaultLocation;
            }
        }

        /// <summary>
        /// Discards message 0xA3 (WM_NCLBUTTONDBLCLK), so a double-click on the title bar never
        /// maximizes or restores the window. After the base handler answers WM_NCHITTEST (0x84), a
        /// result of HTCLIENT (1) becomes HTCAPTION (2), so dragging anywhere in the client area
        /// moves the window. This keeps the window movable when Load removes the border.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (0xa3 == m.Msg)
                return;

            base.WndProc(ref m);

            if (m.Msg == 0x0084 && (int)m.Result == 0x01) // Client -> Caption.
            {
                m.Result = (IntPtr)0x2;
            }
        }

        /// <summary>
        /// The order matters. Bitmaps and digitBitNum are built before anything can paint, and
        /// setStrings then clears saveData. Only after that is bIsLoadedForm set, so Move starts
        /// saving the position.
        /// </summary>
        private void VirtualDispllayPC20Form_Load(object sender, EventArgs e)
        {
            // 最大化ボタン使用不可.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            
            this.buildGuiControls();

            //背景画像ロード.
            Assembly assm = Assembly.GetExecutingAssembly();
            // The frame image is stretched over the whole client area, showing in the margins
            // around the picture boxes.
            Bitmap img = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.PC20Frame.png"));
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.BackgroundImage = img;

            // When the setting turns the frame off, the border is removed after FixedSingle was
            // set. The window can then be dragged only through the hit-test remapping in WndProc.
            if (false == SettingData.Instance.BIsWindowFrame)
            {
                this.FormBorderStyle = FormBorderStyle.None;
            }

            this.setStrings();

            bIsLoadedForm = true;
        }

        /// <summary>
        /// Builds the title from the one-based channel number and a localized string; chNum 2 gives
        /// "CH:3 " followed by the resource text. It also zeroes saveData, so the next upate diffs
        /// against an all-off frame and redraws every region that has any watched bit set.
        /// </summary>
        public void setStrings()
        {
            this.Text = "CH:" + (chNum + 1).ToString() + " " + ResourceMng.Instance.resMgr.GetString("VirtualDisplay");

            // ディスプレイ内容表示メモリクリア.
            int i;
            for (i = 0; i < saveData.Length; ++i)
            {
                saveData[i] = 0x00;
            }

            return;
        }

        /// <summary>
        /// Loads every bitmap from embedded resources and makes white pixels transparent, so only
        /// the drawn shapes cover the box background. It must run before upate or any Paint
        /// handler, because both dereference these bitmaps.
        /// </summary>
        public void buildGuiControls()
        {
            Assembly assm = Assembly.GetExecutingAssembly();

            // Digit image positions are relative to a digit box (53x100, or 49 wide for the
            // fourth), so this one table serves all four boxes.
            this.numDigits[0].bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.7seg1.png"));
            this.numDigits[0].location = new Point(11, 1);

            this.numDigits[1].bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.7seg2.png"));
            this.numDigits[1].location = new Point(36, 3);
            
            this.numDigits[2].bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.7seg3.png"));
            this.numDigits[2].location = new Point(32, 46);

            this.numDigits[3].bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.7seg4.png"));
            this.numDigits[3].location = new Point(1, 86);

            this.numDigits[4].bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.7seg5.png"));
            this.numDigits[4].location = new Point(0, 47);
            
            this.numDigits[5].bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.7seg6.png"));
            this.numDigits[5].location = new Point(4, 3);

            this.numDigits[6].bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.7seg7.png"));
            this.numDigits[6].location = new Point(8, 42);
            
            this.numDigits[7].bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.dot.png"));
            this.numDigits[7].location = new Point(42, 89);
            
            for (int i = 0; i < numDigits.Length; ++i)
            {
                this.numDigits[i].bmp.MakeTransparent(Color.White);
            }

            // Bit-to-image table used by updateDigit and pictureBoxMain_CommonPaint. Bit 0x20
            // draws numDigits[5] (7seg6 at (4,3)). Bit 0x80, filled from the dot bit, draws
            // numDigits[7], the dot image.
            this.digitBitNum[0].bitNum = 0x10; this.digitBitNum[0].digit = 0;
            this.digitBitNum[1].bitNum = 0x20; this.digitBitNum[1].digit = 5;
            this.digitBitNum[2].bitNum = 0x40; this.digitBitNum[2].digit = 4;
            this.digitBitNum[3].bitNum = 0x08; this.digitBitNum[3].digit = 3;
            this.digitBitNum[4].bitNum = 0x01; this.digitBitNum[4].digit = 1;
            this.digitBitNum[5].bitNum = 0x02; this.digitBitNum[5].digit = 6;
            this.digitBitNum[6].bitNum = 0x04; this.digitBitNum[6].digit = 2;
            this.digitBitNum[7].bitNum = 0x80; this.digitBitNum[7].digit = 7;
            
            // 上部灯.
            this.DC.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.DC.png"));
            this.DC.bmp.MakeTransparent(Color.White);
            // DC, AC and Minus go into pictureBoxSign (32 wide), stacked top to bottom at y 0, 18
            // and 42.
            this.DC.location = new Point(0, 0);

            this.AC.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.AC.png"));
            this.AC.bmp.MakeTransparent(Color.White);
            this.AC.location = new Point(0, 18);

            this.Minus.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.minus.png"));
            this.Minus.bmp.MakeTransparent(Color.White);
            this.Minus.location = new Point(0, 42);

            // AUTO through Battery go along pictureBoxUp, left to right by their x values, all at
            // y 3.
            this.AUTO.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.auto.png"));
            this.AUTO.bmp.MakeTransparent(Color.White);
            this.AUTO.location = new Point(0, 3);

            this.RS232C.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.RS232C.png"));
            this.RS232C.bmp.MakeTransparent(Color.White);
            this.RS232C.location = new Point(47, 3);
            
            this.Unit_DIO.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.diode.png"));
            this.Unit_DIO.bmp.MakeTransparent(Color.White);
            this.Unit_DIO.location = new Point(110, 3);

            this.Buzzer.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.buzzer.png"));
            this.Buzzer.bmp.MakeTransparent(Color.White);
            this.Buzzer.location = new Point(150, 3);

            this.DH.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.DH.png"));
            this.DH.bmp.MakeTransparent(Color.White);
            this.DH.location = new Point(190, 3);

            this.Rel.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.REL.png"));
            this.Rel.bmp.MakeTransparent(Color.White);
            this.Rel.location = new Point(220, 3);
            
            this.Battery.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.battery.png"));
            this.Battery.bmp.MakeTransparent(Color.White);
            this.Battery.location = new Point(255, 3);


            // Prefix and unit images share pictureBoxUnit (50x100); their locations place them in
            // rows inside that box.
            this.Pre_k.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.k.png"));
            this.Pre_k.bmp.MakeTransparent(Color.White);
            this.Pre_k.location = new Point(2, 0);

            this.Pre_M.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.M.png"));
            this.Pre_M.bmp.MakeTransparent(Color.White);
            this.Pre_M.location = new Point(14, 0);

            this.Unit_Ohm.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.ohm.png"));
            this.Unit_Ohm.bmp.MakeTransparent(Color.White);
            this.Unit_Ohm.location = new Point(32, 0);

            this.Percent.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.percent.png"));
            this.Percent.bmp.MakeTransparent(Color.White);
            this.Percent.location = new Point(2, 21);

            this.Unit_Hz.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.Hz.png"));
            this.Unit_Hz.bmp.MakeTransparent(Color.White);
            this.Unit_Hz.location = new Point(17, 21);

            this.Pre_n.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.n.png"));
            this.Pre_n.bmp.MakeTransparent(Color.White);
            this.Pre_n.location = new Point(2,54);

            this.Pre_u.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.u.png"));
            this.Pre_u.bmp.MakeTransparent(Color.White);
            this.Pre_u.location = new Point(15, 56);

            this.Unit_F.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.F.png"));
            this.Unit_F.bmp.MakeTransparent(Color.White);
            this.Unit_F.location = new Point(29, 47);

            this.Pre_m.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.small-m.png"));
            this.Pre_m.bmp.MakeTransparent(Color.White);
            this.Pre_m.location = new Point(2,82);

            this.Unit_V.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.V.png"));
            this.Unit_V.bmp.MakeTransparent(Color.White);
            this.Unit_V.location = new Point(16, 75);

            this.Unit_A.bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.ResourcesPC20.A.png"));
            this.Unit_A.bmp.MakeTransparent(Color.White);
            this.Unit_A.location = new Point(30, 75);
            
            // CHラベル.
            // 「1 2 3 4 5 6 7 8」のうちどれか.
            this.pictureBoxNo.BackColor = Color.Transparent;
            // chNum 0 to 7 picks the matching channel label. Any other value leaves bmp null, so
            // pictureBoxNo shows no image.
            Bitmap bmp = null;
            switch (chNum)
            {
                case 0:
                    bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.Resources.NO-1.png"));
                    break;
                case 1:
                    bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.Resources.NO-2.png"));
                    break;
                case 2:
                    bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.Resources.NO-3.png"));
                    break;
                case 3:
                    bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.Resources.NO-4.png"));
                    break;
                case 4:
                    bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.Resources.NO-5.png"));
                    break;
                case 5:
                    bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.Resources.NO-6.png"));
                    break;
                case 6:
                    bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.Resources.NO-7.png"));
                    break;
                case 7:
                    bmp = new Bitmap(assm.GetManifestResourceStream("PCLink7.Resources.NO-8.png"));
                    break;
            }
            this.pictureBoxNo.Image = bmp;
        }

        /// <summary>
        /// Draws the changed regions first, comparing rawData against saveData, and stores the
        /// frame only afterwards; copying first would make every region look unchanged. rawData
        /// must hold at least 14 bytes, since indexes up to 13 are read. It may hold no more than
        /// saveData's 30, or the copy loop throws IndexOutOfRangeException. Byte 0 is copied but
        /// never read by the drawing code.
        /// </summary>
        public override void upate(byte[] rawData, string model)
        {
            // データ毎確認して更新する
            using (Graphics g = this.pictureBox1D.CreateGraphics()) this.updateDigit(0, rawData, g);
            using (Graphics g = this.pictureBox2D.CreateGraphics()) this.updateDigit(1, rawData, g);
            using (Graphics g = this.pictureBox3D.CreateGraphics()) this.updateDigit(2, rawData, g);
            using (Graphics g = this.pictureBox4D.CreateGraphics()) this.updateDigit(3, rawData, g);
            using (Graphics g = this.pictureBoxSign.CreateGraphics()) this.updateSign(rawData, g);
            using (Graphics g = this.pictureBoxUp.CreateGraphics()) this.updateUp(rawData, g);
            using (Graphics g = this.pictureBoxUnit.CreateGraphics()) this.updateUnit(rawData, g);

            for (int i = 0; i < rawData.Length; ++i)
            {
                this.saveData[i] = rawData[i];
            }
        }

        /// <summary>
        /// Bits 0x08 and 0x04 of byte 1 light AC and DC, and bit 0x08 of byte 2 lights Minus. If
        /// any of the three differs from saveData, the box is cleared and every set flag is
        /// redrawn, because clearing also erases the flags that did not change.
        /// </summary>
        private void updateSign(byte[] rawData, Graphics e)
        {
            if ((rawData[1 + 0] & 0x08) != (saveData[1 + 0] & 0x08) ||
                (rawData[1 + 0] & 0x04) != (saveData[1 + 0] & 0x04) ||
                (rawData[1 + 1] & 0x08) != (saveData[1 + 1] & 0x08))
            {
                e.Clear(this.pictureBoxSign.BackColor);

                if ((rawData[1 + 0] & 0x08) != 0x00)
                {
                    e.DrawImage(this.AC.bmp, this.AC.location);
                }
                if ((rawData[1 + 0] & 0x04) != 0x00)
                {
                    e.DrawImage(this.DC.bmp, this.DC.location);
                }

                if ((rawData[1 + 1] & 0x08) != 0x00)
                {
                    e.DrawImage(this.Minus.bmp, this.Minus.location);
                }
            }
        }

        /// <summary>
        /// Same clear-and-redraw-all scheme as updateSign. Byte 1 bit 0x02 lights AUTO and bit 0x01
        /// lights RS232C; bit 0x01 of byte 10 lights the diode image, of byte 11 Buzzer, and of
        /// byte 13 Battery. Byte 12 bits 0x01 and 0x02 light DH and Rel.
        /// </summary>
        private void updateUp(byte[] rawData, Graphics e)
        {
            if ((rawData[1 + 0] & 0x02) != (saveData[1 + 0] & 0x02) ||
                (rawData[1 + 0] & 0x01) != (saveData[1 + 0] & 0x01) ||
                (rawData[1 + 9] & 0x01) != (saveData[1 + 9] & 0x01) ||
                (rawData[1 +10] & 0x01) != (saveData[1 +10] & 0x01) ||
                (rawData[1 +11] & 0x01) != (saveData[1 +11] & 0x01) ||
                (rawData[1 +11] & 0x02) != (saveData[1 +11] & 0x02) ||
                (rawData[1 +12] & 0x01) != (saveData[1 +12] & 0x01))
            {
                e.Clear(this.pictureBoxUp.BackColor);

                if ((rawData[1 + 0] & 0x02) != 0x00)
                {
                    e.DrawImage(this.AUTO.bmp, this.AUTO.location);
                }
                if ((rawData[1 + 0] & 0x01) != 0x00)
                {
                    e.DrawImage(this.RS232C.bmp, this.RS232C.location);
                }
                if ((rawData[1 + 9] & 0x01) != 0x00)
                {
                    e.DrawImage(this.Unit_DIO.bmp, this.Unit_DIO.location);
                }
                if ((rawData[1 + 10] & 0x01) != 0x00)
                {
                    e.DrawImage(this.Buzzer.bmp, this.Buzzer.location);
                }
                if ((rawData[1 + 11] & 0x01) != 0x00)
                {
                    e.DrawImage(this.DH.bmp, this.DH.location);
                }
                if ((rawData[1 + 11] & 0x02) != 0x00)
                {
                    e.DrawImage(this.Rel.bmp, this.Rel.location);
                }
                if ((rawData[1 + 12] & 0x01) != 0x00)
                {
                    e.DrawImage(this.Battery.bmp, this.Battery.location);
                }
            }
        }

        /// <summary>
        /// Byte 10 bits 0x02, 0x04, 0x08 light k, n and u. Byte 11 bits 0x02, 0x04, 0x08 light M,
        /// Percent and small m. Byte 12 bits 0x04 and 0x08 light Ohm and F. Byte 13 bits 0x02,
        /// 0x04, 0x08 light Hz, V and A. The other low bits of these bytes belong to pictureBoxUp,
        /// so each bit drives exactly one box.
        /// </summary>
        private void updateUnit(byte[] rawData, Graphics e)
        {
            if ((rawData[1 + 9] & 0x02) != (saveData[1 + 9] & 0x02) ||
                (rawData[1 + 9] & 0x04) != (saveData[1 + 9] & 0x04) ||
                (rawData[1 + 9] & 0x08) != (saveData[1 + 9] & 0x08) ||
                (rawData[1 + 10] & 0x02) != (saveData[1 + 10] & 0x02) ||
                (rawData[1 + 10] & 0x04) != (saveData[1 + 10] & 0x04) ||
                (rawData[1 + 10] & 0x08) != (saveData[1 + 10] & 0x08) ||
                (rawData[1 + 11] & 0x04) != (saveData[1 + 11] & 0x04) ||
                (rawData[1 + 11] & 0x08) != (saveData[1 + 11] & 0x08) ||
                (rawData[1 + 12] & 0x02) != (saveData[1 + 12] & 0x02) ||
                (rawData[1 + 12] & 0x04) != (saveData[1 + 12] & 0x04) ||
                (rawData[1 + 12] & 0x08) != (saveData[1 + 12] & 0x08)) 
            {
                e.Clear(this.pictureBoxUnit.BackColor);

                if ((rawData[1 + 9] & 0x02) != 0x00)
                {
                    e.DrawImage(this.Pre_k.bmp, this.Pre_k.location);
                }
                if ((rawData[1 + 10] & 0x02) != 0x00)
                {
                    e.DrawImage(this.Pre_M.bmp, this.Pre_M.location);
                }
                if ((rawData[1 + 11] & 0x04) != 0x00)
                {
                    e.DrawImage(this.Unit_Ohm.bmp, this.Unit_Ohm.location);
                }
                if ((rawData[1 + 10] & 0x04) != 0x00)
                {
                    e.DrawImage(this.Percent.bmp, this.Percent.location);
                }
                if ((rawData[1 + 12] & 0x02) != 0x00)
                {
                    e.DrawImage(this.Unit_Hz.bmp, this.Unit_Hz.location);
                }

                if ((rawData[1 + 9] & 0x04) != 0x00)
                {
                    e.DrawImage(this.Pre_n.bmp, this.Pre_n.location);
                }
                if ((rawData[1 + 9] & 0x08) != 0x00)
                {
                    e.DrawImage(this.Pre_u.bmp, this.Pre_u.location);
                }
                if ((rawData[1 + 11] & 0x08) != 0x00)
                {
                    e.DrawImage(this.Unit_F.bmp, this.Unit_F.location);
                }
                if ((rawData[1 + 10] & 0x08) != 0x00)
                {
                    e.DrawImage(this.Pre_m.bmp, this.Pre_m.location);
                }
                if ((rawData[1 + 12] & 0x04) != 0x00)
                {
                    e.DrawImage(this.Unit_V.bmp, this.Unit_V.location);
                }
                if ((rawData[1 + 12] & 0x08) != 0x00)
                {
                    e.DrawImage(this.Unit_A.bmp, this.Unit_A.location);
                }
            }
        }

        /// <summary>
        /// offset selects digit box 0 to 3, which reads bytes 2*offset+2 and 2*offset+3. The low 3
        /// bits of the first become bits 4 to 6, and the low 4 bits of the second become bits 0 to
        /// 3. For offset 1, bytes 0x05 and 0x0B give 0x50 | 0x0B = 0x5B, which through digitBitNum
        /// draws numDigits 4, 0, 3, 6 and 1.
        /// </summary>
        private void updateDigit(int offset, byte[] rawData, Graphics e)
        {
            byte displingData = (byte)((rawData[2 * offset + 1 + 1] & 7) << 4);
            displingData |= (byte)(rawData[2 * offset + 1 + 2] & 15);
            bool bUpdated = false;

            byte savedData = (byte)(((saveData[2 * offset + 1 + 1] & 7) << 4) | (saveData[2 * offset + 1 + 2] & 15));
            
            // Boxes 0 to 2 also take bit 0x08 of byte 2*offset+4 as bit 0x80, the dot; the fourth
            // box has no dot bit. The dot's change is tested on the raw bit, because savedData is
            // built without it.
            if (0 <= offset && offset <= 2)
            {
                bUpdated = (savedData != displingData || ((saveData[2 * offset + 1 + 3] & 8) != (rawData[2 * offset + 1 + 3] & 8)));
                displingData |= (byte)((rawData[2 * offset + 1 + 3] & 8) << 4);
            }
            else
            {
                bUpdated = (savedData != displingData);
            }
            
            if (bUpdated)
            {
                // Clears with pictureBox1D's color whichever box e draws on; this matches because
                // every box shares one BackColor.
                e.Clear(this.pictureBox1D.BackColor);

                for (int i = 0; i < digitBitNum.Length; ++i)
                {
                    if ((digitBitNum[i].bitNum & displingData) != 0)
                    {
                        e.DrawImage(this.numDigits[digitBitNum[i].digit].bmp, this.numDigits[digitBitNum[i].digit].location.X, this.numDigits[digitBitNum[i].digit].location.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the digit byte from saveData the same way updateDigit does from rawData, so a
        /// repaint shows the last stored frame. It does not clear, because the PictureBox fills its
        /// BackColor before raising Paint.
        /// </summary>
        private void pictureBoxMain_CommonPaint(object sender, PaintEventArgs e, int index)
        {
            byte displingData = (byte)((saveData[2 * index + 1 + 1] & 7) << 4);
            displingData |= (byte)(saveData[2 * index + 1 + 2] & 15);
            if (0 <= index && index <= 2)
            {
                displingData |= (byte)((saveData[2 * index + 1 + 3] & 8) << 4);
            }

            for (int i = 0; i < digitBitNum.Length; ++i)
            {
                if ((digitBitNum[i].bitNum & displingData & 0xff) != 0)
                {
                    e.Graphics.DrawImage(this.numDigits[digitBitNum[i].digit].bmp, this.numDigits[digitBitNum[i].digit].location.X, this.numDigits[digitBitNum[i].digit].location.Y);
                }
            }
        }



        /// <summary>
        /// Each digit box's Paint handler passes its position, 0 to 3, which matches the offset
        /// upate uses for the same box.
        /// </summary>
        private void pictureBox1D_Paint(object sender, PaintEventArgs e)
        {
            this.pictureBoxMain_CommonPaint(sender, e, 0);
        }

        private void pictureBox2D_Paint(object sender, PaintEventArgs e)
        {
            this.pictureBoxMain_CommonPaint(sender, e, 1);
        }

        private void pictureBox3D_Paint(object sender, PaintEventArgs e)
        {
            this.pictureBoxMain_CommonPaint(sender, e, 2);
        }

        private void pictureBox4D_Paint(object sender, PaintEventArgs e)
        {
            this.pictureBoxMain_CommonPaint(sender, e, 3);
        }

        
        #endregion

        /// <summary>
        /// Marks this channel's display as closed in the shared settings, indexed by chNum.
        /// </summary>
        private void VirtualDisplayPC20Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            SettingData.Instance.BIsVirtualDispValids[chNum] = false;
        }

        /// <summary>
        /// Saves the position one last time. The save is skipped when the form is minimized,
        /// because a minimized form's Location is not where it shows when restored.
        /// </summary>
        private void VirtualDisplayPC20Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Owner = null;

            if (WindowState != FormWindowState.Minimized)
            {
                SettingData.Instance.VirtualDispLocations[chNum] = Location;
            }
        }

        private void VirtualDisplayPC20Form_PaddingChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the per-channel saved position current while the window is dragged. Moves are
        /// ignored until Load finishes, and while the form is minimized.
        /// </summary>
        private void VirtualDisplayPC20Form_Move(object sender, EventArgs e)
        {
            if (bIsLoadedForm)
            {
                // 最小化以外.
                if (WindowState != FormWindowState.Minimized)
                {
                    SettingData.Instance.VirtualDispLocations[chNum] = Location;
                }
            }
        }

        /// <summary>
        /// Same flags as updateSign, drawn from saveData with no change test, since a repaint must
        /// restore every lit indicator.
        /// </summary>
        private void pictureBoxSign_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(this.pictureBoxSign.BackColor);

            if ((saveData[1 + 0] & 0x08) != 0x00)
            {
                e.Graphics.DrawImage(this.AC.bmp, this.AC.location);
            }
            if ((saveData[1 + 0] & 0x04) != 0x00)
            {
                e.Graphics.DrawImage(this.DC.bmp, this.DC.location);
            }

            if ((saveData[1 + 1] & 0x08) != 0x00)
            {
                e.Graphics.DrawImage(this.Minus.bmp, this.Minus.location);
            }
        }

        /// <summary>
        /// Same flags as updateUp, drawn from saveData after clearing to the box color.
        /// </summary>
        private void pictureBoxUp_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(this.pictureBoxUp.BackColor);

            if ((saveData[1 + 0] & 0x02) != 0x00)
            {
                e.Graphics.DrawImage(this.AUTO.bmp, this.AUTO.location);
            }
            if ((saveData[1 + 0] & 0x01) != 0x00)
            {
                e.Graphics.DrawImage(this.RS232C.bmp, this.RS232C.location);
            }
            if ((saveData[1 + 9] & 0x01) != 0x00)
            {
                e.Graphics.DrawImage(this.Unit_DIO.bmp, this.Unit_DIO.location);
            }
            if ((saveData[1 + 10] & 0x01) != 0x00)
            {
                e.Graphics.DrawImage(this.Buzzer.bmp, this.Buzzer.location);
            }
            if ((saveData[1 + 11] & 0x01) != 0x00)
            {
                e.Graphics.DrawImage(this.DH.bmp, this.DH.location);
            }
            if ((saveData[1 + 11] & 0x02) != 0x00)
            {
                e.Graphics.DrawImage(this.Rel.bmp, this.Rel.location);
            }
            if ((saveData[1 + 12] & 0x01) != 0x00)
            {
                e.Graphics.DrawImage(this.Battery.bmp, this.Battery.location);
            }
        }

        /// <summary>
        /// Same flags and positions as updateUnit, drawn from saveData after clearing, so the
        /// repainted box matches the last frame upate stored.
        /// </summary>
        private void pictureBoxUnit_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(this.pictureBoxUnit.BackColor);

            if ((saveData[1 + 9] & 0x02) != 0x00)
            {
                e.Graphics.DrawImage(this.Pre_k.bmp, this.Pre_k.location);
            }
            if ((saveData[1 + 10] & 0x02) != 0x00)
            {
                e.Graphics.DrawImage(this.Pre_M.bmp, this.Pre_M.location);
            }
            if ((saveData[1 + 11] & 0x04) != 0x00)
            {
                e.Graphics.DrawImage(this.Unit_Ohm.bmp, this.Unit_Ohm.location);
            }
            if ((saveData[1 + 10] & 0x04) != 0x00)
            {
                e.Graphics.DrawImage(this.Percent.bmp, this.Percent.location);
            }
            if ((saveData[1 + 12] & 0x02) != 0x00)
            {
                e.Graphics.DrawImage(this.Unit_Hz.bmp, this.Unit_Hz.location);
            }

            if ((saveData[1 + 9] & 0x04) != 0x00)
            {
                e.Graphics.DrawImage(this.Pre_n.bmp, this.Pre_n.location);
            }
            if ((saveData[1 + 9] & 0x08) != 0x00)
            {
                e.Graphics.DrawImage(this.Pre_u.bmp, this.Pre_u.location);
            }
            if ((saveData[1 + 11] & 0x08) != 0x00)
            {
                e.Graphics.DrawImage(this.Unit_F.bmp, this.Unit_F.location);
            }
            if ((saveData[1 + 10] & 0x08) != 0x00)
            {
                e.Graphics.DrawImage(this.Pre_m.bmp, this.Pre_m.location);
            }
            if ((saveData[1 + 12] & 0x04) != 0x00)
            {
                e.Graphics.DrawImage(this.Unit_V.bmp, this.Unit_V.location);
            }
            if ((saveData[1 + 12] & 0x08) != 0x00)
            {
                e.Graphics.DrawImage(this.Unit_A.bmp, this.Unit_A.location);
            }
        }
    }
}

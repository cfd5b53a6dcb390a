/*
 * Singleton that keeps three sizes: a design size (Width/Height) chosen from
 * SettingData.GuiImageSize, the working area of the display holding MainForm, and the primary
 * screen bounds. updateScreenSize runs in the constructor and can be called again to refresh all
 * three. changeMaximumSize saves the sizes and locations of four forms, stretches MainForm across
 * the primary working area at the menu height, and makes the other three forms reload while
 * Width/Height report the working-area size. changeNormalSize puts the saved values back, so it
 * relies on an earlier changeMaximumSize call.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PCLink7
{
    class ScreenManage
    {
        /// <summary>単一インスタンス</summary>
        private static ScreenManage _instance = null;

        public static ScreenManage Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ScreenManage();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }
        // 設計サイズ
        private int width;
        /// <summary>
        /// Set only by updateScreenSize, except during changeMaximumSize, where it briefly holds
        /// the working-area width.
        /// </summary>
        public int Width
        {
            get
            {
                return this.width;
            }
        }
        private int height;
        public int Height
        {
            get
            {
                return this.height;
            }
        }

        // 変更サイズ
        int screenWidth;
        public int ScreenWidth
        {
            get
            {
                return screenWidth;
            }
            set
            {
                screenWidth = value;
            }
        }
        int screenHeight;
        public int ScreenHeight
        {
            get
            {
                return screenHeight;
            }
            set
            {
                screenHeight = value;
            }
        }

        // 本当のスクリーンサイズ
        int realScreenWidth;
        public int RealScreenWidth
        {
            get
            {
                return realScreenWidth;
            }
            set
            {
                realScreenWidth = value;
            }
        }
        int realScreenHeight;
        public int RealScreenHeight
        {
            get
            {
                return realScreenHeight;
            }
            set
            {
                realScreenHeight = value;
            }
        }

        /// <summary>
        /// Changed only through the MainMenuDefaltHeight setter, which writes the same value to
        /// both fields.
        /// </summary>
        int mainMenuHeight;
        public int MainMenuHeight
        {
            get { return mainMenuHeight; }
        }

        int mainMenuDefaltHeight;
        public int MainMenuDefaltHeight
        {
            get { return mainMenuDefaltHeight; }
            set
            {
                mainMenuDefaltHeight = value;
                mainMenuHeight = value;
            }
        }
        /// <summary>
        /// Index 0 to 3 hold MainForm, DataListForm, InfoDispForm and GraphForm; changeMaximumSize
        /// fills them and changeNormalSize reads them, so before any maximize they hold zero
        /// points.
        /// </summary>
        System.Drawing.Point[] sizes = new System.Drawing.Point[4];
        System.Drawing.Point[] locations = new System.Drawing.Point[4];

        private ScreenManage()
        {
            updateScreenSize();
        }

        // ワークエリアの最大化
        public void changeMaximumSize()
        {
            int tmpWidth = this.width;
            int tmpHeight = this.height;
            // Each Size is stored as a Point and cast back to Size on restore.
            sizes[0] = (Point)FormsInfo.Instance.MainForm.Size;
            sizes[1] = (Point)FormsInfo.Instance.DataListForm.Size;
            sizes[2] = (Point)FormsInfo.Instance.InfoDispForm.Size;
            sizes[3] = (Point)FormsInfo.Instance.GraphForm.Size;
            locations[0] = FormsInfo.Instance.MainForm.Location;
            locations[1] = FormsInfo.Instance.DataListForm.Location;
            locations[2] = FormsInfo.Instance.InfoDispForm.Location;
            locations[3] = FormsInfo.Instance.GraphForm.Location;
            // mainForm atribute change
            FormsInfo.Instance.MainForm.Width = Screen.PrimaryScreen.WorkingArea.Width;
            FormsInfo.Instance.MainForm.Height = mainMenuDefaltHeight; // mainMenuの大きさ
            FormsInfo.Instance.MainForm.Location = new Point(0, 0);
            // Width and Height read during the reloadDisp calls below return the working-area size
            // rather than the design size.
            this.width = FormsInfo.Instance.MainForm.Width;
            this.height = Screen.PrimaryScreen.WorkingArea.Height;
            // form reload
            FormsInfo.Instance.DataListForm.reloadDisp();
            FormsInfo.Instance.InfoDispForm.reloadDisp();
            FormsInfo.Instance.GraphForm.reloadDisp();
            // basic siteの書き戻し
            width = tmpWidth;
            height = tmpHeight;
        }
        // 通常サイズ
        public void changeNormalSize()
        {
            // Without an earlier changeMaximumSize, every form gets a zero size and is moved to
            // 0,0.
            FormsInfo.Instance.MainForm.Size = (Size)sizes[0];
            FormsInfo.Instance.DataListForm.Size = (Size)sizes[1];
            FormsInfo.Instance.InfoDispForm.Size = (Size)sizes[2];
            FormsInfo.Instance.GraphForm.Size = (Size)sizes[3];
            FormsInfo.Instance.MainForm.Location = locations[0];
            FormsInfo.Instance.DataListForm.Location = locations[1];
            FormsInfo.Instance.InfoDispForm.Location = locations[2];
            FormsInfo.Instance.GraphForm.Location = locations[3];
        }

        // display sizeが変更になっているかの情報取得（１回毎）
        public void updateScreenSize()
        {
            // 現在ディスプレイ(MainFormがディスプレイ変更に追従すると仮定して)
            if (FormsInfo.Instance.MainForm != null)
            {
                // Skipped when MainForm is null, which leaves ScreenWidth and ScreenHeight at
                // their previous values (zero on the first run).
                ScreenWidth = Screen.GetWorkingArea(FormsInfo.Instance.MainForm).Width;
                ScreenHeight = Screen.GetWorkingArea(FormsInfo.Instance.MainForm).Height;
            }
            // 本当のスクリーンサイズ取得
            RealScreenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            RealScreenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            // Values 0, 1 and 2 pick fixed sizes, any other value except 3 falls back to 800x600,
            // and 3 picks the largest size that fits strictly inside the primary screen.
            if (SettingData.Instance.GuiImageSize != 3)
            {
                switch (SettingData.Instance.GuiImageSize)
                {
                    case 0:
                        this.width = 800;
                        this.height = 600;
                        break;
                    case 1:
                        this.width = 1024;
                        this.height = 768;
                        break;
                    case 2:
                        this.width = 1280;
                        this.height = 1024;
                        break;
                    default:
                        this.width = 800;
                        this.height = 600;
                        break;
                }
            }
            else
            {
                // ScreenWidth,ScreenHeightを使用しない
                if (RealScreenWidth > 1280 && RealScreenHeight > 1024)
                {
                    // Both sides must be strictly larger: a 1920x1080 screen gets 1280x1024, while
                    // a 1280x1024 screen fails this test and gets 1024x768.
                    this.width = 1280;
                    this.height = 1024;
                }
                else if (RealScreenWidth > 1024 && RealScreenHeight > 768)
                {
                    this.width = 1024;
                    this.height = 768;
                }
                else
                {
                    this.width = 800;
                    this.height = 600;
                }
            }
        }
    }
}

using System;

namespace PCLink7
{
    /// <summary>
    /// Operations the selected user may not use. BIsDisables is indexed by USER.ITEM_*; the
    /// administrator (SelectUser 0) has every operation, users 1 to 5 lose the ones ticked in
    /// SettingData.BIsUser1Disable .. BIsUser5Disable.
    /// </summary>
    public class UserManage
    {
        private static UserManage _instance = null;
        public static UserManage Instance { get { if (_instance == null) { _instance = new UserManage(); } return _instance; } }
        public enum CTRL { MEASURE_DELETE = USER.ITEM_DELETE }
        public enum UserOrder { FILE = USER.ITEM_FILE, DATA_OPERATION = USER.ITEM_EDIT, DISPLAY = USER.ITEM_DISP, MEASURE = USER.ITEM_MEAS, SETTINGS = USER.ITEM_SETTING }
        public bool[] BIsDisables = new bool[USER.ITEM_MAX];

        /// <summary>
        /// The restriction last given to the menus; null until the first update.
        /// </summary>
        private bool[] appliedDisables = null;

        /// <summary>
        /// Restriction items of user 1 to 5; null for the administrator or an unknown number.
        /// </summary>
        private bool[] getUserDisables(int user)
        {
            switch (user)
            {
                case 1: return SettingData.Instance.BIsUser1Disable;
                case 2: return SettingData.Instance.BIsUser2Disable;
                case 3: return SettingData.Instance.BIsUser3Disable;
                case 4: return SettingData.Instance.BIsUser4Disable;
                case 5: return SettingData.Instance.BIsUser5Disable;
                default: return null;
            }
        }

        private static bool isSame(bool[] a, bool[] b)
        {
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Recomputes BIsDisables for SettingData.SelectUser. When the result differs from what the
        /// menus were last given, the menus follow it (MainForm.setMenuEnable leaves them alone
        /// while measuring; MainForm.end applies BIsDisables when measuring ends). Called every
        /// 10 s by the main window's timer, so an unchanged restriction does not touch the menus.
        /// </summary>
        public void update()
        {
            bool[] src = getUserDisables(SettingData.Instance.SelectUser);
            for (int i = 0; i < BIsDisables.Length; i++)
            {
                BIsDisables[i] = (src != null && i < src.Length) && src[i];
            }

            MainForm mainForm = FormsInfo.Instance.MainForm;
            if (mainForm == null)
            {
                return;
            }
            if (appliedDisables != null && isSame(appliedDisables, BIsDisables))
            {
                return;
            }
            appliedDisables = (bool[])BIsDisables.Clone();
            mainForm.setMenuEnable(!BIsDisables[(int)UserOrder.FILE],
                !BIsDisables[(int)UserOrder.DATA_OPERATION],
                !BIsDisables[(int)UserOrder.DISPLAY],
                !BIsDisables[(int)UserOrder.MEASURE],
                !BIsDisables[(int)UserOrder.SETTINGS]);
            // The graph's Start, Pause, End and Delete buttons follow the new restriction.
            if (FormsInfo.Instance.GraphForm != null)
            {
                FormsInfo.Instance.GraphForm.followUserChange();
            }
        }
    }
}

using System;

namespace PCLink7
{
    public class UserManage
    {
        private static UserManage _instance = null;
        public static UserManage Instance { get { if (_instance == null) { _instance = new UserManage(); } return _instance; } }
        public enum CTRL { MEASURE_DELETE = USER.ITEM_DELETE }
        public enum UserOrder { FILE = USER.ITEM_FILE, DATA_OPERATION = USER.ITEM_EDIT, DISPLAY = USER.ITEM_DISP, MEASURE = USER.ITEM_MEAS, SETTINGS = USER.ITEM_SETTING }
        public bool[] BIsDisables = new bool[USER.ITEM_MAX];
        public void update() { throw new NotImplementedException(); }
    }
}

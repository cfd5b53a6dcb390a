using System;

namespace PCLink7
{
    public class ScheduleManage
    {
        private static ScheduleManage _instance = null;
        public static ScheduleManage Instance { get { if (_instance == null) { _instance = new ScheduleManage(); } return _instance; } }
        public DateTime StartDate { get { throw new NotImplementedException(); } }
        public void initialize() { throw new NotImplementedException(); }
        public void start() { throw new NotImplementedException(); }
        public bool isMeasureValid() { throw new NotImplementedException(); }
        public bool isScheduleValid() { throw new NotImplementedException(); }
        public void updateScheduleDate() { throw new NotImplementedException(); }
    }
}

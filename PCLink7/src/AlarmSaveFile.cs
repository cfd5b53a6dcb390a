/*
 * Alarm file named AlarmSaveData in the TempSaveAlarm folder, created on construction.
 */
namespace PCLink7
{
    class AlarmSaveFile : AlarmFile
    {

        public AlarmSaveFile()
        {
            file_name = "AlarmSaveData";
            path_name = SettingData.MyDocument + "\\TempSaveAlarm\\" ;
            create();
        }
    }
}

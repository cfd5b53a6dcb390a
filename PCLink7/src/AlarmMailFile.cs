/*
 * Alarm file named AlarmMailData in the TempMailAlarm folder, created on construction.
 */
namespace PCLink7
{
    class AlarmMailFile : AlarmFile
    {

        public AlarmMailFile()
        {
            file_name = "AlarmMailData";
            path_name = SettingData.MyDocument + "\\TempMailAlarm\\";
            create();
        }
    }
}

/*
 * Creates a concrete communication factory by type name using reflection, and that factory then
 * builds the device scanner and measure getter objects. GetFactory loads PCLink7.exe by a path
 * relative to the current directory, looks up the type, instantiates it and casts it to this base
 * class.
 */
using System;
using System.Windows.Forms;

using System.Reflection;

namespace PCLink7
{
    public abstract class CommunicationFactory
    {
        public abstract DeviceScanner createDeviceScanner(string typeName);

        public abstract MeasureGetter createMeasureGetter(string typeName);



        /// <summary> 
        /// Abstract Factory指定クラスの取得 
        /// </summary> 
        /// <param name="typeName">Abstract Factoryクラス名</param>
        public static CommunicationFactory GetFactory(string typeName)
        {
            // Stays null when loading, type lookup, instantiation or the cast throws; a warning
            // box is shown instead, so callers must check for null.
            CommunicationFactory comFac = null;
            try
            {
                //アセンブリのロード
                Assembly asm = Assembly.LoadFrom("PCLink7.exe");
                //AbstractFactoryのサブクラス型の取得
                Type type = asm.GetType(typeName);
                //AbstractFactoryのサブクラスのインスタンスを作成
                comFac = (CommunicationFactory)Activator.CreateInstance(type);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return comFac;
        }
    }
}

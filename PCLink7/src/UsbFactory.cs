using System;

namespace PCLink7
{
    /// <summary>
    /// Makes the scanner and the measure getters of the meters on the USB HID cable by type name
    /// ("PCLink7.CommonDeviceScanner", "PCLink7.PC773MeasureGetter"...). A name that is not a
    /// class of the wanted kind in this program gives null.
    /// </summary>
    public class UsbFactory : CommunicationFactory
    {
        public UsbFactory()
        {
        }

        public override DeviceScanner createDeviceScanner(string typeName)
        {
            return create(typeName) as DeviceScanner;
        }

        public override MeasureGetter createMeasureGetter(string typeName)
        {
            return create(typeName) as MeasureGetter;
        }

        private static object create(string typeName)
        {
            Type type = (typeName == null) ? null : typeof(UsbFactory).Assembly.GetType(typeName);
            if (type == null || type.IsAbstract)
            {
                return null;
            }
            return Activator.CreateInstance(type);
        }
    }
}

using System;

namespace PCLink7
{
    /// <summary>
    /// Reads one meter through its open handle. Subclasses are created by name through a
    /// CommunicationFactory, so each needs a public parameterless constructor.
    /// </summary>
    public abstract class MeasureGetter
    {
        private IntPtr handle = (IntPtr)InvalidCode.INVALID_HANDLE_VALUE;
        private int model;

        public IntPtr Handle
        {
            get { return handle; }
            set { handle = value; }
        }

        public int Model
        {
            get { return model; }
            set { model = value; }
        }

        public abstract int getMeasureValue(out ValueInfo value);
    }
}

using System;

namespace PCLink7
{
    /// <summary>
    /// Model ids and frame size of the PC700/710/720M/7000 meters.
    /// </summary>
    public class FormConst
    {
        public const int GMH_MODEL_7 = BM_MODEL.PC7x0;
        public const int GMH_MODEL_8 = BM_MODEL.PC7000;

        /// <summary>
        /// A reading is three 9-byte HID reports.
        /// </summary>
        public const int RESPONCE_SIZE = 27;

        /// <summary>
        /// Length of the number format tables.
        /// </summary>
        public const int DIGIT = 4;
    }
}

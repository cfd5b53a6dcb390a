/*
 * Groups three single-bit constants, 128, 64 and 32, usable as masks.
 */
namespace PCLink7
{
    class IMP_ATTRIBUTE
    {
        public const int SIGN = 128;
        public const int OL = 64;
        public const int LB = 32;
    }
}

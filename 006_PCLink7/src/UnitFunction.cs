using System;

namespace PCLink7
{
    public class UnitFunction
    {
        private static UnitFunction _instance = null;
        public static UnitFunction Instance { get { if (_instance == null) { _instance = new UnitFunction(); } return _instance; } }
        public int TanslateToUnit(nFunc func, int exponent) { throw new NotImplementedException(); }
        public string getPrefixSymbol(int prefix) { throw new NotImplementedException(); }
        public string GetFuncSymbol(int func1) { throw new NotImplementedException(); }
        public string getMainFuncString(int func2) { throw new NotImplementedException(); }
    }
}

using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    public interface Ic_FuncArray
    {
        SalDecimal Num2D_Get(SalNumericArray<SalDecimal> anNum2D, SalDecimal pnNum);
        string StrArrayToStr(SalArray<string> asStr, string sSeparador);
        string NumArrayToStr(SalNumericArray<SalDecimal> anNum, string sSeparador);
        SalDecimal StrToArrayNum(string psStr, ref SalNumericArray<SalDecimal> anNum, string psSeparador);
    }

    /// <summary>
    /// class obvevio::c_FuncArray
    /// </summary>
    public class c_FuncArray: SalFunctionalClass, Ic_FuncArray
    {
        public static SalArray<string> asStrAux = new SalArray<string>(new Bounds(0, 2147483648L));
        public static SalNumericArray<SalDecimal> anNumAux = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648L));
        public static SalDecimal nNumAux = default(SalDecimal);
        private Ic_FuncArray root;

        #region Construction
        public c_FuncArray()
        {
            root = this;
        }

        public c_FuncArray(Ic_FuncArray alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion

        #region Functions
        public virtual SalDecimal Num2D_Get(SalNumericArray<SalDecimal> anNum2D, SalDecimal pnNum)
        {
            SalDecimal nValor = default(SalDecimal);
            SalDecimal nSub = default(SalDecimal);
            SalDecimal nUBKey = default(SalDecimal);

            nValor = (SalDecimal) (-1M);
            Sal.ArrayGetUpperBound((SalBaseArray) anNum2D, 1, ref nUBKey);
            do {
                if (!(nSub <= nUBKey)) {
                    break;
                }

                if (anNum2D[(int) (decimal) nSub, 0] == pnNum) {
                    nValor = anNum2D[(int) (decimal) nSub, 1];
                    break;
                }

                nSub = (SalDecimal) (nSub + 1);
            }
            while (true);
            return nValor;
        }

        public virtual string StrArrayToStr(SalArray<string> asStr, string sSeparador)
        {
            SalDecimal nSub = default(SalDecimal);
            SalDecimal nUBKey = default(SalDecimal);
            string sEnlace = string.Empty;

            if (Sal.ArrayIsEmpty((SalBaseArray) asStr)) {
                return "";
            }

            Sal.ArrayGetUpperBound((SalBaseArray) asStr, 1, ref nUBKey);
            do {
                if (!(nSub <= nUBKey)) {
                    break;
                }

                b.gcStr.Add(ref sEnlace, asStr[(int) (decimal) nSub], sSeparador);
                nSub = (SalDecimal) (nSub + 1);
            }
            while (true);
            return sEnlace;
        }

        public virtual string NumArrayToStr(SalNumericArray<SalDecimal> anNum, string sSeparador)
        {
            SalDecimal nSub = default(SalDecimal);
            SalDecimal nUBKey = default(SalDecimal);
            string sEnlace = string.Empty;

            if (Sal.ArrayIsEmpty((SalBaseArray) anNum)) {
                return "";
            }

            Sal.ArrayGetUpperBound((SalBaseArray) anNum, 1, ref nUBKey);
            do {
                if (!(nSub <= nUBKey)) {
                    break;
                }

                b.gcStr.Add(ref sEnlace, SalNumber.ToStrX(anNum[(int) (decimal) nSub], 0), sSeparador);
                nSub = (SalDecimal) (nSub + 1);
            }
            while (true);
            return sEnlace;
        }

        public virtual SalDecimal StrToArrayNum(string psStr, ref SalNumericArray<SalDecimal> anNum, string psSeparador)
        {
            SalArray<string> asStr = new SalArray<string>(new Bounds(0, 2147483648L));
            SalDecimal nTam = default(SalDecimal);
            SalDecimal i = default(SalDecimal);

            nTam = b.DSStrToArray(psStr, ref asStr, psSeparador);
            do {
                if (!(i < nTam)) {
                    break;
                }

                anNum[(int) (decimal) i] = (SalDecimal) SalString.ToNumber(asStr[(int) (decimal) i]);
                i = (SalDecimal) (i + 1);
            }
            while (true);
            return nTam;
        }
        #endregion
    }
}

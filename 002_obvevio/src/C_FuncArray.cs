/*
 * Array helpers on the SAL runtime arrays: a key lookup in a two-column numeric array, joining
 * string or numeric arrays into one delimited string, splitting a delimited string into numbers,
 * and listing combinations without repetition. Each loop walks from index 0 up to and including
 * the upper bound that Sal.ArrayGetUpperBound reports for the first dimension. All string building
 * goes through b.gcStr.Add with the given separator.
 */
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::c_FuncArray
    /// </summary>
    public class c_FuncArray: SalFunctionalClass, Ic_FuncArray
    {
        /// <summary>
        /// These unbounded static arrays and the static number are shared by every instance, but no
        /// method of this class reads or writes them.
        /// </summary>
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
        /// <summary>
        /// Searches column 0 of a two-dimensional array row by row for pnNum and returns the
        /// column-1 value of the first match, or -1 when no row matches. Example: with rows {5,50}
        /// and {7,70}, pnNum 7 gives 70 and pnNum 9 gives -1. A stored column-1 value of -1 can't
        /// be told apart from a miss.
        /// </summary>
        public virtual SalDecimal Num2D_Get(SalNumericArray<SalDecimal> anNum2D, SalDecimal pnNum)
        {
            SalDecimal nValor = default(SalDecimal);
            SalDecimal nSub = default(SalDecimal);
            SalDecimal nUBKey = default(SalDecimal);

            nValor = (SalDecimal) (-1M);
            // This is the upper bound of the first dimension, so rows 0 to nUBKey are scanned
            // inclusively.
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

        /// <summary>
        /// Joins every element from index 0 to the upper bound, with sSeparador placed by
        /// b.gcStr.Add. An empty array returns an empty string before any bound is read.
        /// </summary>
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

        /// <summary>
        /// This is the same join as StrArrayToStr, except that each number is first formatted by
        /// SalNumber.ToStrX with 0 as its second argument.
        /// </summary>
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

        /// <summary>
        /// Splits psStr with b.DSStrToArray into a local string array, converts each of the nTam
        /// pieces with SalString.ToNumber into anNum from index 0, and returns nTam. Entries of
        /// anNum at or past nTam keep what they held, so a caller that reuses the array should go
        /// by the returned count.
        /// </summary>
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

        /// <summary>
        /// Every combination of pnGrupo elements of pnEle without repetition, in order, each one a
        /// comma list in asCmb from index 0: the positions of the elements when pbPunteros, otherwise
        /// their values. Returns the number of combinations.
        /// </summary>
        public virtual SalDecimal Combina_SinRepeticion(SalNumericArray<SalDecimal> pnEle, SalDecimal pnGrupo, SalArray<string> asCmb, bool pbPunteros)
        {
            // anPos holds pnGrupo ascending indexes into pnEle. Each state is one combination, and
            // the states follow one another in lexicographic order.
            SalNumericArray<SalDecimal> anPos = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648L));
            SalDecimal nUBKey = default(SalDecimal);
            SalDecimal nCmb = default(SalDecimal);
            SalDecimal i = default(SalDecimal);
            string sCmb = string.Empty;

            if (Sal.ArrayIsEmpty((SalBaseArray) pnEle) || pnGrupo < 1) {
                return 0;
            }

            Sal.ArrayGetUpperBound((SalBaseArray) pnEle, 1, ref nUBKey);
            // More places than elements gives no combination. For example, pnGrupo 4 with nUBKey 2
            // (three elements) returns 0.
            if (pnGrupo > nUBKey + 1) {
                return 0;
            }

            // The walk starts from the first combination, 0,1,...,pnGrupo-1.
            for (i = 0; i < pnGrupo; i = (SalDecimal) (i + 1)) {
                anPos[(int) (decimal) i] = i;
            }
            do {
                sCmb = "";
                for (i = 0; i < pnGrupo; i = (SalDecimal) (i + 1)) {
                    b.gcStr.Add(ref sCmb, SalNumber.ToStrX(pbPunteros ? anPos[(int) (decimal) i] : pnEle[(int) (decimal) anPos[(int) (decimal) i]], 0), ",");
                }
                // asCmb is written from index 0 and is never cleared, so slots past the returned
                // count keep older values.
                asCmb[(int) (decimal) nCmb] = sCmb;
                nCmb = (SalDecimal) (nCmb + 1);
                // The last position that can still move on advances; the ones after it follow it.
                i = (SalDecimal) (pnGrupo - 1);
                // Position i is at its maximum when it equals nUBKey-(pnGrupo-1-i). Example with
                // four elements (nUBKey 3) and pnGrupo 2: after 0,3, position 1 is at its maximum
                // 3 while position 0 (maximum 2) is at 0. Position 0 then moves to 1 and position
                // 1 becomes 2, giving 1,2. The full run is 0,1 0,2 0,3 1,2 1,3 2,3, six in all.
                while (i >= 0 && anPos[(int) (decimal) i] == nUBKey - (pnGrupo - 1 - i)) {
                    i = (SalDecimal) (i - 1);
                }
                // Once the state is the last combination (2,3 in the example) no position can
                // move, and the loop ends.
                if (i < 0) {
                    break;
                }
                anPos[(int) (decimal) i] = (SalDecimal) (anPos[(int) (decimal) i] + 1);
                for (i = (SalDecimal) (i + 1); i < pnGrupo; i = (SalDecimal) (i + 1)) {
                    anPos[(int) (decimal) i] = (SalDecimal) (anPos[(int) (decimal) i - 1] + 1);
                }
            }
            while (true);
            return nCmb;
        }
        #endregion
    }
}

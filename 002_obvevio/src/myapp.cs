/*
 * Keeps a name-keyed store of typed variables (c_Array) whose values sit in x__array_info slots,
 * plus per-thread request flags and bitmask helpers. In c_Array, index k of ccData, asNombre,
 * asTipo and asGrupo together describe one variable, and asTipo holds N, S, L, D or B to say which
 * slot of ccData[k] is read. Set methods look a name up and either overwrite that entry or append
 * it at nElementos + 1, tagging it with the group chosen by AsignarGrupo. Getters look the name up
 * again and return an empty, zero, false or null value when it is absent. ArraySave and
 * ArrayRestore turn the store into tab-separated lines and back, while ArraySort and ArrayClone
 * treat arrays of c_Array as rows of records and move values through the same Set and Get methods.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
    /// <summary>
    /// class: cBaseApiService
    /// </summary>
    public class cBaseApiService : SalFunctionalClass, IcBaseApiService, IVarLookupFunClass
    {
        /// <summary>
        /// The parameterless constructor makes the object its own root; the other one takes any
        /// IcBaseApiService as root instead.
        /// </summary>
        public cBaseApiService()
        {
            root = this;
        }

        public cBaseApiService(IcBaseApiService alternateRoot)
        {
            root = alternateRoot;
        }


        #region Global Variables



        /// <summary>
        /// This object serves as a reference to the current object.
        /// </summary>
        private IcBaseApiService root;
        /// <summary>
        /// cBaseApiService.ServPublico. One per request thread: a request sets it before
        /// Inicializar and Finalizar puts it back to false.
        /// </summary>
        [System.ThreadStatic]
        public static bool ServPublico = false;

        /// <summary>
        /// cBaseApiService.ServClassName
        /// </summary>
        [System.ThreadStatic]
        public static string ServClassName = string.Empty;

        /// <summary>
        /// cBaseApiService.ServOperacion
        /// </summary>
        [System.ThreadStatic]
        public static string ServOperacion = string.Empty;
        #endregion



    }

    /// <summary>
    /// class: c_Array
    /// </summary>
    public partial class c_Array : SalFunctionalClass, Ic_Array, IVarLookupFunClass
    {
        /// <summary>
        /// The parameterless constructor makes the object its own root; the other constructor takes
        /// any Ic_Array as root instead.
        /// </summary>
        public c_Array()
        {
            root = this;
        }

        public c_Array(Ic_Array alternateRoot)
        {
            root = alternateRoot;
        }


        #region Global Variables


        /// <summary>
        /// This object serves as a reference to the current object.
        /// </summary>
        private Ic_Array root;
        /// <summary>
        /// One value holder per variable, at the same index as its name, type tag and group in the
        /// string arrays below.
        /// </summary>
        public SalArray<x__array_info> ccData = new SalArray<x__array_info>(new Bounds(0, 2147483648L));
        /// <summary>
        /// Index found by the most recent lookup or Set; every Get and Set call overwrites it, so
        /// it is only valid right after such a call.
        /// </summary>
        public SalDecimal nPnt = default;
        /// <summary>
        /// Upper used index of the parallel arrays, -1 when empty; Set methods append at nElementos
        /// + 1, so it must match the arrays before the first Set.
        /// </summary>
        public SalDecimal nElementos = default;
        public SalArray<string> asNombre = new SalArray<string>(new Bounds(0, 2147483648L));
        public SalArray<string> asTipo = new SalArray<string>(new Bounds(0, 2147483648L));
        public SalArray<string> asNotas = new SalArray<string>(new Bounds(0, 2147483648L));
        public SalArray<string> asGrupo = new SalArray<string>(new Bounds(0, 2147483648L));
        /// <summary>
        /// Group stamped onto variables by the Set methods until AsignarGrupo changes it.
        /// </summary>
        public string sGrupoAct = string.Empty;
        public bool bInhibirErrores = false;
        #endregion


        public virtual SalDecimal Ini()
        {
            SalDecimal nResult = 0;
            // Resets the lists to empty by setting the upper bound to -1. asNotas is not cleared
            // here.
            Sal.ArraySetUpperBound(ccData, 1, -1);
            // Ini leaves sGrupoAct unchanged, so later Set calls still use the group that was
            // current before.
            Sal.ArraySetUpperBound(asNombre, 1, -1);
            Sal.ArraySetUpperBound(asTipo, 1, -1);
            Sal.ArraySetUpperBound(asGrupo, 1, -1);
            // With the counter at -1 the next Set appends at index 0.
            nElementos = -1;
            return nResult;
        }


        public virtual string GetData(string sNombreVar)
        {
            string Result = "";
            string sStrFec = string.Empty;
            SalDecimal i = default;

            // Refreshes nElementos from the name array, so the scan covers every stored name; on
            // an empty store it is -1 and the loop does not run.
            Sal.ArrayGetUpperBound(asNombre, 1, ref nElementos);
            nPnt = -1;
            for (i = 0; i <= nElementos; i = (SalDecimal)(i + 1))
            {
                // Names match here regardless of case, e.g. "total" finds "TOTAL".
                if (Sal.StrUpperX(asNombre[(int)i]) == Sal.StrUpperX(sNombreVar))
                {
                    nPnt = i;
                    // The first match ends the loop.
                    break;
                }
            }
            if (nPnt == -1)
            {
                Result = "";
            }
            else if (asTipo[(int)nPnt] == "N")
            {
                // Numbers come back as text with 8 decimal places.
                Result = SalNumber.ToStrX(ccData[(int)nPnt].nNum, 8);
            }
            else if (asTipo[(int)nPnt] == "D")
            {
                Sal.DateToStr(ccData[(int)nPnt].dFec, ref sStrFec);
                Result = sStrFec;
            }
            else
            {
                if (asTipo[(int)nPnt] == "B")
                {
                    // A boolean becomes "1" for true and "0" for false.
                    Result = SalNumber.ToStrX((SalDecimal)ccData[(int)nPnt].bBol, 0);
                }
                else
                {
                    if (asTipo[(int)nPnt] == "L")
                    {
                        Result = ccData[(int)nPnt].lsStr;
                    }
                    else
                    {
                        // Any tag other than N, D, B or L, including S, reads the short string
                        // slot.
                        Result = ccData[(int)nPnt].sStr;
                    }
                }
            }
            return Result;
        }


        public virtual bool ExisteVar(string sNombreVar)
        {
            string sStrFec = string.Empty;
            bool Result = false;
            SalDecimal i = default;

            // Same case-insensitive scan as GetData; only whether a match exists is returned, but
            // nPnt is left at the found index or -1.
            Sal.ArrayGetUpperBound(asNombre, 1, ref nElementos);
            nPnt = -1;
            for (i = 0; i <= nElementos; i = (SalDecimal)(i + 1))
            {
                if (Sal.StrUpperX(asNombre[(int)i]) == Sal.StrUpperX(sNombreVar))
                {
                    nPnt = i;
                    break;
                }
            }
            if (nPnt == -1)
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            return Result;
        }


        public virtual string xGetTipoVar(string sNombreVar)
        {
            SalDecimal nPuntero = default;
            string Result = "";

            nPuntero = b.DSArrayFindString(asNombre, sNombreVar);
            // Any negative result counts as not found, so an unknown name yields an empty type
            // string.
            if (nPuntero < 0)
            {
                Result = "";
            }
            else
            {
                Result = asTipo[(int)nPuntero];
            }

            return Result;
        }


        public virtual SalDecimal xGetPuntero(string sNombreVar)
        {
            // Returns the lookup result unchanged, so callers must handle the not-found value
            // themselves.
            return b.DSArrayFindString(asNombre, sNombreVar);
        }


        public virtual string GetLongString(string sNombreVar)
        {
            string Result = "";
            nPnt = b.DSArrayFindString(asNombre, sNombreVar);
            // An unknown name gives an empty string.
            Result = nPnt == -1 ? "" : ccData[(int)nPnt].lsStr;
            return Result;
        }


        public virtual SalDecimal GetNumber(string sNombreVar)
        {
            nPnt = b.DSArrayFindString(asNombre, sNombreVar);
            // An unknown name gives 0.
            return nPnt == -1 ? (SalDecimal)0 : ccData[(int)nPnt].nNum;
        }


        public virtual string GetString(string sNombreVar)
        {
            nPnt = b.DSArrayFindString(asNombre, sNombreVar);
            // An unknown name gives an empty string.
            return nPnt == -1 ? "" : ccData[(int)nPnt].sStr;
        }


        public virtual SalDate GetDate(string sNombreVar)
        {
            nPnt = b.DSArrayFindString(asNombre, sNombreVar);
            // An unknown name gives SalDate.Null.
            return nPnt == -1 ? SalDate.Null : ccData[(int)nPnt].dFec;
        }


        public virtual bool GetBoolean(string sNombreVar)
        {
            nPnt = b.DSArrayFindString(asNombre, sNombreVar);
            // An unknown name gives false.
            return nPnt == -1 ? false : ccData[(int)nPnt].bBol;
        }


        /// <summary>
        /// Writes every variable, with its type, group and value, to the log.
        /// </summary>
        public virtual SalDecimal VerInfo()
        {
            SalDecimal i = default;
            Sal.ArrayGetUpperBound(asNombre, 1, ref nElementos);
            for (i = 0; i <= nElementos; i = (SalDecimal)(i + 1))
            {
                // Values are formatted through GetData, so numbers show 8 decimals and booleans 0
                // or 1.
                b.ccLogger.SaveToLogWS(asNombre[(int)i] + " (" + asTipo[(int)i] + ", " + asGrupo[(int)i] + ") = " + GetData(asNombre[(int)i]));
            }
            // Returns the variable count, e.g. three stored variables leave nElementos at 2 and
            // return 3.
            return nElementos + 1;
        }


        /// <summary>
        /// One line per variable: name, type, group and value separated by tabs; numbers in plain
        /// decimals and dates as ticks so that ArrayRestore reads them back unchanged.
        /// </summary>
        public virtual string ArraySave()
        {
            System.Text.StringBuilder sInfo = new System.Text.StringBuilder();
            SalDecimal i = default;
            string sValor;
            Sal.ArrayGetUpperBound(asNombre, 1, ref nElementos);
            for (i = 0; i <= nElementos; i = (SalDecimal)(i + 1))
            {
                x__array_info ccDato = ccData[(int)i];
                // Null numbers and dates are written as empty text, which ArrayRestore turns back
                // into Null.
                if (asTipo[(int)i] == "N")
                    sValor = ccDato.nNum == SalDecimal.Null ? "" : ((decimal)ccDato.nNum).ToString(System.Globalization.CultureInfo.InvariantCulture);
                else if (asTipo[(int)i] == "D")
                    sValor = ccDato.dFec.IsNull ? "" : ((System.DateTime)ccDato.dFec).Ticks.ToString();
                else if (asTipo[(int)i] == "B")
                    sValor = ccDato.bBol ? "1" : "0";
                else if (asTipo[(int)i] == "L")
                    sValor = ccDato.lsStr;
                else
                    sValor = ccDato.sStr;
                // Escaping the value keeps tabs and newlines inside it from splitting the line,
                // e.g. "a\tb" is written as "a%09b".
                sInfo.Append(asNombre[(int)i] + "\t" + asTipo[(int)i] + "\t" + asGrupo[(int)i] + "\t" + System.Uri.EscapeDataString(sValor ?? "") + "\n");
            }
            return sInfo.ToString();
        }


        public virtual SalDecimal ArrayRestore(string sInfo)
        {
            // Clears names, types, groups and the data array first and sets the counter to -1, so
            // restored variables are appended from index 0 and replace the current contents.
            Ini();
            // Dropping empty pieces skips the blank after the final newline; an empty input
            // restores nothing and returns 0.
            foreach (string sLinea in sInfo.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                // Each line needs four tab-separated parts: name, type tag, group and escaped
                // value.
                string[] asParte = sLinea.Split('\t');
                string sValor = System.Uri.UnescapeDataString(asParte[3]);
                // The group is made current before the Set call so that call stores it for this
                // variable.
                AsignarGrupo(asParte[2]);
                if (asParte[1] == "N")
                    SetNumber(asParte[0], sValor == "" ? SalDecimal.Null : (SalDecimal)decimal.Parse(sValor, System.Globalization.CultureInfo.InvariantCulture));
                else if (asParte[1] == "D")
                    SetDate(asParte[0], sValor == "" ? SalDate.Null : (SalDate)new System.DateTime(long.Parse(sValor)));
                else if (asParte[1] == "B")
                    SetBoolean(asParte[0], sValor == "1");
                else if (asParte[1] == "L")
                    SetLongString(asParte[0], sValor);
                else
                    SetString(asParte[0], sValor);
            }
            // Clears the current group so later Set calls do not inherit the group of the last
            // restored line.
            AsignarGrupo("");
            return nElementos + 1;
        }


        /// <summary>
        /// Empties the variables, their notes and groups, and the current group.
        /// </summary>
        public virtual SalDecimal Reset()
        {
            Ini();
            Sal.ArraySetUpperBound(asNotas, 1, -1);
            Sal.ArraySetUpperBound(asGrupo, 1, -1);
            sGrupoAct = "";
            return 0;
        }


        public virtual SalDecimal SetNumber(string sNombreVar, SalDecimal nNum)
        {
            SalDecimal Result = 0;
            // A name already present is overwritten in place; a new one is appended, e.g. after
            // Ini, SetNumber("X", 5) puts X at index 0 and leaves nElementos at 0.
            nPnt = (SalDecimal)(decimal)Vis.ArrayFindString(asNombre, sNombreVar);
            if (nPnt == -1)
            {
                nElementos = (SalDecimal)(nElementos + 1);
                nPnt = nElementos;
            }
            ccData[(int)nPnt].nNum = nNum;
            asNombre[(int)nPnt] = sNombreVar;
            asTipo[(int)nPnt] = "N";
            // The group is always overwritten, so an existing variable set while no group is
            // current loses its old group.
            asGrupo[(int)nPnt] = sGrupoAct;
            return nPnt;
        }


        public virtual SalDecimal SetString(string sNombreVar, string sStr)
        {
            SalDecimal Result = 0;
            nPnt = (SalDecimal)(decimal)Vis.ArrayFindString(asNombre, sNombreVar);
            if (nPnt == -1)
            {
                nElementos = (SalDecimal)(nElementos + 1);
                nPnt = nElementos;
            }
            ccData[(int)nPnt].sStr = sStr;
            asNombre[(int)nPnt] = sNombreVar;
            asTipo[(int)nPnt] = "S";
            // Unlike the other Set methods, SetString changes the group only when a group is
            // current, so an existing string keeps its earlier group otherwise.
            if (sGrupoAct != "")
            {
                asGrupo[(int)nPnt] = sGrupoAct;
            }
            return nPnt;
        }


        public virtual SalDecimal SetLongString(string sNombreVar, string lsStr)
        {
            SalDecimal Result = 0;
            nPnt = (SalDecimal)(decimal)Vis.ArrayFindString(asNombre, sNombreVar);
            if (nPnt == -1)
            {
                nElementos = (SalDecimal)(nElementos + 1);
                nPnt = nElementos;
            }
            ccData[(int)nPnt].lsStr = lsStr;
            asNombre[(int)nPnt] = sNombreVar;
            asTipo[(int)nPnt] = "L";
            asGrupo[(int)nPnt] = sGrupoAct;
            return nPnt;
        }


        public virtual SalDecimal SetDate(string sNombreVar, SalDate dtFec)
        {
            SalDecimal Result = 0;
            nPnt = (SalDecimal)(decimal)Vis.ArrayFindString(asNombre, sNombreVar);
            if (nPnt == -1)
            {
                nElementos = (SalDecimal)(nElementos + 1);
                nPnt = nElementos;
            }
            ccData[(int)nPnt].dFec = dtFec;
            asNombre[(int)nPnt] = sNombreVar;
            asTipo[(int)nPnt] = "D";
            asGrupo[(int)nPnt] = sGrupoAct;
            return nPnt;
        }


        public virtual SalDecimal SetBoolean(string sNombreVar, bool bVal)
        {
            SalDecimal Result = 0;
            nPnt = (SalDecimal)(decimal)Vis.ArrayFindString(asNombre, sNombreVar);
            if (nPnt == -1)
            {
                nElementos = (SalDecimal)(nElementos + 1);
                nPnt = nElementos;
            }
            ccData[(int)nPnt].bBol = bVal;
            asNombre[(int)nPnt] = sNombreVar;
            asTipo[(int)nPnt] = "B";
            asGrupo[(int)nPnt] = sGrupoAct;
            return nPnt;
        }


        public virtual SalDecimal AsignarGrupo(string psGrupo)
        {
            SalDecimal Result = 0;
            // Takes effect only for later Set calls; variables already stored keep their groups.
            sGrupoAct = psGrupo;
            return Result;
        }

        /// <summary>
        /// This method performs a sorting operation on two arrays of variables.
        /// </summary>
        public virtual SalDecimal ArraySort(SalArray<c_Array> ccORI, SalArray<c_Array> ccDES, string psListaVar, SalDecimal pnSortOrder)
        {
            SalDecimal Result = 0;
            SalDecimal i = default;
            SalDecimal j = default;
            SalDecimal nOrigen = default;
            SalDecimal nTamMaxORI = default;
            SalArray<string> asListaOrd = new SalArray<string>(new Bounds(0, 2147483648L));
            string sValAux = string.Empty;
            SalArray<string> asVarList = new SalArray<string>(new Bounds(0, 2147483648L));
            SalArray<string> asTipoVarList = new SalArray<string>(new Bounds(0, 2147483648L));
            SalDecimal nNumVarList = default;

            // Rows of ccORI run from 0 to this upper bound, and ccDES is addressed with the same
            // row indexes.
            Sal.ArrayGetUpperBound(ccORI, 1, ref nTamMaxORI);
            // psListaVar is a semicolon-separated list of variable names, most significant first;
            // the return value is how many names it holds.
            nNumVarList = b.gcStr.ToArray(psListaVar, ref asVarList, ";");

            //Dimensionar array de tipo de variables
            for (i = 0; i < nNumVarList; i = (SalDecimal)(i + 1))
            {
                // Uses the first row of ccORI to find the type of the i-th sort variable, as every
                // row holds the same variable names.
                for (j = 0; j <= ccORI[0].nElementos; j = (SalDecimal)(j + 1))
                {
                    if (ccORI[0].asNombre[(int)j] == asVarList[(int)i])
                    {
                        asTipoVarList[(int)i] = ccORI[0].asTipo[(int)j];
                    }
                }
            }

            //Pasar a una sola columna para ordenar
            for (i = 0; i <= nTamMaxORI; i = (SalDecimal)(i + 1))
            {
                // Each row gets one text key made by concatenating its values in list order.
                asListaOrd[(int)i] = "";
                for (j = 0; j < nNumVarList; j = (SalDecimal)(j + 1))
                {
                    sValAux = "";
                    if (asTipoVarList[(int)j] == "N")
                    {
                        sValAux = SalNumber.ToStrX(ccORI[(int)i].GetNumber(asVarList[(int)j]), 6);
                        // Numbers are written with 6 decimals and left-padded with zeros to 15
                        // characters so shorter numbers sort first as text, e.g. 12.5 becomes
                        // "12.500000" and then "00000012.500000".
                        sValAux = SalString.RepeatX("0", 15 - Sal.StrLength(sValAux)) + sValAux;
                    }
                    else if (asTipoVarList[(int)j] == "D")
                    {
                        sValAux = b.DSDateToString(ccORI[(int)i].GetDate(asVarList[(int)j]));
                    }
                    else if (asTipoVarList[(int)j] == "B")
                    {
                        sValAux = SalNumber.ToStrX((SalDecimal)ccORI[(int)i].GetBoolean(asVarList[(int)j]), 0);
                    }
                    else if (asTipoVarList[(int)j] == "S")
                    {
                        sValAux = ccORI[(int)i].GetString(asVarList[(int)j]);
                    }
                    else if (asTipoVarList[(int)j] == "L")
                    {
                        sValAux = ccORI[(int)i].GetLongString(asVarList[(int)j]);
                    }
                    asListaOrd[(int)i] = asListaOrd[(int)i] + sValAux;
                }
                // The source row index is appended between "#<" and ">#" so it can be recovered
                // after sorting; since it comes after the values it only decides order between
                // equal keys.
                asListaOrd[(int)i] = asListaOrd[(int)i] + "#<" + b.DSCeros(i, 6) + ">#";
            }

            //Ordenar array
            Vis.ArraySort(asListaOrd, (long)pnSortOrder, 5);

            //Pasar los valores a ccDES
            for (i = 0; i <= nTamMaxORI; i = (SalDecimal)(i + 1))
            {
                // Reads back the row index stored in the marker, so after sorting, row i of ccDES
                // receives the values of row nOrigen of ccORI.
                nOrigen = (SalDecimal)SalString.ToNumber(b.gcStr.GetDelimited(asListaOrd[(int)i], "#<", ">#"));
                // Names and types are taken from row i while values come from row nOrigen, which
                // gives the right result only when every row holds the same variables.
                for (j = 0; j <= ccORI[(int)i].nElementos; j = (SalDecimal)(j + 1))
                {
                    if (ccORI[(int)i].asTipo[(int)j] == "N")
                    {
                        ccDES[(int)i].SetNumber(ccORI[(int)i].asNombre[(int)j], ccORI[(int)nOrigen].GetNumber(ccORI[(int)i].asNombre[(int)j]));

                    }
                    else if (ccORI[(int)i].asTipo[(int)j] == "D")
                    {
                        ccDES[(int)i].SetDate(ccORI[(int)i].asNombre[(int)j], ccORI[(int)nOrigen].GetDate(ccORI[(int)nOrigen].asNombre[(int)j]));
                    }
                    else if (ccORI[(int)i].asTipo[(int)j] == "B")
                    {
                        ccDES[(int)i].SetBoolean(ccORI[(int)i].asNombre[(int)j], ccORI[(int)nOrigen].GetBoolean(ccORI[(int)nOrigen].asNombre[(int)j]));
                    }
                    else if (ccORI[(int)i].asTipo[(int)j] == "S")
                    {
                        ccDES[(int)i].SetString(ccORI[(int)i].asNombre[(int)j], ccORI[(int)nOrigen].GetString(ccORI[(int)nOrigen].asNombre[(int)j]));
                    }
                    else if (ccORI[(int)i].asTipo[(int)j] == "L")
                    {
                        ccDES[(int)i].SetLongString(ccORI[(int)i].asNombre[(int)j], ccORI[(int)nOrigen].GetLongString(ccORI[(int)nOrigen].asNombre[(int)j]));
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// This method copies the contents of one array to another array.
        /// </summary>
        public virtual SalDecimal ArrayClone(SalArray<c_Array> ccORI, SalArray<c_Array> ccDES)
        {
            SalDecimal Result = 0;
            SalDecimal i = default;
            SalDecimal j = default;
            SalDecimal nTamMaxORI = default;
            SalArray<string> asListaOrd = new SalArray<string>(new Bounds(0, 2147483648L));
            string sValAux = string.Empty;
            SalArray<string> asVarList = new SalArray<string>(new Bounds(0, 2147483648L));
            SalArray<string> asTipoVarList = new SalArray<string>(new Bounds(0, 2147483648L));
            SalDecimal nNumVarList = default;

            // Empties the destination array before copying, so nothing of its earlier content
            // remains.
            Sal.ArraySetUpperBound(ccDES, 1, -1);
            Sal.ArrayGetUpperBound(ccORI, 1, ref nTamMaxORI);
            for (i = 0; i <= nTamMaxORI; i = (SalDecimal)(i + 1))
            {
                // The copy starts at j = 0, where the Set methods store the first variable.
                for (j = 0; j <= ccORI[(int)i].nElementos; j = (SalDecimal)(j + 1))
                {
                    if (ccORI[(int)i].asTipo[(int)j] == "N")
                    {
                        // Copying through Get and Set makes each destination row look its names up
                        // and append them as needed, using its own current group.
                        ccDES[(int)i].SetNumber(ccORI[(int)i].asNombre[(int)j], ccORI[(int)i].GetNumber(ccORI[(int)i].asNombre[(int)j]));
                    }
                    else if (ccORI[(int)i].asTipo[(int)j] == "D")
                    {
                        ccDES[(int)i].SetDate(ccORI[(int)i].asNombre[(int)j], ccORI[(int)i].GetDate(ccORI[(int)i].asNombre[(int)j]));
                    }
                    else if (ccORI[(int)i].asTipo[(int)j] == "B")
                    {
                        ccDES[(int)i].SetBoolean(ccORI[(int)i].asNombre[(int)j], ccORI[(int)i].GetBoolean(ccORI[(int)i].asNombre[(int)j]));
                    }
                    else if (ccORI[(int)i].asTipo[(int)j] == "S")
                    {
                        ccDES[(int)i].SetString(ccORI[(int)i].asNombre[(int)j], ccORI[(int)i].GetString(ccORI[(int)i].asNombre[(int)j]));
                    }
                    else if (ccORI[(int)i].asTipo[(int)j] == "L")
                    {
                        ccDES[(int)i].SetLongString(ccORI[(int)i].asNombre[(int)j], ccORI[(int)i].GetLongString(ccORI[(int)i].asNombre[(int)j]));
                    }
                }
            }

            return Result;
        }
    }

    /// <summary>
    /// class: x__array_info
    /// </summary>
    public class x__array_info : SalFunctionalClass, Ix__array_info, IVarLookupFunClass
    {
        public x__array_info()
        {
            root = this;
        }

        public x__array_info(Ix__array_info alternateRoot)
        {
            root = alternateRoot;
        }


        #region Global Variables


        /// <summary>
        /// This object serves as a reference to the current object.
        /// </summary>
        private Ix__array_info root;
        /// <summary>
        /// Each instance has one slot per type; c_Array reads only the slot that matches the
        /// variable's type tag, and the others stay at their defaults.
        /// </summary>
        public SalDecimal nNum = default;
        public string sStr = string.Empty;
        public bool bBol = false;
        public SalDate dFec = default;
        public string lsStr = string.Empty;
        #endregion



    }

    /// <summary>
    /// class: c_FuncBin
    /// </summary>
    public class c_FuncBin : SalFunctionalClass, Ic_FuncBin, IVarLookupFunClass
    {
        /// <summary>
        /// The parameterless constructor makes the object its own root; the other one takes any
        /// Ic_FuncBin as root instead.
        /// </summary>
        public c_FuncBin()
        {
            root = this;
        }

        public c_FuncBin(Ic_FuncBin alternateRoot)
        {
            root = alternateRoot;
        }


        #region Global Variables

        /// <summary>
        /// This object serves as a reference to the current object.
        /// </summary>
        private Ic_FuncBin root;
        #endregion



        public virtual SalDecimal AsignaBit(SalDecimal pnMask, SalDecimal pnFlag)
        {
            SalDecimal Result = 0;
            // Sets every bit of pnFlag in the mask, e.g. mask 4 with flag 1 gives 5.
            Result = (SalDecimal)((long)pnMask | (long)pnFlag);
            return Result;
        }

        public virtual bool ComprobarBit(SalDecimal pnMask, SalDecimal pnFlag)
        {
            bool Result = false;
            // True only when all bits of pnFlag are set, e.g. mask 6 with flag 3 gives 6 AND 3 =
            // 2, which is not 3, so false; a flag of 0 always gives true.
            Result = ((long)pnMask & (long)pnFlag) == pnFlag;
            return Result;
        }

        public virtual SalDecimal QuitaBit(SalDecimal pnMask, SalDecimal pnFlag)
        {
            SalDecimal Result = 0;
            // Clears every bit of pnFlag in the mask, e.g. mask 7 with flag 2 gives 5.
            Result = (SalDecimal)((long)pnMask & ~(long)pnFlag);
            return Result;
        }
    }
}

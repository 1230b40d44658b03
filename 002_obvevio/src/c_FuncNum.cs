/*
 * Numeric helpers for SAL decimals: picking the larger or smaller of two values, rounding to
 * decimals or to tens up to ten-thousands, cutting to the integer part, a guarded division, base
 * conversion, and bit operations on the value taken as a long. Some methods call others through cx
 * rather than directly. cx is this object unless another root is passed to the constructor, so
 * that root's overrides change how Redondeo divides and how the hex wrappers convert. cx is the
 * only state kept.
 */
#pragma warning disable 1591

namespace obvevio
{
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;

public partial class c_FuncNum: SalFunctionalClass, Ic_FuncNum, IVarLookupFunClass
{
	    /// <summary>
	    /// Every internal call is dispatched through this root, which is set once by a constructor.
	    /// </summary>
	    Ic_FuncNum cx;

	    /// <summary>
        /// This class' constructor.
        /// </summary>
        public c_FuncNum()
        {
            cx = this;
        }
        public c_FuncNum(Ic_FuncNum alternateRoot)
        {
            this.cx = alternateRoot;
        }

	    /// <summary>
	    /// On a tie nNum1 is returned.
	    /// </summary>
	    public virtual SalDecimal Mayor( SalDecimal nNum1,  SalDecimal nNum2 )
		{
			SalDecimal result = new decimal(0);
			if(nNum2 > nNum1)
				result = nNum2;
			else
				result = nNum1;
			return result;
		}

		/// <summary>
		/// On a tie nNum1 is returned.
		/// </summary>
		public virtual SalDecimal Menor( SalDecimal nNum1,  SalDecimal nNum2 )
		{
			SalDecimal result = new decimal(0);
			if(nNum2 < nNum1)
				result = nNum2;
			else
				result = nNum1;
			return result;
		}

		/// <summary>
		/// nDireccion 0 rounds to nearest, 1 away from zero and -1 toward zero. The
		/// positive-precision path works on the absolute value and restores the sign afterwards, so
		/// -1.231 rounded up at 2 decimals gives -1.24.
		/// </summary>
		public virtual SalDecimal Redondeo( SalDecimal nValor,  SalDecimal nPrecision,  SalDecimal nDireccion )
		{
			SalDecimal nRetVal = new decimal(0);
			SalDecimal nMod = default( SalDecimal );
			SalDecimal nFactor = default( SalDecimal );
			SalDecimal nTemp = default( SalDecimal );
			SalDecimal nExpromp = default( SalDecimal );
			SalDecimal nRealVal = default( SalDecimal );
			SalDecimal nCuanto = default( SalDecimal );
			if(nPrecision > 0 )
			{
				nFactor = SalNumber.Power( 10, nPrecision );
				// Half a unit of the last kept digit; for precision 2 it is 0.005, so 1.231 going
				// up gives round(123.6) = 124, which is 1.24.
				nCuanto = cx.Dividir( 5, SalNumber.Power( 10, (nPrecision + 1) ) );
				nRealVal = SalNumber.AbsValue( nValor );
				if(nDireccion == 0 )
				{
					nExpromp = SalNumber.Round( (nRealVal * nFactor) );
					nRetVal = cx.Dividir( nExpromp, nFactor );
				}
				else if(nDireccion == 1 )
				{
					nExpromp = SalNumber.Round( ((nRealVal + nCuanto) * nFactor) );
					// A value with no digits beyond the precision lands on a half and is kept.
					if(nExpromp - 1 == nRealVal * nFactor )
					{
						nExpromp = nExpromp - 1;
					}
					nRetVal = cx.Dividir( nExpromp, nFactor );
				}
				else if(nDireccion == (-1) )
				{
					nExpromp = SalNumber.Round( ((nRealVal - nCuanto) * nFactor) );
					// 0 lands on -0.5, which rounds away from zero: it is kept as 0.
					if(nExpromp + 1 == nRealVal * nFactor )
					{
						nExpromp = nExpromp + 1;
					}
					nRetVal = cx.Dividir( nExpromp, nFactor );
				}
				if(nValor < 0 )
				{
					nRetVal = (nRetVal * (-1));
				}
			}
			else
			{
				// Zero or negative precision rounds to a multiple of nMod: 1234 at -2 gives 1200
				// to nearest, 1300 up and 1200 down, while 1250 to nearest gives 1300.
				if(nPrecision == (-1) )
				{
					nMod = 10;
				}
				else if(nPrecision == (-2) )
				{
					nMod = 100;
				}
				else if(nPrecision == (-3) )
				{
					nMod = 1000;
				}
				else if(nPrecision == (-4) )
				{
					nMod = 10000;
				}
				else if(nPrecision == 0 )
				{
					nMod = 1;
				}
				nTemp = SalNumber.Modulo( nValor, nMod );
				if(nDireccion == 0 )
				{
					if(nTemp < (nMod / 2) )
					{
						nRetVal = (nValor - nTemp);
					}
					else
					{
						nRetVal = ((nValor - nTemp) + nMod);
					}
				}
				else if(nDireccion == 1 )
				{
					if(!( nTemp == 0 ))
					{
						nRetVal = ((nValor - nTemp) + nMod);
					}
					else
					{
						nRetVal = nValor;
					}
				}
				else if(nDireccion == (-1) )
				{
					if(!( nTemp == 0 ))
					{
						nRetVal = (nValor - nTemp);
					}
					else
					{
						nRetVal = nValor;
					}
				}
			}
			return nRetVal;
		}

		public virtual SalDecimal Entero( SalDecimal nNum )
		{
			SalDecimal result = new decimal(0);
			// The remainder modulo 1 is the fractional part, so 3.7 gives 3.
			result = (nNum - SalNumber.Modulo( nNum, 1 ));
			return result;
		}

		public virtual SalDecimal Dividir( SalDecimal nDividendo,  SalDecimal nDivisor )
		{
			SalDecimal result = new decimal(0);
			// When this check on the divisor holds, the result is 0 instead of the quotient.
			if(b.DSNumberNull( nDivisor ) )
			{
				result = 0;
			}
			else
			{
				result = (nDividendo / nDivisor);
			}
			return result;
		}

		public virtual string SalNumberToHex( SalDecimal p_nValue )
		{
			return cx.SalNumberToBaseX( p_nValue, 16 );
		}

		public virtual SalDecimal SalHexToNumber( string p_sHex )
		{
			return cx.SalBaseXToNumber( p_sHex, 16 );
		}

		public virtual string SalNumberToBaseX( SalDecimal nValue,  SalDecimal nBase )
		{
			string sCodedNum = "";
			SalDecimal nModul = default( SalDecimal );
			string sAux = string.Empty;
			string sTemp = string.Empty;
			// Digits come out least significant first and each is prepended. A value of 0 or below
			// yields an empty string.
			while(nValue > 0 )
			{
				nModul = SalNumber.Modulo( nValue, nBase );
				// Removing the remainder before dividing keeps the quotient whole: 255 in base 16
				// gives remainder 15, then 15, so "FF".
				nValue = SalNumber.Truncate( ((nValue - nModul) / nBase), 1000000, 0 );
				if(nModul > 9 )
				{
					// Remainders above 9 become letters from code 65 upward, so 10 is 'A' and 15
					// is 'F'.
					sTemp = SalNumber.ToChar( new SalLong( (nModul + 65) - new decimal(10)) );
				}
				else
				{
					sTemp = SalNumber.ToStrX( nModul, 0 );
				}
				sCodedNum = sTemp + sCodedNum;
			}
			return sCodedNum;
		}

		public virtual SalDecimal SalBaseXToNumber( string sCodedNum,  SalDecimal nBase )
		{
			SalDecimal nRetVal = new decimal(0);
			SalDecimal nMayor = default( SalDecimal );
			SalDecimal nTemp = default( SalDecimal );
			string sAux = string.Empty;
			SalDecimal nCnt = default( SalDecimal );
			SalDecimal nResult = default( SalDecimal );
			// Upper-casing lets lower-case letters map through the same code-65 offset.
			sCodedNum = Sal.StrUpperX( sCodedNum );
			nMayor = new decimal( Sal.StrLength( sCodedNum ) );
			while(nCnt < nMayor )
			{
				sAux = SalString.MidX( sCodedNum, (long)(decimal)nCnt, 1 );
				if(Format.IsValidNumber( sAux ) )
				{
					nTemp = SalString.ToNumber( sAux );
				}
				else
				{
					nTemp = new decimal( (SalString.Lop( ref sAux ) - 65) + 10 );
				}
				// Horner's rule reading left to right: "FF" gives 15*16 + 15 = 255.
				nResult = ((nResult * nBase) + nTemp);
				nCnt = (nCnt + 1);
			}
			nRetVal = nResult;
			return nRetVal;
		}

		public virtual SalDecimal SalNumberBitNegation( SalDecimal p_nV )
		{
			// The bitwise complement in two's complement, as in SalNumberBitClear: 4 gives -5.
			return new decimal( ~(long)(decimal)p_nV );
		}

		public virtual SalDecimal SalNumberBitXor( SalDecimal p_nV1,  SalDecimal p_nV2 )
		{
			SalDecimal result = new decimal(0);
			// Bits set in both values count once in the OR and are removed by subtracting the AND,
			// which leaves the XOR: 6 and 3 give 7 - 2 = 5.
			result = new decimal( (((long)(decimal)p_nV1 | (long)(decimal)p_nV2) - ((long)(decimal)p_nV1 & (long)(decimal)p_nV2)) );
			return result;
		}

		public virtual bool SalNumberBitIsSet( SalDecimal pnMask,  SalDecimal pnFlag )
		{
			bool flRetVal = new bool();
			// True only when every bit of pnFlag is present in pnMask: mask 6 with flag 2 is true,
			// with flag 3 it is false, and flag 0 is always true.
			if(( ((long)(decimal)pnMask & (long)(decimal)pnFlag) == pnFlag ) )
			{
				flRetVal = true;
			}
			return flRetVal;
		}

		public virtual SalDecimal SalNumberBitSet( ref SalDecimal pnMask,  SalDecimal pnFlag )
		{
			SalDecimal result = new decimal(0);
			// A null mask counts as 0, so setting a flag on it yields just the flag.
			if(pnMask == SalDecimal.Null )
			{
				pnMask = 0;
			}
			pnMask = new decimal( ((long)(decimal)pnMask | (long)(decimal)pnFlag) );
			return pnMask;
		}

		public virtual SalDecimal SalNumberBitClear( ref SalDecimal pnMask,  SalDecimal pnFlag )
		{
			SalDecimal result = new decimal(0);
			// (-pnFlag) - 1 equals the complement of pnFlag, so the AND clears those bits: mask 7
			// with flag 2 gives 5, written back and returned.
			pnMask = new decimal( ((long)(decimal)pnMask & (long)(decimal)((-pnFlag) - 1)) );
			return pnMask;
		}

		public virtual string NumberNullToString( SalDecimal pnNumero,  SalDecimal pnDecimales )
		{
			string sRetVal = "";
			string sNumber = string.Empty;
			// A null number gives an empty string. Otherwise pnDecimales sets how many decimals
			// the text has.
			if(pnNumero == SalDecimal.Null )
			{
				sNumber = string.Empty;
			}
			else
			{
				sNumber = SalNumber.ToStrX( pnNumero, (long)(decimal)pnDecimales );
			}
			return sNumber;
		}
}

}

#pragma warning restore 1591

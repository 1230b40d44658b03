namespace obvevio
{
	#region Using directives

	using Gupta.TD.Runtime.Database;
	using Gupta.TD.Runtime.Flat;
	using Gupta.TD.Runtime.SalSystem;

	#endregion

	/// <summary>
	/// Premium calculator of the self-employed risk product (cNT): quotes a request, saves the
	/// quote (POL_PRESUP with its premium note in POL_PRESUP_NT / POL_PRESUP_NT_L) and contracts a
	/// saved quote (client, account, POLIZAS with its premium note in POL_NT / POL_NT_L). The
	/// product comes from the setting Melretro_IdRamoCia of the API's section in wserp30.ini; each
	/// request field of SAFlexible is the alias of its template line.
	/// </summary>
	public class cMELRETRO_NT : cNT, IcMELRETRO_NT
	{
		private IcMELRETRO_NT sbMelretroRef;

		public cMELRETRO_NT()
		{
			sbMelretroRef = this;
		}

		public cMELRETRO_NT(IcMELRETRO_NT alternateRoot) : base((IcNT)alternateRoot)
		{
			sbMelretroRef = alternateRoot;
		}

		public cSQL_POL_PRESUP ccPOL_PRESUP = new cSQL_POL_PRESUP();
		/// <summary>
		/// One entry per payment period, with the first receipt in PrimaTotal[0] and each later
		/// one in PrimaTotal[1].
		/// </summary>
		public SalArray<cWD_PeriodosPago> ccWD_PeriodosPago = new SalArray<cWD_PeriodosPago>(new Bounds(0, 2147483648));
		public SalDecimal nID_RAMO_CIA_CONTRATACION = (decimal)0;
		/// <summary>
		/// The quote or policy the risk tables are read for (bound as :sID_POLIZA).
		/// </summary>
		public string sID_POLIZA = string.Empty;
		public SalDecimal nID_RAMO_CIA_PRODUCTO = (decimal)0;
		public SalDecimal nID_PRESUP = (decimal)0;
		public SalDecimal nID_CLIENTE = (decimal)0;
		public string sN_POLIZA = string.Empty;
		public cWD_MelretroRiesgoAutonomo ccWD_Contrato = new cWD_MelretroRiesgoAutonomo();

		private class PeriodosContext : SalFunctionContext
		{
			public SalDecimal nInd;
			public SalDecimal nID;
			public string sDESCRIPCION;
			public SalNumericArray<SalDecimal> anID;
			public SalArray<string> asDESCRIPCION;
			public SalDecimal nCuantos;
			public SalDecimal nContador;
			public SalDecimal nRecargo1;
			public SalDecimal nPrimero;

			public PeriodosContext(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}

		private class ContratoContext : SalFunctionContext
		{
			public SalDecimal nInd;
			public string sESTADO;
			public string sALIAS;
			public SalDecimal nSUMA_ASEG;
			public SalDecimal nContador;
			public SalArray<cWD_TarMelretroAmp> aAmpliaciones;
			public SalDate dtFECHA_NACIM;
			public SalDate dtFECHA_VTO;
			public SalDate dtHoy;

			public ContratoContext(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}

		/// <summary>
		/// Keeps the application object and reads which product this service quotes.
		/// </summary>
		public virtual SalDecimal fSetApp(ref cBaseApiWS ccApp)
		{
			string sDir = string.Empty;
			string sProducto = string.Empty;
			Ini(ref ccApp);
			SalFile.GetCurrentDirectory(ref sDir);
			SalFile.GetProfileString("API_" + SalNumber.ToStrX(App.nIdApiRest, 0), "Melretro_IdRamoCia", "", ref sProducto, sDir + "\\wserp30.ini");
			nID_RAMO_CIA_PRODUCTO = SalString.ToNumber(sProducto);
			return nID_RAMO_CIA_PRODUCTO;
		}

		/// <summary>
		/// Quotes the request with its own sums (OPT: Flexible) and saves it; see _Flexible.
		/// </summary>
		public virtual SalDecimal _fGet_Form_Presupuesto_VIDA(ref cWD_MelretroTarProdAutonomo pcWD_MelretroTarProdAutonomo, SalDecimal pnID_PRESUP_C)
		{
			return sbMelretroRef._Flexible(ref pcWD_MelretroTarProdAutonomo, pnID_PRESUP_C);
		}

		public virtual SalDecimal fContratar(ref cWD_MelretroRiesgoAutonomo pcWD_MelretroRiesgoAutonomo)
		{
			return sbMelretroRef.Contratacion(ref pcWD_MelretroRiesgoAutonomo);
		}

		public virtual SalDecimal fPostContratacion(SalDecimal pnID_POLIZA, SalDecimal pnID_RAMO_CIA)
		{
			return sbMelretroRef.CreaCertificado(pnID_POLIZA, pnID_RAMO_CIA);
		}

		/// <summary>
		/// Tariffs the product with the extensions in ccPOL_NT_L as they stand (totals only).
		/// </summary>
		public virtual SalDecimal CotizarAutonomos()
		{
			return CalcularFormulas(true);
		}

		/// <summary>
		/// Tariffs the request: the insured's birth date, turnover and employees, and one extension
		/// per SAFlexible sum (its field name is the template line's alias). Every payment period
		/// of PERIODO_PAGO is tariffed into ccWD_PeriodosPago, then the yearly quote is left in
		/// ccPOL_NT / ccPOL_NT_L and saved (GuardaProyecto). Returns 1 when quoted; 0 with the
		/// reason in sErrorStr otherwise.
		/// </summary>
		public virtual SalDecimal _Flexible(ref cWD_MelretroTarProdAutonomo pcWD_MelretroTarProdAutonomo, SalDecimal pnID_PRESUP_C)
		{
			PeriodosContext ctx = new PeriodosContext(this);
			SalArray<cWD_TarMelretroAmp> aAmpliaciones = new SalArray<cWD_TarMelretroAmp>(new Bounds(0, 2147483648));
			SalDate dtNacimiento = _fFecha(pcWD_MelretroTarProdAutonomo.FechaNacAsegurado);
			SalDate dtEfecto = _fHoy();
			ctx.anID = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648));
			ctx.asDESCRIPCION = new SalArray<string>(new Bounds(0, 2147483648));

			if (nID_RAMO_CIA_PRODUCTO == 0)
			{
				_fError("No está configurado el producto (Melretro_IdRamoCia)");
				return 0;
			}
			if (dtNacimiento == SalDate.Null)
			{
				_fError("La fecha de nacimiento del asegurado no es válida: " + pcWD_MelretroTarProdAutonomo.FechaNacAsegurado);
				return 0;
			}
			nVOL_FACT = SalString.ToNumber(pcWD_MelretroTarProdAutonomo.FacturacionReal);
			nN_EMP = SalString.ToNumber(pcWD_MelretroTarProdAutonomo.NumEmpleados);
			_Ampliacion(ref aAmpliaciones, "SAILTBaremada", pcWD_MelretroTarProdAutonomo.SAFlexible.SAILTBaremada);
			_Ampliacion(ref aAmpliaciones, "SACompleHospitalario", pcWD_MelretroTarProdAutonomo.SAFlexible.SACompleHospitalario);
			_Ampliacion(ref aAmpliaciones, "SAFallecimientoEnferAccidente", pcWD_MelretroTarProdAutonomo.SAFlexible.SAFallecimientoEnferAccidente);
			_Ampliacion(ref aAmpliaciones, "SAIPAEnferAccidente", pcWD_MelretroTarProdAutonomo.SAFlexible.SAIPAEnferAccidente);
			_Ampliacion(ref aAmpliaciones, "SAFallecimientoAccidente", pcWD_MelretroTarProdAutonomo.SAFlexible.SAFallecimientoAccidente);
			_Ampliacion(ref aAmpliaciones, "SAIPAAccidente", pcWD_MelretroTarProdAutonomo.SAFlexible.SAIPAAccidente);
			_Ampliacion(ref aAmpliaciones, "SAGranInvalidezAccidente", pcWD_MelretroTarProdAutonomo.SAFlexible.SAGranInvalidezAccidente);

			// The periods are read first: every tariff below reuses App.hSql.
			App.DSSqlPrepare(App.hSql1, "SELECT ID, DESCRIPCION INTO :nID, :sDESCRIPCION FROM PERIODO_PAGO ORDER BY ID");
			Sql.VarSetup(App.hSql1, new SalContext(ctx));
			App.DSSqlExecute(App.hSql1);
			ctx.nCuantos = 0;
			Sql.FetchNext(App.hSql1, ref ctx.nInd, new SalContext(ctx));
			while (ctx.nInd != 1)
			{
				ctx.anID[(int)ctx.nCuantos] = ctx.nID;
				ctx.asDESCRIPCION[(int)ctx.nCuantos] = ctx.sDESCRIPCION;
				ctx.nCuantos = ctx.nCuantos + 1;
				Sql.FetchNext(App.hSql1, ref ctx.nInd, new SalContext(ctx));
			}

			Sal.ArraySetUpperBound(ccWD_PeriodosPago, 1, -1);
			for (ctx.nContador = 0; ctx.nContador < ctx.nCuantos; ctx.nContador = ctx.nContador + 1)
			{
				nID_PERIODO_PAGO = ctx.anID[(int)ctx.nContador];
				CalculaPrimaContratacion(nID_RAMO_CIA_PRODUCTO, dtNacimiento, dtEfecto, aAmpliaciones);
				if (bErrorDatos || App.bProcesoCancelado)
				{
					return 0;
				}
				ccWD_PeriodosPago[(int)ctx.nContador].IdPeriodoPago = SalNumber.ToStrX(nID_PERIODO_PAGO, 0);
				ccWD_PeriodosPago[(int)ctx.nContador].Periodo = ctx.asDESCRIPCION[(int)ctx.nContador];
				// The instalment surcharge is spread like the premium, the remainder on the first
				// receipt; each later receipt carries an equal share of the rest of the year.
				ctx.nRecargo1 = b.DSRoundDecimal(ccPOL_NT.nR_REC_FRAC_NT / nN_PAGOS_YEAR, 2);
				ctx.nRecargo1 = ctx.nRecargo1 + (ccPOL_NT.nR_REC_FRAC_NT - ctx.nRecargo1 * nN_PAGOS_YEAR);
				ctx.nPrimero = ccPOL_NT.nPRIMA_1 + ccPOL_NT.nIMPUESTOS_1 + ccPOL_NT.nPRIMA_CONS_1 + ccPOL_NT.nRECARGO_FRAC_1 + ctx.nRecargo1;
				ccWD_PeriodosPago[(int)ctx.nContador].PrimaTotal[0] = ctx.nPrimero;
				if (nN_PAGOS_YEAR > 1)
				{
					ccWD_PeriodosPago[(int)ctx.nContador].PrimaTotal[1] = b.DSRoundDecimal((ccPOL_NT.nPRIMA_TOTAL - ctx.nPrimero) / (nN_PAGOS_YEAR - 1), 2);
				}
			}

			// The quote itself is yearly.
			nID_PERIODO_PAGO = 0;
			CalculaPrimaContratacion(nID_RAMO_CIA_PRODUCTO, dtNacimiento, dtEfecto, aAmpliaciones);
			if (bErrorDatos || App.bProcesoCancelado)
			{
				return 0;
			}
			return sbMelretroRef.GuardaProyecto(ref pcWD_MelretroTarProdAutonomo, pnID_PRESUP_C);
		}

		/// <summary>
		/// Saves the quote in ccPOL_NT / ccPOL_NT_L: a POL_PRESUP row (ccPOL_PRESUP, a new
		/// ID_PRESUP; ID_PRESUP_C groups it with pnID_PRESUP_C, or with itself when 0) and its
		/// premium note in POL_PRESUP_NT / POL_PRESUP_NT_L. Returns 1 when saved.
		/// </summary>
		public virtual SalDecimal GuardaProyecto(ref cWD_MelretroTarProdAutonomo pT, SalDecimal pnID_PRESUP_C)
		{
			SalDate dtHoy = (SalDate)System.DateTime.Now;

			ccPOL_PRESUP = new cSQL_POL_PRESUP();
			ccPOL_PRESUP.nID_PRESUP = _fSiguienteId("SEQ_POL_PRESUP");
			nID_PRESUP = ccPOL_PRESUP.nID_PRESUP;
			sID_POLIZA = SalNumber.ToStrX(nID_PRESUP, 0);

			ccPOL_PRESUP.nID_PRESUP_C = pnID_PRESUP_C != 0 ? pnID_PRESUP_C : nID_PRESUP;
			ccPOL_PRESUP.nN_PRESUP = nID_PRESUP;
			ccPOL_PRESUP.nN_REVISION = 0;
			ccPOL_PRESUP.nULTIMA_REV = 1;
			ccPOL_PRESUP.nID_ESTADO = 1;
			ccPOL_PRESUP.sESTADO = "P";
			ccPOL_PRESUP.nID_RAMO_PROD = nID_RAMO_CIA;
			ccPOL_PRESUP.nID_RAMO_CIA = nID_RAMO_CIA;
			ccPOL_PRESUP.sNOMBRE = pT.Asegurado.Nombre;
			ccPOL_PRESUP.sRIESGO = pT.ActividadTarifa;
			ccPOL_PRESUP.lsDESCRIPCION = pT.Modalidad;
			ccPOL_PRESUP.dtFECHA_CREACION = dtHoy;
			ccPOL_PRESUP.dtFECHA_ULT_ESTADO = dtHoy;
			ccPOL_PRESUP.dtFECHA_EFECTO = dtFECHA_EFECTO;
			ccPOL_PRESUP.dtFECHA_VTO = SalDate.Construct(SalDate.Year(dtFECHA_EFECTO) + 1, SalDate.Month(dtFECHA_EFECTO), SalDate.Day(dtFECHA_EFECTO), 0, 0, 0);
			ccPOL_PRESUP.nR_P_NETA = ccPOL_NT.nPRIMA;
			ccPOL_PRESUP.nR_CONSORCIO = ccPOL_NT.nPRIMA_CONS;
			ccPOL_PRESUP.nR_IPS = ccPOL_NT.nR_IPS;
			ccPOL_PRESUP.nR_CLEA = ccPOL_NT.nR_CLEA;
			ccPOL_PRESUP.nR_IMPUESTOS = ccPOL_NT.nIMPUESTOS;
			ccPOL_PRESUP.nR_TOTAL = ccPOL_NT.nPRIMA_TOTAL;
			ccPOL_PRESUP.nID_PERIODO_PAGO = nID_PERIODO_PAGO;
			ccPOL_PRESUP.dtFECHA_MOD = dtHoy;
			ccPOL_PRESUP.sOPERACION = "A";
			ccPOL_PRESUP.sUSUARIO = App.sUsuarioNombre;
			App.DSSqlPrepare(App.hSql, ccPOL_PRESUP.p_Sql_Insert());
			ccPOL_PRESUP.p_SqlVarSetup(App.hSql);
			App.DSSqlExecute(App.hSql);

			_GuardaNT("POL_PRESUP_NT", "POL_PRESUP_NT_L", nID_PRESUP);
			return App.bProcesoCancelado ? 0 : 1;
		}

		/// <summary>
		/// Contracts the saved quote IdCotizacion: tariffs it again from its lines for the
		/// insured's birth date, the effective date and the payment period asked; saves the
		/// client, its account, the policy (POLIZAS) and its premium note (POL_NT, POL_NT_L); marks
		/// the quote contracted; returns the policy's id and number in IdPoliza/NumeroPoliza.
		/// Returns 1 when contracted; 0 with a meta detail otherwise.
		/// </summary>
		public virtual SalDecimal Contratacion(ref cWD_MelretroRiesgoAutonomo pcWD_MelretroRiesgoAutonomo)
		{
			ContratoContext ctx = new ContratoContext(this);
			ctx.aAmpliaciones = new SalArray<cWD_TarMelretroAmp>(new Bounds(0, 2147483648));
			ctx.dtHoy = (SalDate)System.DateTime.Now;
			ccWD_Contrato = pcWD_MelretroRiesgoAutonomo;
			nID_PRESUP = SalString.ToNumber(ccWD_Contrato.IdCotizacion);
			ctx.sESTADO = string.Empty;

			App.DSSqlPrepare(App.hSql, "SELECT ID_RAMO_CIA, ESTADO FROM POL_PRESUP INTO :nID_RAMO_CIA_CONTRATACION, :sESTADO WHERE ID_PRESUP = :nID_PRESUP");
			Sql.VarSetup(App.hSql, new SalContext(ctx));
			App.DSSqlExecute(App.hSql);
			Sql.FetchNext(App.hSql, ref ctx.nInd, new SalContext(ctx));
			if (ctx.nInd == 1 || nID_PRESUP == 0)
			{
				return _fErrorContrato("No existe la cotización " + ccWD_Contrato.IdCotizacion);
			}
			if (ctx.sESTADO == "C")
			{
				return _fErrorContrato("La cotización " + ccWD_Contrato.IdCotizacion + " ya está contratada");
			}

			// The quote's chosen covers become the extensions of the new tariff.
			App.DSSqlPrepare(App.hSql1, "SELECT ALIAS, SUMA_ASEG INTO :sALIAS, :nSUMA_ASEG FROM POL_PRESUP_NT_L WHERE ID_POLIZA = :nID_PRESUP AND VALOR_SI_NO = 1 ORDER BY ORDEN");
			Sql.VarSetup(App.hSql1, new SalContext(ctx));
			App.DSSqlExecute(App.hSql1);
			ctx.nContador = 0;
			Sql.FetchNext(App.hSql1, ref ctx.nInd, new SalContext(ctx));
			while (ctx.nInd != 1)
			{
				ctx.aAmpliaciones[(int)ctx.nContador].Alias = ctx.sALIAS;
				ctx.aAmpliaciones[(int)ctx.nContador].SumaAsegurada = SalNumber.ToStrX(ctx.nSUMA_ASEG, 2);
				ctx.nContador = ctx.nContador + 1;
				Sql.FetchNext(App.hSql1, ref ctx.nInd, new SalContext(ctx));
			}

			ctx.dtFECHA_NACIM = _fFecha(ccWD_Contrato.Asegurado.FechaNac);
			if (ctx.dtFECHA_NACIM == SalDate.Null)
			{
				return _fErrorContrato("La fecha de nacimiento del asegurado no es válida: " + ccWD_Contrato.Asegurado.FechaNac);
			}
			dtFECHA_EFECTO = ccWD_Contrato.FechaEfecto != string.Empty ? _fFecha(ccWD_Contrato.FechaEfecto) : _fHoy();
			ctx.dtFECHA_VTO = ccWD_Contrato.FechaVencimiento != string.Empty ? _fFecha(ccWD_Contrato.FechaVencimiento) : SalDate.Construct(SalDate.Year(dtFECHA_EFECTO) + 1, SalDate.Month(dtFECHA_EFECTO), SalDate.Day(dtFECHA_EFECTO), 0, 0, 0);
			nID_PERIODO_PAGO = SalString.ToNumber(ccWD_Contrato.IdPeriodoPago);
			CalculaPrimaContratacion(nID_RAMO_CIA_CONTRATACION, ctx.dtFECHA_NACIM, dtFECHA_EFECTO, ctx.aAmpliaciones);
			if (bErrorDatos)
			{
				return _fErrorContrato(sErrorStr);
			}

			// Client and account of the insured, who pays.
			nID_CLIENTE = _fSiguienteId("SEQ_CLIENTES");
			App.DSSqlPrepare(App.hSql, @"INSERT INTO CLIENTES (ID, NOMBRE, TIPO_NIF, NIF, FECHA_NACIM, AUTONOMO, PROFESION,
  DOMICILIO_AVI, CP_AVI, LOCALIDAD_AVI, PROVINCIA_AVI, TELEFONO_AVI, TEL_MOVIL_AVI, TEL_EMAIL_AVI, BENEFICIARIOS, FECHA_MOD)
VALUES (:nID_CLIENTE, :ccWD_Contrato.Asegurado.Nombre, :ccWD_Contrato.Asegurado.TipoNif, :ccWD_Contrato.Asegurado.Nif, :dtFECHA_NACIM,
  :ccWD_Contrato.Asegurado.Autonomo, :ccWD_Contrato.Asegurado.Profesion, :ccWD_Contrato.Asegurado.DomicilioAvi, :ccWD_Contrato.Asegurado.CpAvi,
  :ccWD_Contrato.Asegurado.LocalidadAvi, :ccWD_Contrato.Asegurado.ProvinciaAvi, :ccWD_Contrato.Asegurado.TelefonoAvi,
  :ccWD_Contrato.Asegurado.TelMovilAvi, :ccWD_Contrato.Asegurado.TelEmailAvi, :ccWD_Contrato.Asegurado.Beneficiarios, :dtHoy)");
			Sql.VarSetup(App.hSql, new SalContext(ctx));
			App.DSSqlExecute(App.hSql);
			App.DSSqlPrepare(App.hSql, @"INSERT INTO CLI_CCC (ID_CLIENTE, TITULAR_CTA, TITULAR_NIF, DOMICILIO_AVI, CP_AVI, LOCALIDAD_AVI, IBAN, BIC, REFERENCIA_SEPA, FECHA_MOD)
VALUES (:nID_CLIENTE, :ccWD_Contrato.CuentaCCC.TitularCta, :ccWD_Contrato.CuentaCCC.TitularNif, :ccWD_Contrato.CuentaCCC.DomicilioAvi,
  :ccWD_Contrato.CuentaCCC.CpAvi, :ccWD_Contrato.CuentaCCC.LocalidadAvi, :ccWD_Contrato.CuentaCCC.Iban, :ccWD_Contrato.CuentaCCC.Bic,
  :ccWD_Contrato.CuentaCCC.ReferenciaSepa, :dtHoy)");
			Sql.VarSetup(App.hSql, new SalContext(ctx));
			App.DSSqlExecute(App.hSql);

			// The policy, numbered after its id.
			nID_POLIZA = _fSiguienteId("SEQ_POLIZAS");
			sID_POLIZA = SalNumber.ToStrX(nID_POLIZA, 0);
			sN_POLIZA = b.DSCeros(nID_POLIZA, 10);
			App.DSSqlPrepare(App.hSql, @"INSERT INTO POLIZAS (ID, N_POLIZA, ID_PRESUP, ID_CLIENTE, ID_RAMO_CIA, FECHA_EFECTO, FECHA_VTO, ID_PERIODO_PAGO,
  ID_FORMA_PAGO, ID_COLABORADOR, ID_COLABORADOR_OFI, MAGIC_INDUSTRY, CODIGO_ACTIVIDAD_MAGIC, ACTIVIDAD_MAGIC, P_PN_NO_IMP, NO_IMPUESTOS,
  R_P_NETA, R_CONSORCIO, R_IPS, R_CLEA, R_IMPUESTOS, R_TOTAL, FECHA_MOD)
VALUES (:nID_POLIZA, :sN_POLIZA, :nID_PRESUP, :nID_CLIENTE, :nID_RAMO_CIA_CONTRATACION, :dtFECHA_EFECTO, :dtFECHA_VTO, :nID_PERIODO_PAGO,
  :ccWD_Contrato.IdFormaPago, :ccWD_Contrato.IdColaborador, :ccWD_Contrato.IdColaboradorOfi, :ccWD_Contrato.MagicIndustry,
  :ccWD_Contrato.CodigoActividadMagic, :ccWD_Contrato.ActividadMagic, 0, 0,
  :ccPOL_NT.nPRIMA, :ccPOL_NT.nPRIMA_CONS, :ccPOL_NT.nR_IPS, :ccPOL_NT.nR_CLEA, :ccPOL_NT.nIMPUESTOS, :ccPOL_NT.nPRIMA_TOTAL, :dtHoy)");
			Sql.VarSetup(App.hSql, new SalContext(ctx));
			App.DSSqlExecute(App.hSql);

			_GuardaNT("POL_NT", "POL_NT_L", nID_POLIZA);

			App.DSSqlPrepare(App.hSql, "UPDATE POL_PRESUP SET ESTADO = 'C', ID_ESTADO = 2, FECHA_ULT_ESTADO = :dtHoy WHERE ID_PRESUP = :nID_PRESUP");
			Sql.VarSetup(App.hSql, new SalContext(ctx));
			App.DSSqlExecute(App.hSql);
			if (App.bProcesoCancelado)
			{
				return 0;
			}

			ccWD_Contrato.IdPoliza = sID_POLIZA;
			ccWD_Contrato.NumeroPoliza = sN_POLIZA;
			return 1;
		}

		/// <summary>
		/// Runs after the contract is committed, to issue the policy's certificate. There is no
		/// certificate to produce yet (no report for it), so nothing is done and 0 is returned.
		/// </summary>
		public virtual SalDecimal CreaCertificado(SalDecimal pnID_POLIZA, SalDecimal pnID_RAMO_CIA)
		{
			return 0;
		}

		/// <summary>
		/// Saves ccPOL_NT with a new id as the premium note of pnID_POLIZA in psTABLA_NT, and its
		/// lines in psTABLA_NT_L.
		/// </summary>
		private void _GuardaNT(string psTABLA_NT, string psTABLA_NT_L, SalDecimal pnID_POLIZA)
		{
			SalDecimal nContador = (decimal)0;
			SalDate dtHoy = (SalDate)System.DateTime.Now;

			ccPOL_NT.nID = _fSiguienteId("SEQ_POL_NT");
			ccPOL_NT.nID_POLIZA = pnID_POLIZA;
			ccPOL_NT.nORDEN_NT = 1;
			ccPOL_NT.nID_NT_PLANTILLA = nID_PLANTILLA;
			ccPOL_NT.dtFECHA = dtHoy;
			ccPOL_NT.dtFECHA_MOD = dtHoy;
			ccPOL_NT.sOPERACION = "A";
			ccPOL_NT.sUSUARIO = App.sUsuarioNombre;
			ccPOL_NT.Ini();
			ccPOL_NT.sTabla = psTABLA_NT;
			App.DSSqlPrepare(App.hSql, ccPOL_NT.p_Sql_Insert());
			ccPOL_NT.p_SqlVarSetup(App.hSql);
			App.DSSqlExecute(App.hSql);

			while (nContador < nN_LINEAS)
			{
				ccPOL_NT_L[(int)nContador].nID_NT = ccPOL_NT.nID;
				ccPOL_NT_L[(int)nContador].nID_POLIZA = pnID_POLIZA;
				ccPOL_NT_L[(int)nContador].Ini();
				ccPOL_NT_L[(int)nContador].sTabla = psTABLA_NT_L;
				App.DSSqlPrepare(App.hSql, ccPOL_NT_L[(int)nContador].p_Sql_Insert());
				ccPOL_NT_L[(int)nContador].p_SqlVarSetup(App.hSql);
				App.DSSqlExecute(App.hSql);
				nContador = nContador + 1;
			}
		}

		private class SiguienteIdContext : SalFunctionContext
		{
			public SalDecimal nID;
			public SalDecimal nInd;

			public SiguienteIdContext(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}

		/// <summary>
		/// The next value of the sequence psSecuencia.
		/// </summary>
		private SalDecimal _fSiguienteId(string psSecuencia)
		{
			SiguienteIdContext ctx = new SiguienteIdContext(this);
			App.DSSqlPrepare(App.hSql, "SELECT NEXTVAL('" + psSecuencia + "') INTO :nID FROM dual");
			Sql.VarSetup(App.hSql, new SalContext(ctx));
			App.DSSqlExecute(App.hSql);
			Sql.FetchNext(App.hSql, ref ctx.nInd, new SalContext(ctx));
			return ctx.nID;
		}

		/// <summary>
		/// Adds an extension for the template line psAlias with the request's sum, when given.
		/// </summary>
		private void _Ampliacion(ref SalArray<cWD_TarMelretroAmp> paAmpliaciones, string psAlias, string psSumaAsegurada)
		{
			SalDecimal nCuantos = (decimal)0;
			if (SalString.TrimX(psSumaAsegurada) == string.Empty)
			{
				return;
			}
			Sal.ArrayGetUpperBound(paAmpliaciones, 1, ref nCuantos);
			nCuantos = nCuantos + 1;
			paAmpliaciones[(int)nCuantos].Alias = psAlias;
			paAmpliaciones[(int)nCuantos].SumaAsegurada = SalString.TrimX(psSumaAsegurada);
		}

		private SalDecimal _fErrorContrato(string psError)
		{
			_fError(psError);
			App.ccWSI__Meta.AddDetails("MELRETRO", psError, 2);
			App.TransaccionCancelar();
			return 0;
		}

		/// <summary>
		/// A dd/mm/yyyy text as a date; Null when it is not one.
		/// </summary>
		private static SalDate _fFecha(string psFecha)
		{
			return b.gcStr.StringToDate(SalString.TrimX(psFecha ?? string.Empty), "d/M/yyyy");
		}

		private static SalDate _fHoy()
		{
			return (SalDate)System.DateTime.Today;
		}
	}
}

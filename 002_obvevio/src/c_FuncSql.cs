/*
 * Builds and runs SQL for ERP tables through the Gupta TD runtime. It generates next keys, either
 * as the highest value plus one or, when b.App.nBaseDatos is 4 or 28, from a database sequence. It
 * also reads column and key lists from the database and offers text helpers that turn field names
 * and user text into SQL fragments. Chained calls go through root, so Calcula_ID_Sequence leads to
 * Calcula_ID_Sequence_hSql and then Calcula_ID_Sequence_Schema_hSql, and
 * Calcula_ID_SequenceAliasTabla calls CrearSecuencia before taking nextval. Query methods share
 * static SqlHandle fields, and static arrays record which sequences have been checked so the
 * dictionary lookup runs once per name while the process lives.
 */
namespace obvevio
{
	using System;
	using Gupta.TD.Runtime.SalSystem;
	using Gupta.TD.Runtime.Database;
	using Flat = Gupta.TD.Runtime.Flat;
	public class c_FuncSql : SalFunctionalClass, Ic_FuncSql, IVarLookupFunClass
	{
		/// <summary>
		/// Target of every chained call: itself by default, or the alternateRoot given to the
		/// second constructor, so another Ic_FuncSql implementation can take over the steps these
		/// methods call on each other.
		/// </summary>
		private Ic_FuncSql root;
		public bool bAplicar_a_clases_c_gwChildren = false;
		public string sTemplateSave = string.Empty;
		/// <summary>
		/// Written by SqlSelectStr, which fetches into this field rather than into its context; 1
		/// there means no row came back.
		/// </summary>
		public SalDecimal nInd = (SalDecimal) 0;
		/// <summary>
		/// Holds the last statement built by SqlSelectStr.
		/// </summary>
		public string sSql = string.Empty;
		public c_FuncSql() 
		{
			this.root = this;
		}
		public c_FuncSql(Ic_FuncSql alternateRoot) 
		{
			this.root = alternateRoot;
		}
		/// <summary>
		/// Static, so one handle is shared by every instance: Calcula_ID, Catalogo_GetCampos,
		/// Tabla_GetLista_Id and SqlSelectStr all run on it, and executing one of them resets any
		/// fetch loop still open on it.
		/// </summary>
		public static SqlHandle hSql = new SqlHandle();
		public static SalArray<string> saSequenceNames = new SalArray<string>(new Bounds(0, 2147483648L));
		/// <summary>
		/// Handle used only by Calcula_ID_Sequence.
		/// </summary>
		public static SqlHandle hSqlSequence1 = new SqlHandle();
		public static SalArray<string> saSequenceNames1 = new SalArray<string>(new Bounds(0, 2147483648L));
		public static SqlHandle hSqlSequence2 = new SqlHandle();
		public static SalArray<string> saSequenceNames2 = new SalArray<string>(new Bounds(0, 2147483648L));
		/// <summary>
		/// Handle used by CrearSecuencia for the dictionary lookup, the MAX query and the CREATE
		/// SEQUENCE.
		/// </summary>
		public static SqlHandle hSqlSequence3 = new SqlHandle();
		/// <summary>
		/// Sequence names without owner, appended by CrearSecuencia and searched by
		/// Calcula_ID_SequenceAliasTabla.
		/// </summary>
		public static SalArray<string> saSequenceNames3 = new SalArray<string>(new Bounds(0, 2147483648L));
		/// <summary>
		/// Handle on which Calcula_ID_SequenceAliasTabla reads nextval.
		/// </summary>
		public static SqlHandle hSqlSequence4 = new SqlHandle();
		public static SalArray<string> saSequenceNames4 = new SalArray<string>(new Bounds(0, 2147483648L));
		public static SqlHandle hSqlSequence5 = new SqlHandle();
		/// <summary>
		/// Returns the next key for psCampo of psTabla. When b.App.nBaseDatos is 4 or 28, it takes
		/// nextval of the sequence TABLA_CAMPO in psSCHEMA (SYSADM if empty), first creating the
		/// sequence if the dictionary has none; otherwise it returns MAX(psCampo)+1 read on
		/// phSqlLocal.
		/// </summary>
		public virtual SalDecimal Calcula_ID_Sequence_Schema_hSql(SqlHandle phSqlLocal, string psSCHEMA, string psTabla, string psCampo)
		{
			// The :name binds in the statements below read and write fields of ctx, passed in
			// through SalContext, so each bind must match a field name there.
			SequenceSchemaContext ctx = new SequenceSchemaContext(this);
			ctx.phSqlLocal = phSqlLocal;
			ctx.psSCHEMA = psSCHEMA;
			ctx.psTabla = psTabla;
			ctx.psCampo = psCampo;
			ctx.sSql = string.Empty;
			ctx.nID = (SalDecimal) 0;
			ctx.nEle = (SalDecimal) 0;
			ctx.sQName = string.Empty;
			ctx.nInd = (SalDecimal) 0;
			ctx.sOwner = string.Empty;
			if (b.App.nBaseDatos == 4L || b.App.nBaseDatos == 28L)
			{
				if (!(ctx.psSCHEMA == ""))
				{
					ctx.sOwner = Flat.Sal.StrUpperX(ctx.psSCHEMA);
				}
				else
				{
					ctx.sOwner = "SYSADM";
				}
				// Example: psTabla "pedidos" and psCampo "id" give PEDIDOS_ID, so with no schema
				// the cache key is SYSADM.PEDIDOS_ID.
				ctx.sQName = Flat.Sal.StrUpperX(ctx.psTabla + "_" + ctx.psCampo);
				// The sequences already known are kept as OWNER.NAME, so each schema gets its own.
				if (Flat.Vis.ArrayFindString(obvevio.c_FuncSql.saSequenceNames2, ctx.sOwner + "." + ctx.sQName) == -1L)
				{
					// FetchNext sets nInd to 1 when no row came back, which is the only case that
					// creates the sequence.
					Flat.Sql.PrepareAndExecute(ctx.phSqlLocal, new SqlStatement(true) { SQLStatement = "SELECT \t\tSEQUENCE_NAME\r\nFROM \t\tDBA_SEQUENCES\r\nWHERE \t\tSEQUENCE_NAME = :sQName AND SEQUENCE_OWNER = :sOwner" }, new SalContext(ctx));
					Flat.Sql.FetchNext(ctx.phSqlLocal, ref ctx.nInd, new SalContext(ctx));
					if (ctx.nInd == 1L)
					{
						// The new sequence starts just past the highest stored key: with MAX = 40
						// it starts at 41, which is also its first nextval, so it does not repeat
						// a key already in the table.
						ctx.sSql = "SELECT MAX( " + ctx.psCampo + " ) INTO :nID FROM " + ctx.psTabla;
						Flat.Sql.PrepareAndExecute(ctx.phSqlLocal, new SqlStatement(true) { SQLStatement = ctx.sSql }, new SalContext(ctx));
						Flat.Sql.FetchNext(ctx.phSqlLocal, ref ctx.nInd, new SalContext(ctx));
						b.DSDefault(ref ctx.nID);
						ctx.nID = (SalDecimal) (ctx.nID + 1L);
						ctx.sSql = "CREATE SEQUENCE " + ctx.sOwner + "." + ctx.sQName + " INCREMENT BY 1 START WITH " + SalNumber.ToStrX(ctx.nID, 0L) + "\r\nMAXVALUE 1.0E28 MINVALUE 1 NOCYCLE CACHE 20 ORDER";
						Flat.Sql.PrepareAndExecute(ctx.phSqlLocal, new SqlStatement(true) { SQLStatement = ctx.sSql }, new SalContext(ctx));
					}
					// The name is cached whether it was found or just created, so later calls skip
					// the dictionary query; it is stored one past the current upper bound.
					Flat.Sal.ArrayGetUpperBound(obvevio.c_FuncSql.saSequenceNames2, 1L, ref ctx.nEle);
					ctx.nEle = (SalDecimal) (ctx.nEle + 1L);
					obvevio.c_FuncSql.saSequenceNames2[(int) (decimal) ctx.nEle] = ctx.sOwner + "." + ctx.sQName;
				}
				// INTO :nID writes nextval into ctx.nID, which is the value returned.
				ctx.sSql = "SELECT " + ctx.sOwner + "." + ctx.sQName + ".nextval FROM dual INTO :nID";
				Flat.Sql.PrepareAndExecute(ctx.phSqlLocal, new SqlStatement(true) { SQLStatement = ctx.sSql }, new SalContext(ctx));
				Flat.Sql.FetchNext(ctx.phSqlLocal, ref ctx.nInd, new SalContext(ctx));
				b.DSCommit(ctx.phSqlLocal);
				return ctx.nID;
			}
			// Path for every other b.App.nBaseDatos value: highest current value plus one, read on
			// the caller's handle.
			ctx.sSql = "SELECT MAX( " + ctx.psCampo + " ) INTO :nID FROM " + ctx.psTabla;
			Flat.Sql.PrepareAndExecute(ctx.phSqlLocal, new SqlStatement(true) { SQLStatement = ctx.sSql }, new SalContext(ctx));
			Flat.Sql.FetchNext(ctx.phSqlLocal, ref ctx.nInd, new SalContext(ctx));
			b.DSDefault(ref ctx.nID);
			ctx.nID = (SalDecimal) (ctx.nID + 1L);
			return ctx.nID;
		}
		/// <summary>
		/// Runs on the shared hSqlSequence1 handle and the schema in b.App.sCURRENT_SCHEMA, with
		/// both hops going through root.
		/// </summary>
		public virtual SalDecimal Calcula_ID_Sequence(string psTabla, string psCampo)
		{
			b.App.ConectaHandleErp(ref obvevio.c_FuncSql.hSqlSequence1);
			return this.root.Calcula_ID_Sequence_hSql(obvevio.c_FuncSql.hSqlSequence1, psTabla, psCampo);
		}
		public virtual SalDecimal Calcula_ID_Sequence_hSql(SqlHandle phSql, string psTabla, string psCampo)
		{
			return this.root.Calcula_ID_Sequence_Schema_hSql(phSql, b.App.sCURRENT_SCHEMA, psTabla, psCampo);
		}
		// Creates the sequence ALIAS_CAMPO in the owner's schema, starting after the highest psCampo
		// of psTabla, unless it exists. Only the Oracle databases have sequences here.
		public virtual SalDecimal CrearSecuencia(string psTabla, string psAlias, string psCampo)
		{
			SequenceAliasContext ctx = new SequenceAliasContext(this);
			ctx.psTabla = psTabla;
			ctx.psAlias = psAlias;
			ctx.psCampo = psCampo;
			ctx.sSql = string.Empty;
			ctx.nID = (SalDecimal) 0;
			ctx.nEle = (SalDecimal) 0;
			ctx.nInd = (SalDecimal) 0;
			// Returns 0 on any other database, and 1 once the sequence exists or has just been
			// created.
			if (!(b.App.nBaseDatos == 4L || b.App.nBaseDatos == 28L))
			{
				return 0;
			}
			// Owner falls back to SYSADM when no current schema is set, the same rule as in
			// Calcula_ID_Sequence_Schema_hSql.
			ctx.sOwner = b.App.sCURRENT_SCHEMA != "" ? Flat.Sal.StrUpperX(b.App.sCURRENT_SCHEMA) : "SYSADM";
			ctx.sQName = Flat.Sal.StrUpperX(ctx.psAlias + "_" + ctx.psCampo);
			b.App.ConectaHandleErp(ref obvevio.c_FuncSql.hSqlSequence3);
			Flat.Sql.PrepareAndExecute(obvevio.c_FuncSql.hSqlSequence3, new SqlStatement(true) { SQLStatement = "SELECT \t\tSEQUENCE_NAME\r\nFROM \t\tDBA_SEQUENCES\r\nWHERE \t\tSEQUENCE_NAME = :sQName AND SEQUENCE_OWNER = :sOwner" }, new SalContext(ctx));
			Flat.Sql.FetchNext(obvevio.c_FuncSql.hSqlSequence3, ref ctx.nInd, new SalContext(ctx));
			if (ctx.nInd == 1L)
			{
				// Calcula_ID_hSql already adds one to the MAX, so the sequence starts at the first
				// free key; the empty condition scans the whole table.
				ctx.nID = this.root.Calcula_ID_hSql(obvevio.c_FuncSql.hSqlSequence3, ctx.psTabla, ctx.psCampo, "");
				ctx.sSql = "CREATE SEQUENCE " + ctx.sOwner + "." + ctx.sQName + " INCREMENT BY 1 START WITH " + SalNumber.ToStrX(ctx.nID, 0L) + "\r\nMAXVALUE 1.0E28 MINVALUE 1 NOCYCLE CACHE 20 ORDER";
				Flat.Sql.PrepareAndExecute(obvevio.c_FuncSql.hSqlSequence3, new SqlStatement(true) { SQLStatement = ctx.sSql }, new SalContext(ctx));
			}
			// The name is cached without the owner, which is the key Calcula_ID_SequenceAliasTabla
			// searches for.
			Flat.Sal.ArrayGetUpperBound(obvevio.c_FuncSql.saSequenceNames3, 1L, ref ctx.nEle);
			ctx.nEle = (SalDecimal) (ctx.nEle + 1L);
			obvevio.c_FuncSql.saSequenceNames3[(int) (decimal) ctx.nEle] = ctx.sQName;
			b.DSCommit(obvevio.c_FuncSql.hSqlSequence3);
			return 1;
		}
		// Next value of the sequence ALIAS_CAMPO (created on first use); elsewhere the highest
		// psCampo of psTabla plus one.
		public virtual SalDecimal Calcula_ID_SequenceAliasTabla(string psTabla, string psAlias, string psCampo)
		{
			SequenceAlias2Context ctx = new SequenceAlias2Context(this);
			ctx.psTabla = psTabla;
			ctx.psAlias = psAlias;
			ctx.psCampo = psCampo;
			ctx.nID = (SalDecimal) 0;
			ctx.nInd = (SalDecimal) 0;
			if (!(b.App.nBaseDatos == 4L || b.App.nBaseDatos == 28L))
			{
				// On any other database the key is taken from Calcula_ID over the whole table.
				return this.root.Calcula_ID(ctx.psTabla, ctx.psCampo, "");
			}
			ctx.sOwner = b.App.sCURRENT_SCHEMA != "" ? Flat.Sal.StrUpperX(b.App.sCURRENT_SCHEMA) : "SYSADM";
			ctx.sQName = Flat.Sal.StrUpperX(ctx.psAlias + "_" + ctx.psCampo);
			// Only the first call for a name in the process reaches CrearSecuencia; later calls go
			// straight to nextval.
			if (Flat.Vis.ArrayFindString(obvevio.c_FuncSql.saSequenceNames3, ctx.sQName) == -1L)
			{
				this.root.CrearSecuencia(ctx.psTabla, ctx.psAlias, ctx.psCampo);
			}
			b.App.ConectaHandleErp(ref obvevio.c_FuncSql.hSqlSequence4);
			// Read on hSqlSequence4, a different handle from the one CrearSecuencia uses.
			ctx.sSql = "SELECT " + ctx.sOwner + "." + ctx.sQName + ".nextval FROM dual INTO :nID";
			Flat.Sql.PrepareAndExecute(obvevio.c_FuncSql.hSqlSequence4, new SqlStatement(true) { SQLStatement = ctx.sSql }, new SalContext(ctx));
			Flat.Sql.FetchNext(obvevio.c_FuncSql.hSqlSequence4, ref ctx.nInd, new SalContext(ctx));
			b.DSCommit(obvevio.c_FuncSql.hSqlSequence4);
			return ctx.nID;
		}
		/// <summary>
		/// Highest value of psCampo plus one, optionally filtered: with psCondicionOpcional
		/// "EMPRESA = 3" the statement ends in WHERE EMPRESA = 3, and a maximum of 40 returns 41.
		/// Runs on the shared hSql handle.
		/// </summary>
		public virtual SalDecimal Calcula_ID(string psTabla, string psCampo, string psCondicionOpcional)
		{
			CalculaIdContext ctx = new CalculaIdContext(this);
			ctx.psTabla = psTabla;
			ctx.psCampo = psCampo;
			ctx.psCondicionOpcional = psCondicionOpcional;
			ctx.sSql = string.Empty;
			ctx.nID = (SalDecimal) 0;
			ctx.nInd = (SalDecimal) 0;
			b.App.ConectaHandleErp(ref obvevio.c_FuncSql.hSql);
			ctx.sSql = "SELECT MAX( " + ctx.psCampo + " ) INTO :nID FROM " + ctx.psTabla;
			if (ctx.psCondicionOpcional != "")
			{
				ctx.sSql = ctx.sSql + " WHERE " + ctx.psCondicionOpcional;
			}
			Flat.Sql.PrepareAndExecute(obvevio.c_FuncSql.hSql, new SqlStatement(true) { SQLStatement = ctx.sSql }, new SalContext(ctx));
			Flat.Sql.FetchNext(obvevio.c_FuncSql.hSql, ref ctx.nInd, new SalContext(ctx));
			b.DSDefault(ref ctx.nID);
			return (SalDecimal) (ctx.nID + 1L);
		}
		/// <summary>
		/// Same query as Calcula_ID but on the caller's handle, which is how CrearSecuencia runs it
		/// on hSqlSequence3.
		/// </summary>
		public virtual SalDecimal Calcula_ID_hSql(SqlHandle phSql, string psTabla, string psCampo, string psCondicionOpcional)
		{
			CalculaIdHSqlContext ctx = new CalculaIdHSqlContext(this);
			ctx.phSql = phSql;
			ctx.psTabla = psTabla;
			ctx.psCampo = psCampo;
			ctx.psCondicionOpcional = psCondicionOpcional;
			ctx.sSql = string.Empty;
			ctx.nID = (SalDecimal) 0;
			ctx.nInd = (SalDecimal) 0;
			ctx.sSql = "SELECT MAX( " + ctx.psCampo + " ) INTO :nID FROM " + ctx.psTabla;
			if (ctx.psCondicionOpcional != "")
			{
				ctx.sSql = ctx.sSql + " WHERE " + ctx.psCondicionOpcional;
			}
			Flat.Sql.PrepareAndExecute(ctx.phSql, new SqlStatement(true) { SQLStatement = ctx.sSql }, new SalContext(ctx));
			Flat.Sql.FetchNext(ctx.phSql, ref ctx.nInd, new SalContext(ctx));
			b.DSDefault(ref ctx.nID);
			return (SalDecimal) (ctx.nID + 1L);
		}
		/// <summary>
		/// Comma-and-space list of the column names of psTabla from DCC_CAMPOS in COLNO order, such
		/// as "ID, NOMBRE"; empty when DCC_CAMPOS has no rows for it.
		/// </summary>
		public virtual string Catalogo_GetCampos(string psTabla)
		{
			CatalogoCamposContext ctx = new CatalogoCamposContext(this);
			ctx.psTabla = psTabla;
			ctx.sCampos = string.Empty;
			ctx.sTMP = string.Empty;
			ctx.nInd = (SalDecimal) 0;
			b.App.ConectaHandleErp(ref obvevio.c_FuncSql.hSql);
			Flat.Sql.PrepareAndExecute(obvevio.c_FuncSql.hSql, new SqlStatement(true) { SQLStatement = "SELECT NAME FROM DCC_CAMPOS INTO :sTMP WHERE TBNAME = :psTabla ORDER BY COLNO" }, new SalContext(ctx));
			Flat.Sql.FetchNext(obvevio.c_FuncSql.hSql, ref ctx.nInd, new SalContext(ctx));
			// nInd becomes 1 once the fetch runs past the last row, so the loop also ends at once
			// when the first fetch finds nothing.
			while (!(ctx.nInd == 1L))
			{
				if (!(ctx.sCampos == ""))
				{
					ctx.sCampos = ctx.sCampos + ", ";
				}
				ctx.sCampos = ctx.sCampos + ctx.sTMP;
				Flat.Sql.FetchNext(obvevio.c_FuncSql.hSql, ref ctx.nInd, new SalContext(ctx));
			}
			b.DSCommit(obvevio.c_FuncSql.hSql);
			return ctx.sCampos;
		}
		/// <summary>
		/// Values of psCampoClave for the rows matching psCondicion, each written with no decimals
		/// and passed to b.gcStr.Add with a comma separator.
		/// </summary>
		public virtual string Tabla_GetLista_Id(string psTabla, string psCampoClave, string psCondicion)
		{
			ListaIdContext ctx = new ListaIdContext(this);
			ctx.psTabla = psTabla;
			ctx.psCampoClave = psCampoClave;
			ctx.psCondicion = psCondicion;
			ctx.nInd = (SalDecimal) 0;
			ctx.nId = (SalDecimal) 0;
			ctx.sListaId = string.Empty;
			ctx.sSql = string.Empty;
			b.App.ConectaHandleErp(ref obvevio.c_FuncSql.hSql);
			ctx.sSql = "SELECT " + ctx.psCampoClave + " FROM " + ctx.psTabla + " INTO :nId";
			if (!(ctx.psCondicion == ""))
			{
				ctx.sSql = ctx.sSql + " WHERE " + ctx.psCondicion;
			}
			Flat.Sql.PrepareAndExecute(obvevio.c_FuncSql.hSql, new SqlStatement(true) { SQLStatement = ctx.sSql }, new SalContext(ctx));
			Flat.Sql.FetchNext(obvevio.c_FuncSql.hSql, ref ctx.nInd, new SalContext(ctx));
			while (!(ctx.nInd == 1L))
			{
				b.gcStr.Add(ref ctx.sListaId, SalNumber.ToStrX(ctx.nId, 0L), ",");
				Flat.Sql.FetchNext(obvevio.c_FuncSql.hSql, ref ctx.nInd, new SalContext(ctx));
			}
			b.DSCommit(obvevio.c_FuncSql.hSql);
			return ctx.sListaId;
		}
		/// <summary>
		/// Puts the template before every bind name, so ":nID, :sNombre" with template "T" becomes
		/// ":T.nID, :T.sNombre"; every colon is replaced, including any inside a literal.
		/// </summary>
		public virtual string AddTemplateToSqlInsert(string psSql, string psTemplate)
		{
			return SalString.VisStrSubstitute(psSql, ":", ":" + psTemplate + ".");
		}
		public virtual string SqlSelectStr(string psTabla, string psCampoClave, SalDecimal pnClave, string psCampoSelect)
		{
			SqlSelectStrContext ctx = new SqlSelectStrContext(this);
			ctx.psTabla = psTabla;
			ctx.psCampoClave = psCampoClave;
			ctx.pnClave = pnClave;
			ctx.psCampoSelect = psCampoSelect;
			ctx.sValor = string.Empty;
			// A key of -1 returns an empty string without touching the database.
			if (ctx.pnClave == (SalDecimal) (-1))
			{
				return "";
			}
			b.App.ConectaHandleErp(ref obvevio.c_FuncSql.hSql);
			// The statement goes to the instance field sSql and the fetch status to this.nInd, so
			// both change on every call, while :sValor still binds to ctx; a missing row leaves
			// sValor empty.
			this.sSql = "Select " + ctx.psCampoSelect + " from " + ctx.psTabla + " Into :sValor\r\n\tWhere " + ctx.psCampoClave + " = " + SalNumber.ToStrX(ctx.pnClave, 0L);
			Flat.Sql.PrepareAndExecute(obvevio.c_FuncSql.hSql, new SqlStatement(true) { SQLStatement = this.sSql }, new SalContext(ctx));
			Flat.Sql.FetchNext(obvevio.c_FuncSql.hSql, ref this.nInd, new SalContext(ctx));
			b.DSCommit(obvevio.c_FuncSql.hSql);
			return ctx.sValor;
		}
		/// <summary>
		/// Rewrites both arguments in place and always returns 0. On 4 or 28 the field is wrapped
		/// in TRANSLATE and the text loses its accents. Elsewhere each lowercase accented vowel, Ñ
		/// or ñ in the text becomes _, which LIKE matches to any single character, so "José" finds
		/// both José and Jose. Quotes are doubled in both branches.
		/// </summary>
		public virtual SalDecimal p_Translate(ref string psCampo, ref string psTexto)
		{
			SalDecimal nReturn = (SalDecimal) 0;
			if (b.App.nBaseDatos == 4L || b.App.nBaseDatos == 28L)
			{
				psCampo = "TRANSLATE ( " + psCampo + ", 'áéíóúÁÉÍÓÚñ', 'AEIOUAEIOUÑ' )";
				psTexto = SalString.VisStrSubstitute(psTexto, "'", "''");
				psTexto = SalString.VisStrSubstitute(psTexto, "á", "a");
				psTexto = SalString.VisStrSubstitute(psTexto, "é", "e");
				psTexto = SalString.VisStrSubstitute(psTexto, "í", "i");
				psTexto = SalString.VisStrSubstitute(psTexto, "ó", "o");
				psTexto = SalString.VisStrSubstitute(psTexto, "ú", "u");
				psTexto = SalString.VisStrSubstitute(psTexto, "Á", "A");
				psTexto = SalString.VisStrSubstitute(psTexto, "É", "E");
				psTexto = SalString.VisStrSubstitute(psTexto, "Í", "i");
				psTexto = SalString.VisStrSubstitute(psTexto, "Ó", "O");
				psTexto = SalString.VisStrSubstitute(psTexto, "Ú", "U");
			}
			else
			{
				psTexto = SalString.VisStrSubstitute(psTexto, "'", "''");
				psTexto = SalString.VisStrSubstitute(psTexto, "Ñ", "_");
				psTexto = SalString.VisStrSubstitute(psTexto, "ñ", "_");
				psTexto = SalString.VisStrSubstitute(psTexto, "á", "_");
				psTexto = SalString.VisStrSubstitute(psTexto, "é", "_");
				psTexto = SalString.VisStrSubstitute(psTexto, "í", "_");
				psTexto = SalString.VisStrSubstitute(psTexto, "ó", "_");
				psTexto = SalString.VisStrSubstitute(psTexto, "ú", "_");
			}
			return nReturn;
		}
		// Like p_Translate, and the separators (space - . /) are left out of both field and text,
		// so "B-12.345" finds B12345.
		public virtual SalDecimal p_Translate_AlfaNum(ref string psCampo, ref string psTexto)
		{
			// Characters in the second list that have no partner in the third are deleted, so
			// space, -, . and / vanish from the field while x maps to itself.
			psCampo = "TRANSLATE( " + psCampo + ", 'x -./', 'x' )";
			psTexto = SalString.VisStrSubstitute(psTexto, " ", "");
			psTexto = SalString.VisStrSubstitute(psTexto, "-", "");
			psTexto = SalString.VisStrSubstitute(psTexto, ".", "");
			psTexto = SalString.VisStrSubstitute(psTexto, "/", "");
			// The text and field then go through p_Translate, so accents are handled too, and on 4
			// or 28 the field ends up nested in two TRANSLATE calls.
			return this.root.p_Translate(ref psCampo, ref psTexto);
		}
		// Condition "campo LIKE '%texto%'" after p_Translate; empty for an empty text.
		public virtual string StrToSql(string sTexto, string sCampo)
		{
			if (sTexto == "")
			{
				return "";
			}
			// sCampo and sTexto are local copies here, so the rewriting done by p_Translate only
			// reaches the returned condition.
			this.root.p_Translate(ref sCampo, ref sTexto);
			return sCampo + " LIKE '%" + sTexto + "%'";
		}
		// Condition "campo = 'texto'", the text taken as it is; empty for an empty text.
		public virtual string StrToSql_NoLike(string sTexto, string sCampo)
		{
			if (sTexto == "")
			{
				return "";
			}
			// Doubling quotes keeps the literal closed: O'Neil becomes 'O''Neil'.
			return sCampo + " = '" + SalString.VisStrSubstitute(sTexto, "'", "''") + "'";
		}
		/// <summary>
		/// Builds the SET list of an UPDATE by pairing fields and variables by position: psCampos
		/// "A, B, C", psVars "x, :y, z" and psExcluir "B" give A = :x and C = :z, joined through
		/// b.gcStr.Add with a comma.
		/// </summary>
		public virtual string GetSqlUpdate(string psCampos, string psVars, string psExcluir)
		{
			SalDecimal nIdx, nCampos, nVars;
			string sResult;
			SalArray<string> saCampos, saVars, saExcluir;
			bool bIncluir;
			nIdx = (SalDecimal) 0;
			nCampos = (SalDecimal) 0;
			nVars = (SalDecimal) 0;
			sResult = string.Empty;
			saCampos = new SalArray<string>(new Bounds(0, 2147483648L));
			saVars = new SalArray<string>(new Bounds(0, 2147483648L));
			saExcluir = new SalArray<string>(new Bounds(0, 2147483648L));
			bIncluir = false;
			// Spaces and line breaks are removed from both lists before splitting, so no name can
			// keep them.
			psCampos = SalString.VisStrSubstitute(psCampos, " ", "");
			psCampos = SalString.VisStrSubstitute(psCampos, "\r\n", "");
			psVars = SalString.VisStrSubstitute(psVars, "\r\n", "");
			psVars = SalString.VisStrSubstitute(psVars, " ", "");
			nCampos = b.gcStr.ToArray(psCampos, ref saCampos, ",");
			nVars = b.gcStr.ToArray(psVars, ref saVars, ",");
			if (psExcluir != "")
			{
				b.gcStr.ToArray(psExcluir, ref saExcluir, ",");
			}
			// Unequal counts return an empty string, since pairing by position would then be off.
			if (nCampos != nVars)
			{
				return "";
			}
			while (nIdx < nCampos)
			{
				if (psExcluir != "")
				{
					if (b.DSArrayFindString(saExcluir, saCampos[(int) (decimal) nIdx]) > -1L)
					{
						bIncluir = false;
					}
					else
					{
						bIncluir = true;
					}
				}
				else
				{
					bIncluir = true;
				}
				if (bIncluir)
				{
					saVars[(int) (decimal) nIdx] = SalString.TrimX(saVars[(int) (decimal) nIdx]);
					// A missing colon is added, so every value becomes a bind variable.
					if (SalString.LeftX(saVars[(int) (decimal) nIdx], 1L) != ":")
					{
						saVars[(int) (decimal) nIdx] = ":" + saVars[(int) (decimal) nIdx];
					}
					b.gcStr.Add(ref sResult, saCampos[(int) (decimal) nIdx] + " = " + saVars[(int) (decimal) nIdx], ",");
				}
				nIdx = (SalDecimal) (nIdx + 1L);
			}
			return sResult;
		}
		/// <summary>
		/// Turns text into a SQL literal: quotes are doubled, the result is cut to pnLongitud
		/// characters unless that is 0, and then it is wrapped in quotes; empty text gives the word
		/// null.
		/// </summary>
		public virtual string VariableStrToValorSql(string psValor, SalDecimal pnLongitud)
		{
			string sValorSql;
			sValorSql = string.Empty;
			if (!(psValor == ""))
			{
				sValorSql = SalString.VisStrSubstitute(psValor, "'", "''");
				if (!((decimal) pnLongitud == decimal.Zero))
				{
					sValorSql = SalString.LeftX(sValorSql, (long) (decimal) pnLongitud);
					// Escaped text always has its trailing quotes in pairs, so an odd count means
					// the cut fell inside a doubled quote. For O'Brien with length 2, the text
					// becomes O''Brien, then O', with one trailing quote, and dropping one more
					// character gives 'O'.
					int nComillas = sValorSql.Length - sValorSql.TrimEnd('\'').Length;
					if (nComillas % 2 == 1)
					{
						sValorSql = SalString.LeftX(sValorSql, (long) (pnLongitud - 1L));
					}
				}
				sValorSql = "'" + sValorSql + "'";
			}
			else
			{
				sValorSql = "null";
			}
			return sValorSql;
		}
		/// <summary>
		/// Per-call holder of a method's parameters and locals; the :name binds in a statement
		/// resolve to these fields by name, so renaming a field breaks any statement that uses it.
		/// </summary>
		private class SequenceContext : SalFunctionContext
		{
			public string psTabla;
			public string psCampo;
			public string sSql;
			public SalDecimal nID;
			public SalDecimal nEle;
			public string sQName;
			public SalDecimal nInd;
			public string sOwner;
			public SequenceContext(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}
		private class SequenceHSqlContext : SalFunctionContext
		{
			public SqlHandle phSql;
			public string psTabla;
			public string psCampo;
			public string sSql;
			public SalDecimal nID;
			public SalDecimal nEle;
			public string sQName;
			public SalDecimal nInd;
			public string sOwner;
			public SequenceHSqlContext(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}
		private class SequenceSchemaContext : SalFunctionContext
		{
			public SqlHandle phSqlLocal;
			public string psSCHEMA;
			public string psTabla;
			public string psCampo;
			public string sSql;
			public SalDecimal nID;
			public SalDecimal nEle;
			public string sQName;
			public SalDecimal nInd;
			public string sOwner;
			public SequenceSchemaContext(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}
		private class CalculaIdContext : SalFunctionContext
		{
			public string psTabla;
			public string psCampo;
			public string psCondicionOpcional;
			public string sSql;
			public SalDecimal nID;
			public SalDecimal nInd;
			public CalculaIdContext(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}
		private class CalculaIdHSqlContext : SalFunctionContext
		{
			public SqlHandle phSql;
			public string psTabla;
			public string psCampo;
			public string psCondicionOpcional;
			public string sSql;
			public SalDecimal nID;
			public SalDecimal nInd;
			public CalculaIdHSqlContext(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}
		private class SequenceAliasContext : SalFunctionContext
		{
			public string psTabla;
			public string psAlias;
			public string psCampo;
			public string sSql;
			public SalDecimal nID;
			public SalDecimal nEle;
			public string sQName;
			public SalDecimal nInd;
			public string sOwner;
			public SequenceAliasContext(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}
		private class SequenceAlias2Context : SalFunctionContext
		{
			public string psTabla;
			public string psAlias;
			public string psCampo;
			public string sSql;
			public SalDecimal nID;
			public SalDecimal nEle;
			public string sQName;
			public SalDecimal nInd;
			public string sOwner;
			public SequenceAlias2Context(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}
		private class CatalogoCamposContext : SalFunctionContext
		{
			public string psTabla;
			public string sCampos;
			public string sTMP;
			public SalDecimal nInd;
			public CatalogoCamposContext(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}
		private class ListaIdContext : SalFunctionContext
		{
			public string psTabla;
			public string psCampoClave;
			public string psCondicion;
			public SalDecimal nInd;
			public SalDecimal nId;
			public string sListaId;
			public string sSql;
			public ListaIdContext(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}
		private class SqlSelectStrContext : SalFunctionContext
		{
			public string psTabla;
			public string psCampoClave;
			public SalDecimal pnClave;
			public string psCampoSelect;
			public string sValor;
			public SqlSelectStrContext(IVariableLookup pCtx) : base(pCtx)
			{
			}
		}
	}
}

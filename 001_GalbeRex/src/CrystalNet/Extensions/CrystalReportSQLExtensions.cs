/*
 * Runs a SQL statement against Oracle and binds the rows to a Crystal Reports document, and turns
 * the WHERE clause of a SQL statement into a Crystal record selection formula. SetSQLDataSource
 * hands off to SetSQLDataSourceOleDB, which connects with the report's first connection details,
 * fills a DataSet and binds its first table to the report. SetSQLFormula cuts out the WHERE text
 * and passes it through a fixed chain of private rewrite steps, each working on the previous
 * step's output. Several steps read field types from the report's tables, and SubQuery and the
 * TRANSLATE case add tables or formula fields to the report itself. On any exception both public
 * methods log it, close the report and return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportAppServer.DataDefModel;
using CrystalDecisions.Shared;
using Oracle.ManagedDataAccess.Client;

using GalbeRex.Diagnostics;

namespace GalbeRex.CrystalNet.Extensions
{
    /// <summary>
    /// Conjunto de métodos de extensión para <see cref="ReportDocument"/>
    /// para almacenar datos o filtrar los datos de entrada a través de una
    /// instrucción SQL.
    /// </summary>
    [ComVisible(false)]
    public static class CrystalReportSQLExtensions
    {

        #region SetSQLDataSource(ReportDocument, string)

        /// <summary>
        /// Asignar un origen de datos a un informe de CrystalReport a través de una SQL.
        /// </summary>
        /// <param name="report">Informe CrystalReport en el que se asignan los datos.</param>
        /// <param name="sqlText">Instrucción SQL para obtener los datos.</param>
        /// <returns>Resultado de la operación</returns>
        public static bool SetSQLDataSourceOleDB(this ReportDocument report, string sqlText)
        {
            try
            {
                // OracleConfiguration is a static class, so switching off load balancing and HA
                // events here changes these settings for every later Oracle connection in the
                // process, not only this one.
                if ( OracleConfiguration.LoadBalancing )
                {
                    OracleConfiguration.LoadBalancing = false;
                }
                if ( OracleConfiguration.HAEvents )
                {
                    OracleConfiguration.HAEvents = false;
                }
                // Only the first connection of the report supplies the server, user and password;
                // the report's ServerName is used as the Oracle data source.
                IConnectionInfo conInfo = report.DataSourceConnections[0];
                // The password is wrapped in double quotes so that a password containing ';' is
                // still read as one value of the connection string.
                string connectionString = "Data Source=" + conInfo.ServerName 
                                        + ";User ID=" + conInfo.UserID 
                                        + ";Password=\"" + conInfo.Password + "\"";
                using (OracleConnection conn = new OracleConnection(connectionString))
                {
                    conn.Open();
                    OracleGlobalization info = conn.GetSessionInfo();
                    // Only the branch whose text equals this constant runs; with "DataSet" the
                    // result is filled into a DataSet.
                    const string textCDate = "DataSet";
                    if ( textCDate.Equals("DataSet") )
                    {
                        DataSet ds = new DataSet();
                        using ( OracleDataAdapter adapter = new OracleDataAdapter(sqlText, conn) )
                        {
                            // Fill creates one DataTable per result set, so a single SELECT yields
                            // exactly ds.Tables[0].
                            adapter.Fill(ds);
                        }
                        // Every report table gets the same first result table, so the query must
                        // return the columns that all of the report's tables expect.
                        for ( int i = 0; i < report.Database.Tables.Count; i++ )
                        {
                            report.Database.Tables[i].SetDataSource( ds.Tables[0] );
                        }
                        ds.AcceptChanges();
                        // After each table is bound, the whole DataSet is also set as the data
                        // source of the report.
                        report.SetDataSource(ds);
                    }
                    else if (textCDate.Equals("DataTable"))
                    {
                        DataTable table = new DataTable();
                        using ( OracleDataAdapter adapter = new OracleDataAdapter(sqlText, conn) )
                        {
                            adapter.Fill(table);
                        }
                        for ( int i = 0; i < report.Database.Tables.Count; i++ )
                        {
                            report.Database.Tables[i].SetDataSource(table);
                        }
                        table.AcceptChanges();
                        report.SetDataSource(table);
                    }
                    else if (textCDate.Equals("DataTable"))
                    {
                        OracleCommand cmd = new OracleCommand(sqlText, conn);
                        IDataReader rs = cmd.ExecuteReader();
                        report.SetDataSource(rs);
                    }
                    // The records are read while still inside the using block, before the
                    // connection is disposed.
                    report.ReadRecords();
                }
            }
            catch (Exception ex)
            {
                // After false the report has been closed, so a caller must not keep using it.
                DebugUtil.LogException(ex, report);
                report.Close();
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Asignar un origen de datos a un informe de CrystalReport a través de una SQL.
        /// </summary>
        /// <param name="report">Informe CrystalReport en el que se asignan los datos.</param>
        /// <param name="sqlText">Instrucción SQL para obtener los datos.</param>
        /// <returns>Resultado de la operación</returns>
        public static bool SetSQLDataSource(this ReportDocument report, string sqlText)
        {
            return report.SetSQLDataSourceOleDB(sqlText);
        }

        #endregion

        #region Functions to SetSQLFormula(ReportDocument, string)

        /// <summary>
        /// Singleline lets '.' cross line breaks in multi-line SQL, and IgnoreCase lets keywords
        /// such as WHERE, IN or LIKE match in any case; Function removes IgnoreCase for its own
        /// search.
        /// </summary>
        private static readonly RegexOptions RegexOptions = RegexOptions.Singleline | RegexOptions.IgnoreCase;

        /// <summary>
        /// Maps Oracle function names to formula function names; Function renames each name found
        /// before '(' and gives TO_CHAR, TO_TIMESTAMP and TRANSLATE extra argument handling.
        /// </summary>
        private static readonly Dictionary<string, string> Functions 
            = new Dictionary<string, string> {
                                                { "LOWER", "LowerCase" },
                                                { "SUBSTR", "Mid" },
                                                { "UPPER", "UpperCase" },
                                                { "TO_CHAR", "ToText" },
                                                { "TO_NUMBER", "ToNumber" },
                                                { "TO_TIMESTAMP", "DateTime" },
                                                { "TRANSLATE", "TRANSLATE" },
            };

        /// <summary>
        /// Returns the balanced parenthesised group at the start (direction 1) or end (direction
        /// -1) of code. Example forward on "(a(b))c": level goes -1, -2, -1, 0 and stops after
        /// index 5, giving "(a(b))". Backward on "x(f(a))" it stops after the matching '(' and
        /// returns "(f(a))". If the first char looked at is not a parenthesis, only that char is
        /// returned; an unbalanced text runs to the end; an empty string throws.
        /// </summary>
        private static string Arguments(string code, int direction)
        {
            int i = direction == -1 ? (code.Length - 1) : 0, step = direction, level = 0;
            do
            {
                // "( )".IndexOf gives 0 for '(', 1 for space, 2 for ')' and -1 otherwise, so '('
                // adds -1, ')' adds +1 and any other char adds 0.
                level += Math.Abs("( )".IndexOf(code[i])) - 1;
                i += step;
            } while (i >= 0 && i < code.Length && level != 0);
            return direction == -1 ? code.Substring(i + 1) : code.Substring(0, i);
        }

        private static string SubQuery(ReportDocument report, string sqlWhere)
        {
            // Matches [schema.]table.column IN (SELECT column FROM [schema.]table WHERE
            // condition), quotes optional. Groups: 1 outer table, 2 outer column, 3 selected
            // column, 4 inner table, 5 inner condition. Example: T.ID IN (SELECT REF FROM S.OTHER
            // WHERE X = 1) gives T, ID, REF, OTHER and "X = 1". The inner condition ends at the
            // first ')'.
            MatchCollection matches = Regex.Matches(sqlWhere, @"(?:""?\S+?""?\.)?""?(\S+?)""?\.""?(\S+?)""?\s*IN\s*\(\s*SELECT\s+""?(.*?)""?\s+FROM\s+(?:""?\S+?""?\.)?""?(.*?)""?\s+WHERE\s+(.*?)\)", RegexOptions);

            foreach ( Match mt in matches )
            {
                DebugUtil.DisplayToast("SetSql Subquery", mt.Value, 60);
                // The inner table is added on the report's first connection, named and aliased by
                // group 4, with the selected column as its one number field.
                TableClass tableClass = new TableClass {
                    ConnectionInfo = report.ReportClientDocument.DatabaseController.GetConnectionInfos(null)[0],
                    Name = mt.Groups[4].Value,
                    Alias = mt.Groups[4].Value,
                    QualifiedName = mt.Groups[4].Value,
                    DataFields = new FieldsClass {
                                    new DBFieldClass {
                                                        Name = mt.Groups[3].Value,
                                                        Type = CrFieldValueTypeEnum.crFieldValueTypeNumberField,
                                                        TableAlias = mt.Groups[4].Value
                                                    }
                                }
                };
                // An inner join from the outer column to the selected column stands in for the IN,
                // so only the inner condition is left to filter on.
                CrystalDecisions.ReportAppServer.DataDefModel.TableLinks tableLinks = new TableLinksClass{
                                        new TableLinkClass{
                                                           JoinType = CrTableJoinTypeEnum.crTableJoinTypeInner,
                                                           SourceTableAlias = mt.Groups[1].Value,
                                                           SourceFieldNames = new StringsClass{ mt.Groups[2].Value },
                                                           TargetTableAlias = tableClass.Name,
                                                           TargetFieldNames = new StringsClass{ mt.Groups[3].Value }
                                                       }
                                    };
                report.ReportClientDocument.DatabaseController.AddTable(tableClass, tableLinks);
                // In the example the whole IN text becomes " OTHER.X = 1 ": the inner table name
                // is put in front of the condition text, and every identical occurrence is
                // replaced.
                sqlWhere = sqlWhere.Replace(mt.Value, " " + tableClass.Name + "." + mt.Groups[5].Value + " ");
            }
            return sqlWhere;
        }

        private static string AddTableToField(ReportDocument report, string sqlWhere)
        {
            // Maps each field name to "table"."field"; a name found in more than one table maps to
            // ?name? instead, so it is not qualified with either table and is not turned into a
            // formula field later. Example: CODE in tables A and B becomes ?CODE?.
            Hashtable field = new Hashtable();
            foreach ( CrystalDecisions.CrystalReports.Engine.Table table in report.Database.Tables )
            {
                foreach ( DatabaseFieldDefinition df in table.Fields )
                {
                    if ( !field.ContainsKey(df.Name) )
                    {
                        field.Add(df.Name, "\"" + df.TableName + "\".\"" + df.Name + "\"");
                    }
                    else
                    {
                        field[df.Name] = "?" + df.Name + "?";
                    }
                }
            }
            // Tokens are runs of letters, digits, '_', '.' and '"', so an already qualified T.ID
            // is one token and is looked up whole, is not found and stays as it is.
            string sql = Regex.Replace(sqlWhere, @"["".\w]+", m =>
                {
                    string prev = sqlWhere.Substring(0, m.Index);
                    // An even count of "'" before the token means it lies outside a string
                    // literal. Example: in NAME = 'ID' AND ID = 1, the first ID has one quote
                    // before it and is kept, the second has two and is qualified.
                    if ( ((prev.Length - prev.Replace("'", "").Length) % 2) == 0 )
                    {
                        // Lookup uses the upper-cased token while keys are the field names as the
                        // report stores them, so only fields whose stored names are upper case are
                        // matched.
                        if ( field.ContainsKey(m.Value.ToUpper()) )
                            return m.Result((string)field[m.Value.ToUpper()]);
                    }
                    return m.Value;
                }, RegexOptions);
            return sql;
        }

        /// <summary>
        /// Quotes around table and column are dropped: "EMP"."SAL" &gt; 10 becomes {EMP.SAL} &gt;
        /// 10, the form all later steps look for.
        /// </summary>
        private static string TableField2FormulaField(ReportDocument a, string sqlWhere)
        {
            // Remplazo del campo por la columna
            string sql = Regex.Replace(sqlWhere, @"(\s*)""?(?!\d)(\w+)""?\.""?(\w+)""?(\s*)", m =>
            {
                string prev = sqlWhere.Substring(0, m.Index);
                // Same quote-parity test as above; only table.column outside literals becomes a
                // {table.column} formula field, keeping the surrounding whitespace. A table name
                // does not start with a digit, so a decimal number such as 10.5 is left as it is.
                return ((prev.Length - prev.Replace("'", "").Length) % 2) == 0 ?
                    m.Result(@"$1{$2.$3}$4") : m.Value;
            }, RegexOptions);
            return sql;
        }

        /// <summary>
        /// Groups: 1 NOT before the value, 2 the value, 3 NOT before BETWEEN, 4 lower bound, 5
        /// upper bound. Example: " {T.A} BETWEEN 1 AND 5" becomes " {T.A} In (1 To 5)", and with
        /// either NOT it becomes " Not( {T.A} In (1 To 5))".
        /// </summary>
        private static string Between(ReportDocument a, string sqlWhere)
        {
            // Remplazo del BETWEEN por Not(A To B) y NOT IN(A To B)
            const string textNot = @"(?:\s+(NOT))";
            const string textValue = @"\s+(\S+|\(.*?\))";
            MatchCollection matches = Regex.Matches(sqlWhere,
                                        textNot + "?" + textValue +
                                        textNot + @"?\s+BETWEEN" +
                                        textValue + @"\s+AND" + textValue,
                                        RegexOptions);
            foreach ( Match m in matches )
            {
                GroupCollection groups = m.Groups;
                string[] pattern = (groups[1].Success || groups[3].Success) ?
                    new string[]{" Not(", ")"} : new string[]{"", ""};
                string repl = string.Format(
                    "{0} {1} In ({2} To {3}){4}",
                    pattern[0], groups[2], groups[4], groups[5], pattern[1]);
                sqlWhere = sqlWhere.Replace(m.Value, repl);
            }
            return sqlWhere;
        }

        private static string Distinct(ReportDocument a, string sqlWhere)
        {
            // Runs before Value so that the comparison pattern there sees only <, = and >
            // characters.
            return sqlWhere.Replace("!=", "<>");
        }

        /// <summary>
        /// Searches each mapped name case-sensitively, preceded by a non-word char or the start and
        /// followed by '('. Matches are found on the text before replacement, so len keeps the
        /// total change in length of earlier replacements to shift later indexes. Example: LOWER(x)
        /// into LowerCase(x) adds 4, so the next LOWER match is read 4 chars further on.
        /// </summary>
        private static string Function(ReportDocument report, string sqlWhere)
        {
            foreach ( KeyValuePair<string, string> func in Functions )
            {
                int len = 0;
                var matches =  Regex.Matches(sqlWhere, @"(?<=\W|^)" + func.Key + @"\s*(?=\()", RegexOptions & ~RegexOptions.IgnoreCase);
                foreach ( Match f in matches )
                {
                    int index = f.Index + len;
                    // f.Length includes any spaces before '(', so the argument list starts at '('
                    // and arg keeps its parentheses; the default replacement only renames, e.g.
                    // SUBSTR({T.C},1,2) into Mid({T.C},1,2).
                    string arg = Arguments(sqlWhere.Substring(index + f.Length), 1);
                    string repl = func.Value + arg;
                    switch ( f.Value.TrimEnd() )
                    {
                        // Traducción de TO_CHAR(CAMPO, FORMATO)
                        case "TO_CHAR":
                            // Only TO_CHAR({table.field}, 'format') is handled here; any other
                            // argument shape keeps the default rename.
                            var formatMatch = Regex.Match(arg, @"\(\s*{(.*)\.(.*)}\s*,\s*'(.*)'\s*\)");
                            if ( !formatMatch.Success )
                                break;
                            // Format conversion is done only for date and date-time fields; other
                            // types keep the default rename with the Oracle format.
                            FieldValueType ft = report.Database.Tables[formatMatch.Groups[1].Value].Fields[formatMatch.Groups[2].Value].ValueType;
                            if ( ft == FieldValueType.DateField || ft == FieldValueType.DateTimeField )
                            {
                                // Oracle codes become .NET style codes. Example: 'DD/MM/YYYY
                                // HH24:MI:SS' goes to 'dd/MM/yyyy H:mm:ss'; the order matters
                                // because S is lowered before MI is replaced.
                                string format
                                    = formatMatch.Groups[3].Value
                                    .Replace('Y', 'y')
                                    .Replace('D', 'd')
                                    .Replace('S', 's')
                                    .Replace("MI", "mm")
                                    .Replace("HH24", "H");
                                repl = func.Value + "({" + formatMatch.Groups[1].Value + "." + formatMatch.Groups[2].Value + "},'" + format + "')";
                            }
                            break;
                        // Traducción de TO_TIMESTAMP(TEXT, FORMATO)
                        case "TO_TIMESTAMP":
                            // TO_TIMESTAMP('text', 'format') is parsed with the converted format
                            // in the invariant culture; only if parsing succeeds is it rewritten
                            // as DateTime('yyyy/MM/dd HH:mm:ss'), otherwise just renamed.
                            formatMatch = Regex.Match(arg, @"\(\s*'(.*)'\s*,\s*'(.*)'\s*\)");
                            if ( formatMatch.Success )
                            {
                                string format
                                    = formatMatch.Groups[2].Value
                                    .Replace('Y', 'y')
                                    .Replace('D', 'd')
                                    .Replace('S', 's')
                                    .Replace("MI", "mm")
                                    .Replace("HH24", "H");
                                DateTime date;
                                if ( DateTime.TryParseExact(
                                        formatMatch.Groups[1].Value, format,
                                        CultureInfo.InvariantCulture,
                                        DateTimeStyles.AllowWhiteSpaces, out date) )
                                {
                                    repl = string.Format("{0}('{1:yyyy/MM/dd HH:mm:ss}')", func.Value, date);
                                }
                            }
                            break;
                        // Traducción de REPLACE(CAMPO, PATRON, REPLACE)
                        case "TRANSLATE":
                            // TRANSLATE becomes a new string formula field, named Translate plus
                            // the current formula field count. A Crystal syntax text is checked
                            // first; a null result from Check means the text is valid.
                            bool success = false;
                            var formula = report.ReportClientDocument.DataDefController.FormulaFieldController;
                            var formulaFields = report.ReportClientDocument.DataDefinition.FormulaFields;
                            var fieldName = string.Format("Translate{0}", formulaFields.Count);
                            var field = new FormulaFieldClass {
                                            Name        = fieldName,
                                            Type        = CrFieldValueTypeEnum.crFieldValueTypeStringField,
                                            Description = "Original: " + repl
                                        };

                            if ( !success )
                            {
                                field.Syntax     = CrFormulaSyntaxEnum.crFormulaSyntaxCrystal;
                                // The Crystal syntax attempt is the renamed call with each
                                // {table.field} written as "table"."field".
                                field.Text       = Regex.Replace(repl, @"{(\w+)\.(\w+)}", @"""$1"".""$2""",  RegexOptions);
                                success          = formula.Check(field) == null;
                            }

                            if ( !success )
                            {
                                // The Basic syntax attempt needs two quoted strings of equal
                                // length and nests one Replace per char pair. Example:
                                // TRANSLATE({T.C}, 'ab', 'xy') gives Replace(Replace({T.C}, 'a',
                                // 'x'), 'b', 'y').
                                formatMatch      = Regex.Match(arg, @"\((.*),\s*'(.*)'\s*,\s*'(.*)'\s*\)");
                                if ( formatMatch.Success && formatMatch.Groups[2].Length == formatMatch.Groups[3].Length )
                                {
                                    string textRepl = formatMatch.Groups[1].Value;
                                    for ( int c = 0 ; c < formatMatch.Groups[2].Length ; c++ )
                                    {
                                        textRepl = string.Format("Replace({0}, '{1}', '{2}')", textRepl,
                                            formatMatch.Groups[2].Value[c], formatMatch.Groups[3].Value[c]);
                                    }
                                    field.Syntax = CrFormulaSyntaxEnum.crFormulaSyntaxBasic;
                                    field.Text = textRepl;
                                    success = formula.Check(field) == null;
                                }
                            }
                            // Only a text that passed Check is added to the report, and the
                            // condition then refers to the new field by its formula form; if
                            // neither passes, the text is only renamed.
                            if ( success )
                            {
                                formula.AddByName(field.Name, field.Text, field.Syntax);
                                repl = field.FormulaForm;
                            }
                            break;
                    }
                    // Subtracting the old length and adding the new one keeps len equal to the
                    // total shift for the next match.
                    len -= sqlWhere.Length;
                    // The rebuilt text is everything before the name, the replacement, then
                    // everything after the name and its argument list.
                    sqlWhere = sqlWhere.Substring(0, index) + repl + sqlWhere.Substring(index + f.Length + arg.Length);
                    len += sqlWhere.Length;
                }
            }
            return sqlWhere;
        }

        private static string InSet(ReportDocument report, string sqlWhere)
        {
            // Remplazo del IN de sustitución a conjunto
            MatchCollection matches = Regex.Matches(sqlWhere, @"{(\w+)\.(\w+)}\s+(NOT\s+)?IN\s*(\((?:[^)']*|'(?:[^']|'')*?')*\))", RegexOptions);
            foreach ( Match m in matches )
            {
                GroupCollection groups = m.Groups;
                // Trim removes all leading '(' and trailing ')' chars, leaving the bare list of
                // values.
                string vals = groups[groups.Count - 1].Value.Trim('(', ')');
                FieldValueType ft = report.Database.Tables[groups[1].Value].Fields[groups[2].Value].ValueType;
                // String lists stay as they are, number lists lose their quotes, and each quoted
                // date is wrapped in CDate. Example: {T.N} IN ('1','2') on a number field becomes
                // {T.N} In [1,2], and with NOT it becomes Not({T.N} In [1,2]).
                switch ( ft )
                {
                    case FieldValueType.StringField:
                        break;
                    case FieldValueType.NumberField:
                        vals = vals.Replace("'", "");
                        break;
                    case FieldValueType.DateField:
                    case FieldValueType.DateTimeField:
                        vals = Regex.Replace(vals, @"('[^']*')", "CDate($1)", RegexOptions);
                        break;
                }
                vals = (groups[3].Success ? "Not(" : "") + 
                       string.Format("{{{0}.{1}}} In [{2}]", groups[1], groups[2], vals) + 
                       (groups[3].Success ? ")" : "");
                sqlWhere = sqlWhere.Replace(m.Value, vals);
            }
            return sqlWhere;
        }

        private static string Like(ReportDocument report, string sqlWhere)
        {
            // The left side is either a {table.field} (groups 1 and 2) or the ')' that closes a
            // function call (group 3); the value is a quoted literal or a simple call (group 5),
            // and group 4 is NOT.
            const string textField = @"(?:{(\w+)\.(\w+)}|(\)))";
            const string textVal   = @"('(?:[^']|'')*'|\w+\s*\([^)]*\))";
            string regex = textField + @"\s+(NOT\s+)?LIKE\s+" + textVal;
            MatchCollection matches = Regex.Matches(sqlWhere, regex, RegexOptions);
            // The match indexes refer to the text as it was before any replacement below.
            string sqlOriginal = sqlWhere;

            // Matching is done once on the text before replacement, so groups[3].Index is read
            // against sqlOriginal.
            foreach ( Match m in matches )
            {
                string like = m.Value;
                GroupCollection groups = m.Groups;
                // SQL '%' maps to the formula wildcard '*' and '_' to '?'.
                string val = groups[groups.Count - 1].Value.Replace('%', '*').Replace('_', '?');
                string campo = null;

                if ( groups[1].Success && groups[2].Success )
                // It is a field of a table
                {
                    campo = string.Format("{{{0}.{1}}}", groups[1], groups[2]);
                    FieldValueType ft = report.Database.Tables[groups[1].Value].Fields[groups[2].Value].ValueType;
                    switch ( ft )
                    {
                        case FieldValueType.StringField:
                            break;
                        case FieldValueType.NumberField:
                            // Number fields are wrapped in ToText so Like compares their text.
                            campo = "ToText(" + campo + ")";
                            break;
                        case FieldValueType.DateField:
                        case FieldValueType.DateTimeField:
                            break;
                    }
                }
                else if ( groups[3].Success )
                {
                    // For a call, the argument list is taken back from the ')' and the word before
                    // it is the function name. Example: in LOWER({T.C}) LIKE 'a%', function is
                    // "({T.C})" and nom is "LOWER", so the text becomes LOWER({T.C}) Like 'a*';
                    // Function renames LOWER later.
                    string function = Arguments(sqlOriginal.Substring(0, groups[3].Index + 1), -1);
                    if ( !string.IsNullOrEmpty(function) )
                    {
                        Match nom = Regex.Match(sqlOriginal.Substring(0, groups[3].Index - function.Length + groups[3].Length), @"\w+\s*$");
                        if ( nom.Success )
                        {
                            like = nom.Value + function + like.Substring(1);
                            campo = nom.Value + function;
                        }
                    }
                }
                if ( campo != null )
                {
                    val = (groups[4].Success ? "Not(" : "") + campo + " Like " + val + (groups[4].Success ? ")" : "");
                    sqlWhere = sqlWhere.Replace(like, val);
                }
                else
                {
                    // When no field or function name is found, the LIKE text is logged and left as
                    // it is.
                    DebugUtil.LogError("Procesamiento incorrecto del LIKE en: " + like, report);
                }
            }
            return sqlWhere;
        }

        private static string Null(ReportDocument report, string sqlWhere)
        {
            // Remplazo de los NULL y NOT NULL
            MatchCollection matches = Regex.Matches(sqlWhere, @"({\w+\.\w+})\s+IS\s+(NOT)?\s*NULL(?=\s)?", RegexOptions);
            foreach ( Match m in matches )
            {
                // With this report option on, null field values are read as default values, so
                // IsNull would not find them; the option is turned off and a warning is logged
                // once.
                if ( report.ReportOptions.ConvertNullFieldToDefault )
                {
                    DebugUtil.LogWarning("Deshabilitada la conversión de NULL a DEFAULT por el filtro '" + m.Value + "' en el informe '" + report.FileName + "'", report);
                    report.ReportOptions.ConvertNullFieldToDefault = false;
                }
                string repl = m.Groups[2].Success ? "Not " : "";
                repl = repl + "IsNull(" + m.Groups[1].Value + ")";
                sqlWhere = sqlWhere.Replace(m.Value, repl);
            }
            return sqlWhere;
        }

        private static string Value(ReportDocument report, string sqlWhere)
        {
            // Processing values in the filter
            MatchCollection matches = Regex.Matches(sqlWhere, @"{(\w+)\.(\w+)}\s*([<=>]+)\s*('.*?(?<!')'(?!'))", RegexOptions);
            foreach ( Match m in matches )
            {
                string repl;
                FieldValueType ft = report.Database.Tables[m.Groups[1].Value].Fields[m.Groups[2].Value].ValueType;
                // Strings are left as written. Example: on a number field {T.N} >= '5' becomes
                // {T.N} >= 5, and on a date field {T.D} = 'x' becomes {T.D} = CDate('x').
                switch ( ft )
                {
                    case FieldValueType.StringField:
                        break;
                    case FieldValueType.NumberField:
                        repl = m.Groups[4].Value;
                        repl = m.Value.Replace(repl, repl.Replace("'", "")); 
                        sqlWhere = sqlWhere.Replace(m.Value, repl);
                        break;
                    case FieldValueType.DateField:
                    case FieldValueType.DateTimeField:
                        repl = m.Groups[4].Value;
                        repl = m.Value.Replace(repl, "CDate(" + repl + ")"); 
                        sqlWhere = sqlWhere.Replace(m.Value, repl);
                        break;
                }
            }
            return sqlWhere;
        }

        #endregion

        /// <summary>
        /// Asignar una condición de filtrado a través de una SQL a un informe CrystalReport
        /// </summary>
        /// <param name="report">Informe CrystalReport en el que se asignan los datos.</param>
        /// <param name="sqlText">Instrucción SQL con los datos.</param>
        /// <returns>Resultado de la operación</returns>
        public static bool SetSQLFormula(this ReportDocument report, string sqlText)
        {
            try
            {
                string pattern = @"\s+WHERE\s+";
                // A statement with no WHERE leaves the report's selection formula unchanged and
                // counts as success.
                if ( !Regex.Match(sqlText, pattern, RegexOptions).Success )
                {
                    return true;
                }
                // Keeps the text between the first WHERE and an optional trailing ORDER BY.
                // Example: SELECT * FROM EMP WHERE SAL > 10 ORDER BY NAME gives SAL > 10.
                pattern = @"^(?:.*?)\s+WHERE\s+(.*?)(?:\s+ORDER BY\s+(?:.*?))?$";
                string sqlFormula = Regex.Replace(sqlText, pattern, "$1", RegexOptions);

                // The order matters: SubQuery needs the raw IN (SELECT ...), qualifying must come
                // before {table.field} forms, Value, Null, InSet and Like need those forms, and
                // Function runs last so its arguments already hold formula fields.
                sqlFormula = SubQuery(report, sqlFormula);

                sqlFormula = AddTableToField (report, sqlFormula);

                sqlFormula = TableField2FormulaField(report, sqlFormula);

                sqlFormula = Distinct(report, sqlFormula);

                sqlFormula = Value(report, sqlFormula);

                sqlFormula = Null(report, sqlFormula);

                sqlFormula = InSet(report, sqlFormula);

                sqlFormula = Like(report, sqlFormula);

                sqlFormula = Between(report, sqlFormula);

                sqlFormula = Function(report, sqlFormula);

                DebugUtil.DisplayToast("SetSql Formula", sqlFormula, 15);
                // The translated text becomes the report's record selection formula; an exception
                // from any step instead closes the report and returns false.
                report.RecordSelectionFormula = sqlFormula;
            }
            catch (Exception ex)
            {
                DebugUtil.LogException(ex, report);
                report.Close();
                return false;
            }
            return true;
        }
    }
}

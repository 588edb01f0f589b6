/*
 * Gives the data classes one SQLite database file at a fixed path on the device, and opens a new
 * connection for each call. Reads come back as a single value (Consulta, ConsultaMax), a DataTable
 * (ConsultaLista) or a list of objects filled by matching column names to property names (ListT).
 * Writes go through myExecute. Each query and command method catches its own exceptions, writes an
 * entry through EscreverLog and returns a marker value instead, so callers must check for null,
 * -1, false or a string. CriarDatabase replaces the file and builds the schema through
 * CreateTables, and it must run first, because connections refuse a missing file.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Reflection;
using ModelView;
using Entidades;
using Extensions;

namespace DTO.AcessoDados
{
    public class mySQLite
    {
        /// <summary>
        /// Folder that holds both the database and LogError.txt; EscreverLog sets it again to the
        /// same value.
        /// </summary>
        private string sqldbLocation { get; set; }
        private string sqldbPath { get; set; }

        /// <summary>
        /// Fixes the paths once; every connection string below is built from sqldbPath.
        /// </summary>
        public mySQLite() 
        {
            sqldbLocation = "/sdcard/VirtualStore/";
            sqldbPath = Path.Combine(sqldbLocation, "VS140.sqlite");
        }

        /// <summary>
        /// Faz uma consulta obtendo a posicao 0 da tabela 
        /// </summary>
        /// <param name="SQLQuery"> String do WHERE, ou comando SQL desejado</param>
        /// <returns>Retorna uma object valor, se não encontrar será NULL</returns>
        public object Consulta(string SQLQuery)
        {
            try
            {
                // FailIfMissing=True makes Open throw when the file does not exist instead of
                // creating an empty database, so CriarDatabase has to have run before any query.
                using (IDbConnection conn = new SqliteConnection(string.Format("Data Source={0};Version=3;FailIfMissing=True;", sqldbPath)))
                {
                    conn.Open();
                    using (IDbCommand cmd = conn.CreateCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = SQLQuery;
                        // CloseConnection closes the connection as soon as the reader is disposed.
                        using (IDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            // Only the first row is looked at, since both branches return. With no
                            // rows the loop is skipped and the method returns null below.
                            while (reader.Read())
                            {
                                // A NULL in the first column also gives null, so callers cannot
                                // tell a NULL value from an empty result.
                                if (reader.GetValue(0) == DBNull.Value)
                                {
                                    return null;
                                }
                                else
                                {
                                    return reader.GetValue(0);
                                }
                            }
                        }
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                // On error the result is the boolean false rather than null, so callers converting
                // the object receive that value.
                this.EscreverLog(SQLQuery, ex.Message, "Consulta()");
                return false;
            }
        }

        /// <summary>
        /// Busca o ultimo registro
        /// </summary>
        /// <param name="nTabela">Tabela</param>
        /// <param name="nCampo">Campo</param>
        public int ConsultaMax(string nTabela, string nCampo)
        {
            try
            {
                using (IDbConnection conn = new SqliteConnection(string.Format("Data Source={0};Version=3;FailIfMissing=True;", sqldbPath)))
                {
                    conn.Open();
                    using (IDbCommand cmd = conn.CreateCommand())
                    {
                        cmd.Connection = conn;
                        // IFNULL turns the NULL that MAX gives on an empty table into 0. For
                        // example, Codigo values 3, 7 and 41 give 41, and an empty table gives 0.
                        cmd.CommandText = string.Format (@"SELECT IFNULL(MAX({0}), 0) FROM {1}", nCampo, nTabela);

                        using (IDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (reader.Read())
                            {
                                if (reader.GetValue(0) == DBNull.Value)
                                {
                                    return -1;
                                }
                                else
                                {
                                    return reader.GetInt64(0).ToObjectInt32();
                                }
                            }
                        }
                    }
                    // Reached only when the query returns no row; -1 marks this, as it marks an
                    // error below.
                    return -1;
                }
            }
            catch (Exception ex)
            {
                // The logged text is rebuilt from the arguments and leaves out the IFNULL wrapper.
                this.EscreverLog("SELECT MAX(" + nCampo + ") FROM " + nTabela, ex.Message, "ConsultaMax()");
                return -1;
            }
        }

        /// <summary>
        /// Loads every row into a new DataTable whose columns come from the reader. No rows gives
        /// an empty table, and any error gives null.
        /// </summary>
        public DataTable ConsultaLista(string SQLQuery)
        {
            try
            {
                using (IDbConnection conn = new SqliteConnection(string.Format("Data Source={0};Version=3;FailIfMissing=True;", sqldbPath)))
                {
                    conn.Open();
                    using (IDbCommand cmd = conn.CreateCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = SQLQuery;
                        using (IDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            DataTable ldt = new DataTable();
                            if (reader != null) { ldt.Load(reader); }
                            return ldt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.EscreverLog(SQLQuery, ex.Message, "ConsultaLista");
                return null;
            }
        }

        /// <summary>
        /// Retorna uma List de T
        /// </summary>
        /// <param name="SQLQuery"> String do WHERE ou  SQL no texto</param>
        public List<T> ListT<T>(string SQLQuery) where T : class, new()
        {
            // Fills one new T per row. Each column is copied to the public property of the same
            // name, with some property types getting defaults or parsing on the way.
            var ctr = new List<T>();
            object eValue = null;

            try
            {
                using (IDbConnection conn = new SqliteConnection(string.Format("Data Source={0};Version=3;FailIfMissing=True;", sqldbPath)))
                {
                    conn.Open();
                    using (IDbCommand cmd = conn.CreateCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = SQLQuery;
                        using (IDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            if (reader == null)
                                return null;

                            int counter = 0;
                            while (reader.Read())
                            {
                                var item = new T();
                                for (int i = 0; i < reader.FieldCount; i++)
                                {
                                    string colName = reader.GetName(i);

                                    // NULL is turned into null first, and the type rules below
                                    // work on that.
                                    eValue = reader[i] == DBNull.Value ? null : reader[i];

                                    // The lookup is by exact name. A column with no matching
                                    // property leaves mPropertyInfo null, the next line throws,
                                    // and the whole call ends in the catch and returns null.
                                    var mPropertyInfo = typeof(T).GetProperty(reader.GetName(i));

                                    // A NULL in a bool? property becomes false instead of null.
                                    if (mPropertyInfo.PropertyType == typeof(bool?) && eValue == null)
                                    {
                                        eValue = false;
                                    }

                                    if (mPropertyInfo.PropertyType == typeof(DateTime) || mPropertyInfo.PropertyType == typeof(DateTime?))
                                    {
                                        if (reader[i] != DBNull.Value)
                                        {
                                            // Date text is read with the pt-BR format, so the day
                                            // comes before the month. A NULL date stays null.
                                            eValue = Convert.ToDateTime(eValue.ToString(), CultureInfo.GetCultureInfo("pt-BR").DateTimeFormat).ToDateTime();
                                        }
                                    }

                                    if (mPropertyInfo.PropertyType == typeof(TimeSpan) || mPropertyInfo.PropertyType == typeof(TimeSpan?))
                                    {
                                        // A NULL stays null, as for dates.
                                        if (reader[i] != DBNull.Value)
                                        {
                                            // Text such as "01:30:00" parses to one hour thirty
                                            // minutes.
                                            eValue = TimeSpan.Parse(reader[i].ToString());
                                        }
                                    }

                                    // A NULL in a decimal? property becomes 0 instead of null.
                                    if (mPropertyInfo.PropertyType == typeof(decimal?) && eValue == null)
                                    {
                                        eValue = 0m;
                                    }

                                    mPropertyInfo.SetValue(item, eValue, null);
                                }

                                ctr.Add(item);
                                counter++;
                            }
                        }
                    }
                }
                // A query with no rows gives an empty list; only an error gives null.
                return ctr;
            }
            catch (Exception ex)
            {
                this.EscreverLog(SQLQuery, ex.Message, "ListT");
                return null;
            }

        }

        /// <summary>
        /// Esta função grava o log em arquivo de texto (LogError.txt) na pasta do aplicativo
        /// </summary>
        /// <param name="SQL"> Comando SQL executado </param>
        /// <param name="MessageError"> Mensagem de Erro </param>
        /// <param name="Metodo"> Nome do Método que esta escrevendo o erro</param>
        public void EscreverLog(string SQL = "", string MessageError = "", string Metodo = "")
        {
            // Appends to LogError.txt in the database folder. Each entry is a separator, the time
            // and method name, the message and the SQL text.
            sqldbLocation = "/sdcard/VirtualStore/";
            string logPath = Path.Combine(sqldbLocation, "LogError.txt");
            // AppendText creates the file if it is missing and otherwise writes at its end.
            StreamWriter sw = File.AppendText(logPath);
            sw.WriteLine("==============================================================================================================");
            sw.WriteLine(System.DateTime.Now.ToString() + " - Metodo > " + Metodo);
            sw.WriteLine("Error Message: " + MessageError);
            sw.WriteLine("CommandText: " + SQL);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// True only for a closed Nullable&lt;T&gt; such as int?, and false for int, string or
        /// null.
        /// </summary>
        private bool IsNullableType(Type type)
        {
            return type != null && type.IsGenericType
                && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

        /// <summary>
        /// Serve para DELETE, UPDATE, INSERT, USADO PARA UMA LINHA APENAS.
        /// </summary>
        /// <param name="SQLQuery"> Comando SQL Desejado</param>
        /// <param name="ExecuteScalar"> A realizar a função de ExecuteScalar() no comando</param>
        /// <param name="valores"> Values given apart from the text: @p0, @p1... are valores[0], valores[1]...</param>
        public object myExecute(string SQLQuery, bool ExecuteScalar = false, params object[] valores)
        {
            try
            {
                using (IDbConnection conn = new SqliteConnection(string.Format("Data Source={0};Version=3;FailIfMissing=True;", sqldbPath)))
                {
                    conn.Open();
                    using (IDbCommand cmd = conn.CreateCommand())
                    {
                        cmd.Connection = conn;
                        // A ";" is added to the end, and the text may already hold several
                        // statements separated by ";".
                        cmd.CommandText = SQLQuery + ";";
                        // Values are bound by position. For example, "UPDATE X SET A=@p0 WHERE
                        // B=@p1" with valores 5 and 7 binds 5 to @p0 and 7 to @p1.
                        for (int i = 0; i < valores.Length; i++)
                        {
                            cmd.Parameters.Add(new SqliteParameter("@p" + i, valores[i]));
                        }

                        // ExecuteNonQuery gives the number of affected rows, boxed as an int;
                        // ExecuteScalar gives the first column of the first row.
                        return ExecuteScalar ? cmd.ExecuteScalar() : cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                this.EscreverLog(SQLQuery, ex.Message, "myExecute()");
                // Callers detect failure by checking whether the result's type is string.
                return "error: " + ex.Message;
            }
        }

        /// <summary>
        /// Cria Banco e todas as tabelas na pasta default. 
        /// </summary>
        public bool CriarDatabase()
        {
            try
            {
                // The old file is deleted first, so all earlier data is lost and the new database
                // starts empty.
                if (File.Exists(sqldbPath))
                {
                    File.Delete(sqldbPath);
                }
                SqliteConnection.CreateFile(sqldbPath);
                this.CreateTables();
                return true;
            }
            catch (Exception ex)
            {
                this.EscreverLog("Criando database", ex.Message, "CriarDataBase()");
                return false;
            }
        }

        /// <summary>
        /// Cria as tabelas no Banco de Dados padrão.
        /// </summary>
        public bool CreateTables()
        {
            try
            {
                List<string> sql = new List<string>();

                // One statement per entity, built by mField from a new instance of that type; the
                // list order is the order in which they run.
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<Endereco>(new Endereco()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<EnderecoTipo>(new EnderecoTipo()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<FormasPgto>(new FormasPgto()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<Produtos>(new Produtos()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<ProdutosTBPrecoCab>(new ProdutosTBPrecoCab()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<ProdutosTBPrecoDet>(new ProdutosTBPrecoDet()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<ProdutosFamilia>(new ProdutosFamilia()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<ProdutosCategorias>(new ProdutosCategorias()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<Usuarios>(new Usuarios()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<UsuariosFuncao>(new UsuariosFuncao()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<VendasCab_Operacoes>(new VendasCab_Operacoes()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<VendasCab>(new VendasCab()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<VendasDet>(new VendasDet()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<Vendasz_Crediario>(new Vendasz_Crediario()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<Mesas>(new Mesas()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<Pessoas>(new Pessoas()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<PessoasTipo>(new PessoasTipo()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<PessoasFamilia>(new PessoasFamilia()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<UFs>(new UFs()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<cidades>(new cidades()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<Contas01VM>(new Contas01VM()));
                sql.Add(new DTO.AcessoDados.mField().GenerateSQLite<Produtos_MatPrimaComposicao>(new Produtos_MatPrimaComposicao()));

                // Statements run in list order. The first one whose result is a string stops the
                // loop and returns false, leaving the tables already created in place and skipping
                // the rest.
                for (int i = 0; i < sql.Count; i++)
                {
                    Type resultado = myExecute(sql[i]).GetType();

                    if (resultado == typeof(string))
                    {
                        return false;
                    }
                }

                // These two ALTER statements add columns to Produtos after the loop, and their
                // results are not checked, so a failure here still returns true.
                myExecute("ALTER TABLE Produtos ADD Estoque DECIMAL");
                myExecute("ALTER TABLE Produtos ADD Qtd DECIMAL");

                return true;
            }
            catch (Exception ex)
            {
                this.EscreverLog("Criando Tabelas", ex.Message, "CreateTables()");
                return false;
            }
        }

    }
}

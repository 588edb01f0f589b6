// Stand-in for the Android host (not the real Android API): Android.Database and
// Android.Database.Sqlite. SQLiteDatabase hands on to Mono.Data.Sqlite on the same file; a
// query's rows are read at once into the cursor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace Android.Database
{
    /// <summary>
    /// Imitates Android's SQLite API over Mono.Data.Sqlite. RawQuery copies every row into a
    /// list-backed cursor before returning. That cursor converts cells itself when asked for
    /// strings or numbers.
    /// </summary>
    public interface ICursor : IDisposable
    {
        int Count { get; }
        int ColumnCount { get; }
        int Position { get; }
        bool IsAfterLast { get; }
        bool MoveToFirst();
        bool MoveToNext();
        bool MoveToPosition(int position);
        string GetColumnName(int columnIndex);
        int GetColumnIndex(string columnName);
        bool IsNull(int columnIndex);
        string GetString(int columnIndex);
        int GetInt(int columnIndex);
        long GetLong(int columnIndex);
        float GetFloat(int columnIndex);
        double GetDouble(int columnIndex);
        void Close();
    }

    /// <summary>Thrown when a cursor is read outside its rows.</summary>
    public class CursorIndexOutOfBoundsException : Exception
    {
        public CursorIndexOutOfBoundsException(string message) : base(message) { }
    }
}

namespace Android.Database.Sqlite
{
    public class SQLiteException : Exception
    {
        public SQLiteException(string message, Exception inner) : base(message, inner) { }
    }

    [Flags]
    public enum DatabaseOpenFlags { OpenReadwrite = 0, OpenReadonly = 1, CreateIfNecessary = 0x10000000 }

    public sealed class SQLiteDatabase : Java.Lang.Object
    {
        readonly SqliteConnection conexao;

        SQLiteDatabase(string path, bool criar)
        {
            if (!criar && !File.Exists(path)) throw new SQLiteException("unable to open database file: " + path, null);
            Path = path;
            conexao = new SqliteConnection("Data Source=" + path + ";Version=3;");
            conexao.Open();
        }

        public string Path { get; }

        public bool IsOpen { get { return conexao.State == System.Data.ConnectionState.Open; } }

        public static SQLiteDatabase OpenDatabase(string path, ICursorFactory factory, DatabaseOpenFlags flags)
        {
            // OpenReadonly is ignored and the factory is unused here, so the file always opens
            // read-write, unlike Android, which opens such a database read-only.
            return new SQLiteDatabase(path, (flags & DatabaseOpenFlags.CreateIfNecessary) != 0);
        }

        public static SQLiteDatabase OpenOrCreateDatabase(string path, ICursorFactory factory)
        {
            return new SQLiteDatabase(path, true);
        }

        /// <summary>Runs a query; selectionArgs bind its '?' parameters in order.</summary>
        public ICursor RawQuery(string sql, string[] selectionArgs)
        {
            try
            {
                using (var cmd = Comando(sql, selectionArgs))
                using (var leitor = cmd.ExecuteReader())
                {
                    var nomes = new string[leitor.FieldCount];
                    for (int i = 0; i < nomes.Length; i++) nomes[i] = leitor.GetName(i);
                    var linhas = new List<object[]>();
                    while (leitor.Read())
                    {
                        var linha = new object[nomes.Length];
                        for (int i = 0; i < linha.Length; i++) linha[i] = Celula(leitor, i);
                        linhas.Add(linha);
                    }
                    // All rows are read at once here, unlike Android, whose cursor fills its
                    // window from the query as it moves.
                    return new Cursor(nomes, linhas);
                }
            }
            catch (SqliteException e) { throw new SQLiteException(e.Message, e); }
        }

        /// <summary>The cell's value; text that Mono.Data.Sqlite cannot convert to its declared type stays text.</summary>
        static object Celula(SqliteDataReader leitor, int i)
        {
            try { return leitor.GetValue(i); }
            catch (Exception)
            {
                try { return leitor.GetString(i); }
                catch (Exception) { return null; }
            }
        }

        public void ExecSQL(string sql) { ExecSQL(sql, null); }

        public void ExecSQL(string sql, object[] bindArgs)
        {
            try
            {
                using (var cmd = Comando(sql, bindArgs)) cmd.ExecuteNonQuery();
            }
            catch (SqliteException e) { throw new SQLiteException(e.Message, e); }
        }

        SqliteCommand Comando(string sql, object[] args)
        {
            // Android throws IllegalStateException here, not InvalidOperationException.
            if (!IsOpen) throw new InvalidOperationException("attempt to re-open an already-closed object: SQLiteDatabase: " + Path);
            var cmd = conexao.CreateCommand();
            cmd.CommandText = sql;
            if (args != null)
                foreach (var a in args) cmd.Parameters.Add(new SqliteParameter { Value = a ?? DBNull.Value });
            return cmd;
        }

        public void Close() { conexao.Close(); }

        protected override void Dispose(bool disposing) { conexao.Dispose(); }

        public interface ICursorFactory { }

        sealed class Cursor : Java.Lang.Object, ICursor
        {
            readonly string[] nomes;
            readonly List<object[]> linhas;

            public Cursor(string[] nomes, List<object[]> linhas)
            {
                this.nomes = nomes;
                this.linhas = linhas;
                Position = -1;
            }

            public int Count { get { return linhas.Count; } }
            public int ColumnCount { get { return nomes.Length; } }
            public int Position { get; private set; }
            public bool IsAfterLast { get { return Position >= linhas.Count; } }

            public bool MoveToPosition(int position)
            {
                Position = Math.Max(-1, Math.Min(position, linhas.Count));
                return Position >= 0 && Position < linhas.Count;
            }

            public bool MoveToFirst() { return MoveToPosition(0); }
            public bool MoveToNext() { return MoveToPosition(Position + 1); }

            public string GetColumnName(int columnIndex) { return nomes[columnIndex]; }
            public int GetColumnIndex(string columnName) { return Array.IndexOf(nomes, columnName); }

            object Valor(int coluna)
            {
                if (Position < 0 || Position >= linhas.Count)
                    throw new Android.Database.CursorIndexOutOfBoundsException("Index " + Position + " requested, with a size of " + linhas.Count);
                var v = linhas[Position][coluna];
                return v is DBNull ? null : v;
            }

            public bool IsNull(int columnIndex) { return Valor(columnIndex) == null; }

            public string GetString(int columnIndex)
            {
                var v = Valor(columnIndex);
                // A blob is decoded as UTF-8 text here, unlike Android, whose getString throws for
                // a BLOB column.
                if (v is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])v);
                if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                return v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
            }

            double Numero(int coluna)
            {
                var v = Valor(coluna);
                if (v == null) return 0;
                if (v is string)
                {
                    double d;
                    return double.TryParse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
                }
                if (v is bool) return (bool)v ? 1 : 0;
                if (v is DateTime || v is byte[]) return 0;
                return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            }

            public int GetInt(int columnIndex) { return unchecked((int)(long)Numero(columnIndex)); }
            public long GetLong(int columnIndex) { return (long)Numero(columnIndex); }
            public float GetFloat(int columnIndex) { return (float)Numero(columnIndex); }
            public double GetDouble(int columnIndex) { return Numero(columnIndex); }

            public void Close() { linhas.Clear(); }
        }
    }
}

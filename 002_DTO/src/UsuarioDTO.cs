/*
 * Stores and looks up users and their functions. InsertFuncoes and InsertList each delete their
 * table's rows before inserting the new list, and InsertList sends batches of up to 301 rows.
 * Autenticar matches on name and password and inner-joins UsuariosFuncao to fill funcaoUsuario. A
 * user whose CodigoFuncao has no matching function row is therefore not returned.
 */
using DTO.AcessoDados;
using Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
namespace DTO
{
    public class UsuarioDTO
    {
        public bool InsertFuncoes(List<Entidades.UsuariosFuncao> obj)
        {
            // Unlike InsertList, there is no try/catch here, so exceptions from CommandSQL or
            // mySQLite reach the caller.
            new mySQLite().myExecute("DELETE FROM UsuariosFuncao",false);
            var sql = CommandSQL.InsertListString<Entidades.UsuariosFuncao>(obj);
            var objc = new mySQLite().myExecute(sql,false);
            if (objc.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public bool InsertList(List<Entidades.Usuarios> itens)
        {
            try
            {
                apagarRegistros();
                var idx = 0;
                var itensGerar = new List<Entidades.Usuarios>();
                for (int i = 0; i < itens.Count; i++)
                {
                    idx += 1;
                    itensGerar.Add(itens[i]);
                    // A batch is sent after its 301st item. For example, 650 users go out as 301,
                    // 301 and 48.
                    if (idx > 300)
                    {
                        var sql2 = CommandSQL.InsertListString<Entidades.Usuarios>(itensGerar);
                        var obj2 = new mySQLite().myExecute(sql2,false);
                        if(obj2.GetType()==typeof(String))
                        {
                            return false;
                        }
                        idx = 0;
                        itensGerar.Clear();
                    }
                }

                if (idx > 0)
                {
                    var sql = CommandSQL.InsertListString<Entidades.Usuarios>(itensGerar);
                    var obj = new mySQLite().myExecute(sql,false);
                    if (obj.GetType() == typeof(String))
                    {
                        return false;
                    }
                }
                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public bool apagarRegistros()
        {
            var obj = new mySQLite().myExecute(string.Concat("DELETE FROM Usuarios"),false);
            if (obj.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public Entidades.Usuarios Select(string CampoC, string ValorC)
        {
            // CampoC and ValorC are inserted as raw SQL, so text values must come with their
            // quotes.
            string sql2 = string.Format("SELECT * FROM Usuarios WHERE {0}={1}", CampoC, ValorC);
            var obj = new mySQLite().ListT<Entidades.Usuarios>(sql2);
            if (obj != null && obj.Count > 0)
            {
                return obj[0];
            }
            return null;
        }
        public Entidades.Usuarios Autenticar(string usuario,string senha)
        {
            // Single quotes are doubled in both values. The password is upper-cased before the
            // comparison, so the stored senha must be upper case to match. A null usuario becomes
            // empty, but a null senha throws on ToUpper.
            string sql2 = string.Format("SELECT U.*, UF.Nome AS funcaoUsuario FROM Usuarios AS U INNER JOIN UsuariosFuncao AS UF ON UF.Codigo=U.CodigoFuncao WHERE U.nome='{0}' AND U.senha='{1}'", (usuario ?? "").Replace("'", "''"), senha.ToUpper().Replace("'", "''"));
            var obj = new mySQLite().ListT<Entidades.Usuarios>(sql2);
            if (obj != null)
            {
                // Returns the first matching row, or null when there is none.
                if (obj.Count != 0)
                {
                    return obj[0];
                }
            }
            return null;
        }
        public List<Entidades.Usuarios> SelectList(string CampoC, string Operador, string ValorC)
        {
            // Field, operator and value are joined with nothing between them, as in
            // UF_DTO.SelectList.
            string sql = string.Format("SELECT * FROM Usuarios WHERE {0}{1}{2}", CampoC, Operador, ValorC);
            return new mySQLite().ListT<Entidades.Usuarios>(sql);
        }
    
    }
}

/*
 * Reads and replaces the ProdutosFamilia table through mySQLite. InsertList clears the table and
 * inserts the list in one statement. Select looks up one family by code or by name and turns any
 * exception into null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DTO.AcessoDados;
using Extensions;
namespace DTO
{
    public class ProdutoFamiliaDTO
    {
        public List<Entidades.ProdutosFamilia> Todos()
        {
            // Returns every row, with no Excluido filter.
            return new mySQLite().ListT<Entidades.ProdutosFamilia>("SELECT * FROM ProdutosFamilia");
        }
        public bool InsertList(List<Entidades.ProdutosFamilia> familias)
        {
            try
            {
                apagarRegistros();
                var sql = CommandSQL.InsertListString<Entidades.ProdutosFamilia>(familias);
                var obj = new mySQLite().myExecute(sql,false);
                if (obj.GetType() == typeof(String))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public bool apagarRegistros()
        {
            var obj = new mySQLite().myExecute(string.Concat("DELETE FROM ProdutosFamilia"),false);
            if (obj.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public Entidades.ProdutosFamilia Select(int Codigo = 0, string Nome = "")
        {
            try
            {
                // The filter is on Codigo unless Nome is non-empty, in which case the name
                // replaces it. With both defaults the query asks for Codigo=0.
                string _ifs = " Codigo=" + Codigo.ToString();
                if (Nome.Length > 0)
                {
                    // Single quotes in Nome are doubled so the name stays one literal.
                    _ifs = string.Format(" Nome='{0}'", Nome.Replace("'", "''"));
                }
                var listselect = new mySQLite().ListT<Entidades.ProdutosFamilia>("SELECT * FROM ProdutosFamilia WHERE " + _ifs);
                // Only the first match is returned, and null when there is none.
                return (listselect.Count == 0) ? null : listselect[0];
            }
            catch (Exception ex)
            {
                var m = ex.Message;
                return null;
            }
        }
    }
}

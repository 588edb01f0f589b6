using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DTO.AcessoDados;
using Extensions;
namespace DTO
{
    public class ProdutoCategoriasDTO
    {
        public List<Entidades.ProdutosCategorias> Todos(int CodFamilia = 0,string nomeCat="")
        {
            StringBuilder Sql = new StringBuilder()
                .Append("SELECT Codigo, Nome FROM ProdutosCategorias ")
                .Append("WHERE (Excluido IS NULL) ")
                .Append(CodFamilia == 0 ? "" : " AND CodFamilia=" + CodFamilia.ToString())
                .Append(nomeCat.Length == 0 ? "" : string.Format(" AND Nome='{0}'",nomeCat.Replace("'", "''")))
                .Append(" ORDER BY Nome");
            return new mySQLite().ListT<Entidades.ProdutosCategorias>(Sql.ToString());
        }
        public bool apagarRegistros()
        {
            var obj = new mySQLite().myExecute(string.Concat("DELETE FROM ProdutosCategorias"),false);
            // A string result from myExecute marks a failed statement; any other result counts as
            // success.
            if (obj.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public bool InsertList(List<Entidades.ProdutosCategorias> categorias)
        {
            try
            {
                apagarRegistros();
                var sql = CommandSQL.InsertListString<Entidades.ProdutosCategorias>(categorias);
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

    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using DTO.AcessoDados;
using Extensions;

namespace DTO
{
    public class ProdutoTBPrecoDetDTO
    {
        public List<Entidades.ProdutosTBPrecoDet> Todos(int codigoCab, int CodigoProduto = 0)
        {
            if (codigoCab == 0)
            {
                return null;
            }
            // A CodigoProduto of 0 or less adds no filter, so every row of that price table comes
            // back.
            string SqlCodProduto = (CodigoProduto > 0) ? " AND CodigoProduto=" + CodigoProduto.ToString() : "";

            return new mySQLite().ListT<Entidades.ProdutosTBPrecoDet>("SELECT * FROM ProdutosTBPrecoDet WHERE CodigoCab=" + codigoCab.ToString() + SqlCodProduto);
        }
        public Entidades.ProdutosTBPrecoDet Select(int codigoCab, int CodigoProduto = 0)
        {
            if (codigoCab == 0)
            {
                return null;
            }
            // Select always filters on CodigoProduto, so its default of 0 matches only rows whose
            // CodigoProduto is 0.
            string sql2 = string.Format("SELECT * FROM ProdutosTBPrecoDet WHERE CodigoCab={0} AND CodigoProduto={1}", codigoCab, CodigoProduto);
            var obj = new mySQLite().ListT<Entidades.ProdutosTBPrecoDet>(sql2);
            // Returns the first matching row, or null when the list is empty.
            if (!obj.Count.Equals(0))
            {
                return obj[0];
            }
            return null;
        }
        public bool InsertList(List<Entidades.ProdutosTBPrecoDet> TBD)
        {
            try
            {
                apagarRegistros();
                var idx = 0;
                var itensGerar = new List<Entidades.ProdutosTBPrecoDet>();
                for (int i = 0; i < TBD.Count; i++)
                {
                    idx += 1;
                    itensGerar.Add(TBD[i]);
                    // A batch is sent after its 301st item. For example, 700 items go out as 301,
                    // 301 and 98. Rows from batches sent before a failure stay inserted.
                    if (idx > 300)
                    {
                        var sql2 = CommandSQL.InsertListString<Entidades.ProdutosTBPrecoDet>(itensGerar);
                        var obj2 = new mySQLite().myExecute(sql2,false);
                        if (obj2.GetType() == typeof(String))
                        {
                            return false;
                        }
                        idx = 0;
                        itensGerar.Clear();
                    }
                }
                // With an empty list nothing is inserted and the result is true, which leaves the
                // table cleared.
                if (idx > 0)
                {
                    var sql = CommandSQL.InsertListString<Entidades.ProdutosTBPrecoDet>(itensGerar);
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
            var obj = new mySQLite().myExecute(string.Concat("DELETE FROM ProdutosTBPrecoDet"),false);
            if (obj.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}

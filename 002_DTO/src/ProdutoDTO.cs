/*
 * Reads and writes the Produtos table, joining ProdutosTBPrecoDet to attach a price from the
 * chosen price table. InsertList deletes every row, inserts the items in batches and then runs one
 * Estoque UPDATE per item. AtualizarCampoEstoque reads each order XML file in a folder and
 * subtracts each line's rounded quantity from the matching product's stock, loading the product
 * through Select first. Select and SelectCampo return only the first joined row, or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DTO.AcessoDados;
using Extensions;


namespace DTO
{
    public class ProdutoDTO
    {
        public void AtualizarCampoEstoque()
        {
            // Lists every file in the fixed orders folder; the loop then keeps only paths
            // containing ".xml".
            string[] files = System.IO.Directory.GetFiles("/sdcard/VirtualStore/Pedidos");
            for (int i = 0; i < files.Length; i++)
            {
                if (files[i].Contains(".xml"))
                {
                    Entidades.Complex.Pedido pedido = Helpers.XMLHelper.LerXML<Entidades.Complex.Pedido>(new Entidades.Complex.Pedido(), files[i]);
                    pedido.det.ForEach(x => {
                        Entidades.Produtos produto = Select(x.CodigoProduto);
                        // A product with no row in price table 2 comes back null from Select and
                        // is skipped. The return only leaves the lambda for this order line.
                        if (produto == null)
                            return;
                        // QtdCom is rounded before the subtraction. For example, stock 10 and
                        // QtdCom 2.6 give 10 - 3 = 7.
                        produto.Estoque = produto.Estoque - Math.Round(x.QtdCom);
                        // Estoque is not one of the fields Update writes, so it gets its own
                        // UPDATE, as in InsertList.
                        new mySQLite().myExecute("UPDATE Produtos SET Estoque=@p0 WHERE Codigo=@p1", false, produto.Estoque, produto.Codigo);
                    });
                }
            }
        }
        public bool Update(Entidades.Produtos obj)
        {
            var sql = CommandSQL.UpdateString<Entidades.Produtos>(obj);
            var ret = new mySQLite().myExecute(sql,false);
            if (ret.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public bool InsertList(List<Entidades.Produtos> itens)
        {
            try
            {
                // The table is emptied first, so on success it holds only the passed items.
                apagarRegistros();
                var idx = 0;
                var itensGerar = new List<Entidades.Produtos>();

                // One Estoque UPDATE per item is collected here. These run only after every batch
                // is inserted, because the rows must exist for the WHERE Codigo match to hit.
                List<string> _updateEstoque = new List<string>();
                for (int i = 0; i < itens.Count; i++)
                {
                    idx += 1;
                    itensGerar.Add(itens[i]);
                    // Estoque goes through TrocaVirgula before being placed into the SQL text.
                    _updateEstoque.Add(string.Format("UPDATE Produtos SET Estoque={0} WHERE Codigo={1}; ", itens[i].Estoque.TrocaVirgula(), itens[i].Codigo));
                    // idx counts the pending batch and is checked after adding, so a batch is sent
                    // at 601 items. For example, 1,500 items go out as 601, 601 and a final 298.
                    if (idx > 600)
                    {
                        var sql2 = CommandSQL.InsertListString<Entidades.Produtos>(itensGerar);
                        var obj2 = new mySQLite().myExecute(sql2,false);
                        if (obj2.GetType() == typeof(String))
                        {
                            return false;
                        }
                        idx = 0;
                        itensGerar.Clear();
                    }
                }

                // Sends the leftover batch. With an empty list idx stays 0 and nothing is
                // inserted.
                if (idx > 0)
                {
                    var sql = CommandSQL.InsertListString<Entidades.Produtos>(itensGerar);
                    var obj = new mySQLite().myExecute(sql,false);
                    if (obj.GetType() == typeof(String))
                    {
                        return false;
                    }
                }
                
                // Each UPDATE runs in its own myExecute call and its result is not checked, so the
                // method returns true whatever these return.
                for (int x = 0; x < itens.Count; x++)
                {
                    new mySQLite().myExecute(_updateEstoque[x],false);
                }
                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Lists names of the raw materials in CodProduto's composition. Produtos is joined on
        /// Comp.CodigoMatPrima, so nomeProduto is the material's name rather than the product's.
        /// Comp rows with Excluido set are left out.
        /// </summary>
        public List<Entidades.Produtos_MatPrimaComposicao> ObterMateriaPrima(int CodProduto = 0)
        {
            StringBuilder Sql = new StringBuilder()
            .Append("SELECT P.Nome AS nomeProduto ")
            .Append(" FROM Produtos AS P INNER JOIN ")
            .Append(" Produtos_MatPrimaComposicao AS Comp ON P.Codigo = Comp.CodigoMatPrima ")
            .AppendFormat(" WHERE (Comp.Excluido IS NULL) AND CodigoProduto = {0} ", CodProduto);
           return new mySQLite().ListT<Entidades.Produtos_MatPrimaComposicao>(Sql.ToString());
        }
        public List<Entidades.Produtos> SelectList(string Nome = "", int CodFamilia = 0,int CodCategoria=0, int CodTabPreco = 2, bool ItemCriadoPorSistema = false,string OutrosCriterios="")
        {
            // Sql collects only the optional AND clauses, and each filter is skipped at its zero,
            // false or empty value. OutrosCriterios is appended as given, so it must begin with
            // its own AND.
            StringBuilder Sql = new StringBuilder();
            if (CodFamilia > 0)
            {
                Sql.Append(" AND P.CodFamilia=").Append(CodFamilia);
            }
            if (CodCategoria > 0)
            {
                Sql.Append(" AND P.CodCategoria=").Append(CodCategoria);
            }
            if (Nome.Length > 0)
            {
                Sql.Append(" AND P.Nome LIKE '%").Append(Nome.Replace("'", "''")).Append("%' ");
            }
            // With the default CodTabPreco of 2, only that price table's rows are joined. Passing
            // 0 drops the filter, so a product appears once per price table it is listed in.
            if (CodTabPreco > 0)
            {
                Sql.Append(" AND TBD.CodigoCab=" + CodTabPreco.ToString());
            }
            if (ItemCriadoPorSistema)
            {
                Sql.Append(" AND P.ItemCriadoPorSistema = 1");
            } 
            if (OutrosCriterios.Length > 0)
            {
                Sql.Append(OutrosCriterios);
            }


            string _parteUm = new StringBuilder()
             .Append("SELECT P.*, TBD.Valor as valorVenda, TBD.CodigoCab AS CodTabPreco FROM Produtos AS P INNER JOIN ")
             .Append("ProdutosTBPrecoDet AS TBD ON TBD.CodigoProduto=P.Codigo ")
             .Append("WHERE (P.Excluido IS NULL) ")
             .Append(Sql).ToString();
            return new mySQLite().ListT<Entidades.Produtos>(_parteUm + " ORDER BY P.Nome");
        }
        public Entidades.Produtos Select(int CodProduto, int CodTabPreco = 2)
        {
            if (CodProduto == 0)
            {
                return null;
            }
            string strProduto = " AND P.Codigo=" + CodProduto;

            StringBuilder Sql = new StringBuilder()
                .Append("SELECT P.*, TBD.Valor as valorVenda FROM Produtos AS P INNER JOIN ")
                .Append("ProdutosTBPrecoDet AS TBD ON TBD.CodigoProduto=P.Codigo ")
                .Append("WHERE TBD.CodigoCab=" + CodTabPreco.ToString())
                .Append(strProduto);
            var obj = new mySQLite().ListT<Entidades.Produtos>(Sql.ToString());
            if (obj == null || obj.Count == 0)
            {
                return null;
            }
            else
            {
                return obj[0];
            }
        }
        public Entidades.Produtos SelectCampo(string Campo, string Valor)
        {
            // Campo and Valor are inserted as raw SQL text, so a text Valor must carry its own
            // quotes. The price table is fixed at 2.
            string Sql = string.Format("SELECT P.*, TBD.Valor as valorVenda FROM Produtos AS P INNER JOIN " +
                               "ProdutosTBPrecoDet AS TBD ON TBD.CodigoProduto=P.Codigo " +
                               "WHERE TBD.CodigoCab=2 AND {0}={1}", Campo, Valor);
            var obj = new mySQLite().ListT<Entidades.Produtos>(Sql);
            if (obj == null)
            {
                return null;
            }
            else if (obj.Count == 0)
            {
                return null;
            }
            return obj[0];
        }
        public bool apagarRegistros()
        {
            var obj = new mySQLite().myExecute(string.Concat("DELETE FROM Produtos"),false);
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

using System.Collections.Generic;
using Entidades;
using DTO.AcessoDados;
using Extensions;
using System.Text;
using System;

namespace DTO
{
    public class VendasDetDTO
    {
        /// <summary>
        /// Cadastra uma VendasDet na tabela VendasDet e retorna objeto Entidades.VendasDet
        /// </summary>
        /// <returns> Entidades.VendasDet </returns>
        public VendasDet Insert(VendasDet det)
        {
            // The next key is MAX(Codigo)+1 over all rows, soft-deleted ones included, so a
            // cancelled item's key is never reused. ConsultaMax returns 0 on an empty table, so
            // the first item gets 1; it returns -1 on failure, which gives 0 here.
            det.Codigo = obterMaxCodigo();
            string SQL = CommandSQL.InsertString(det);

            mySQLite sql = new mySQLite();

            // myExecute returns a string only when the command threw; any other return type,
            // whatever the affected-row count, counts as success.
            if (sql.myExecute(SQL).GetType() == typeof(string))
            {
                return null;
            }
            else
            {
                // The item is read back so that values filled in by the database come back to the
                // caller. nomeProduto is not a stored column, so it is copied over by hand.
                var detResult = Select(det.Codigo);
                detResult.nomeProduto = det.nomeProduto;
                return detResult;
            }
        }

        /// <summary>
        /// Deleta os itens vendidos de um pedido
        /// </summary>
        /// <param name="CodigoCab"> Codigo da Venda </param>
        public bool apagarRegistros(int CodigoCab = 0)
        {
            // This is a soft delete: it sets Cancelado and keeps the rows. Every total and select
            // in this class then filters on "Cancelado IS NULL". With the default 0, only items
            // whose CodigoCab is 0 are marked.
            string QueryDelet = string.Format(@"UPDATE VendasDet SET Cancelado=1 WHERE CodigoCab= " + CodigoCab, "");
            mySQLite sql = new mySQLite();

            if (sql.myExecute(QueryDelet).GetType() == typeof(string))
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Retorna um itens vendidos SELECIONADO PELO SeqItem
        /// </summary>
        /// <param name="codigoCab"> Codigo da Venda </param>
        /// <param name="seqItem"> Sequencia do item vendido </param>
        /// <returns> List(Entidades.VendasDet) </returns>
        public List<VendasDet> SelectPorSeqItem(int codigoCab = 0, int seqItem = 0)
        {
            string SQLQuery = "";
            SQLQuery = string.Format("SELECT * FROM VendasDet WHERE CodigoCab={0} AND SeqItem={1} ", codigoCab, seqItem);

            mySQLite sql = new mySQLite();
            return sql.ListT<VendasDet>(SQLQuery);
        }

        /// <summary>
        /// Deleta um item vendido de um pedido pelo SeqItem e CodigoCab,
        /// ou todos os itens do pedido apenas pelo CodigoCab.
        /// </summary>
        /// <param name="CodigoCab"> Codigo da Venda </param>
        /// <param name="seqItem"> Sequencia do item vendido </param>
        public bool Delete(int CodigoCab = 0, int seqItem = 0)
        {
            string QueryDelet = "";

            // SeqItem numbers the items within one sale, so an item is found by both. If both
            // are 0, the text is empty and only ";" is executed.
            if (seqItem > 0)
            {
                QueryDelet = string.Format(@"UPDATE VendasDet SET Cancelado=1 WHERE SeqItem={0} AND CodigoCab={1}", seqItem, CodigoCab);
            }
            else if (CodigoCab > 0)
            {
                QueryDelet = string.Format(@"UPDATE VendasDet SET Cancelado=1 WHERE CodigoCab={0}", CodigoCab);
            }

            mySQLite sql = new mySQLite();

            if (sql.myExecute(QueryDelet).GetType() == typeof(string))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool UpdatePorCodigo(int Codigo, string Obs)
        {
            string SQLQuery = string.Empty;

            // Doubling single quotes keeps the SQL literal intact when the text contains an
            // apostrophe. A null note is stored as an empty string.
            SQLQuery = string.Format(@"UPDATE VendasDet SET OBS = '{0}' WHERE Codigo = {1}", (Obs ?? "").Replace("'", "''"), Codigo);

            mySQLite sql = new mySQLite();

            if (sql.myExecute(SQLQuery).GetType() == typeof(string))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public VendasDet Update(VendasDet det)
        {
            string SQL = CommandSQL.UpdateString(det);

            mySQLite sql = new mySQLite();

            if (sql.myExecute(SQL).GetType() == typeof(string))
            {
                return null;
            }
            else if (det.Cancelado == true)
            {
                return det;
            }
            else
            {
                return Select(det.Codigo);
            }
        }

        public bool MudaQtd(int CodigoPk, decimal QtdNova)
        {
            string QuerySQL = string.Empty;

            // Qtd and QtdCom always get the same value. The decimal goes through TrocaVirgula, as
            // in AtualizaDesconto.
            QuerySQL = string.Format("UPDATE VendasDet SET Qtd = {0}, QtdCom = {0} WHERE Codigo = {1}"
                , QtdNova.TrocaVirgula(), CodigoPk);

            mySQLite sql = new mySQLite();

            if (sql.myExecute(QuerySQL).GetType() == typeof(string))
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// An empty table gives 1.
        /// </summary>
        public int obterMaxCodigo()
        { return new mySQLite().ConsultaMax("VendasDet", "Codigo") + 1; }

        public bool InsertList(List<VendasDet> itens)
        {
            string SQL = CommandSQL.InsertListString(itens);

            mySQLite sql = new mySQLite();

            if (sql.myExecute(SQL).GetType() == typeof(string))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool UpdateRet(List<VendasDet> det)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < det.Count; i++)
            {
                // This only fills rows whose Codigo is still NULL, matching each one by sale and
                // product. Each statement fills one row, the first still pending, so two pending
                // rows for the same product take the two items' Codigos in turn.
                sb.AppendFormat(@"UPDATE VendasDet SET Agora = '{0}', Codigo = {1} WHERE rowid = (SELECT rowid FROM VendasDet WHERE CodigoCab = {2} AND CodigoProduto = {3} AND (Codigo IS NULL) ORDER BY rowid LIMIT 1); ",
                    (Convert.ToString(det[i].Agora) ?? "").Replace("'", "''"), det[i].Codigo, det[i].CodigoCab, det[i].CodigoProduto);
            }

            string QuerySQL = sb.ToString();

            mySQLite sql = new mySQLite();

            if (sql.myExecute(QuerySQL).GetType() == typeof(string))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool UpdatePK(int CodigoAntigo, int CodigoNovo, int CodCabNovo)
        {
            // This moves the item to its new key and its new sale in one step. If CodigoNovo
            // already exists, there will be two rows with that key.
            string QuerySQL = string.Format("UPDATE VendasDet SET Codigo={0}, CodigoCab={1} WHERE Codigo={2}", CodigoNovo, CodCabNovo, CodigoAntigo);

            mySQLite sql = new mySQLite();

            if (sql.myExecute(QuerySQL).GetType() == typeof(string))
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        public VendasDet Select(int CodigoPK)
        {
            // A cancelled row returns null, just as a missing one does.
            string SQLQuery =
                "SELECT * FROM VendasDet " +
                "WHERE (Cancelado IS NULL) AND Codigo=" + CodigoPK;

            mySQLite sql = new mySQLite();
            List<VendasDet> vd = sql.ListT<VendasDet>(SQLQuery);

            if (vd != null && vd.Count > 0)
            {
                return vd[0];
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Retorna todas os itens vendidos pelo código de cabeçalho
        /// </summary>
        /// <param name="CodigoCab"> Codigo da venda </param>
        /// <returns> List(Entidades.VendasDet) </returns>
        public List<VendasDet> SelectList(int CodigoCab)
        {
            // The inner join drops any item whose product is missing from Produtos, so those items
            // never show up in the list even though they still count in the totals.
            string SQLQuery =
                "SELECT P.Nome AS nomeProduto, vDet.* FROM VendasDet As vDet " +
                "INNER JOIN Produtos AS P ON vDet.CodigoProduto=P.Codigo " +
                "WHERE (vDet.Cancelado IS NULL) AND vDet.CodigoCab=" + CodigoCab + " ORDER BY vDet.Codigo ";

            mySQLite sql = new mySQLite();
            return sql.ListT<VendasDet>(SQLQuery);
        }

        /// <summary>
        /// Atualiza em massa o Desconto de cada item Vendido,  do pedido,
        /// automaticamente atualiza a coluna TotalItem
        /// </summary>
        /// <param name="obj"> List de itens do pedido </param>
        /// <returns> bool </returns>
        public bool AtualizaDesconto(List<VendasDet> obj)
        {
            StringBuilder sb = new StringBuilder();

            for (int counter = 0; counter < obj.Count; counter++)
            {
                // Discounts are kept as positive numbers here and stored negated. Example:
                // TotalItem 50 with Desconto 5 (or -5) is saved as Desconto=-5, TotalItem=45.
                if (obj[counter].Desconto < 0)
                {
                    obj[counter].Desconto = Math.Abs(obj[counter].Desconto);
                }

                // This subtracts from whatever TotalItem the object holds right now. Calling the
                // method twice with the same list subtracts the discount twice.
                decimal totalItem = obj[counter].TotalItem - obj[counter].Desconto;

                sb.AppendFormat(@"UPDATE VendasDet SET Desconto=-{0}, TotalItem={1} WHERE Codigo={2}; ",
                    obj[counter].Desconto.TrocaVirgula(), totalItem.TrocaVirgula(), obj[counter].Codigo);
            }

            string QuerySQL = sb.ToString();

            mySQLite sql = new mySQLite();

            if (sql.myExecute(QuerySQL).GetType() == typeof(string))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Calcula o sub total de um pedido
        /// </summary>
        /// <param name="codigoCab"> Codigo da Venda </param>
        /// <returns> decimal </returns>
        public decimal obterSubTotalPedido(int codigoCab)
        {
            // A NULL sum, meaning no active items, goes to ToDecimalAndroid. When Consulta fails,
            // it returns false rather than a number.
            string SQLQuery =
                "SELECT SUM(Qtd * Venda) FROM VendasDet " +
                "WHERE (Cancelado IS NULL) AND CodigoCab=" + codigoCab;

            mySQLite sql = new mySQLite();
            return sql.Consulta(SQLQuery).ToDecimalAndroid();
        }

        /// <summary>
        /// Calcula o total de desconto de um pedido
        /// </summary>
        /// <param name="codigoCab"> Codigo da Venda </param>
        /// <returns> decimal </returns>
        public decimal obterDescontoTotalPedido(int codigoCab)
        {
            // AtualizaDesconto stores Desconto as a negative number, so this sum is normally zero
            // or less.
            string SQLQuery =
                "SELECT SUM(Desconto) FROM VendasDet " +
                "WHERE (Cancelado IS NULL) AND CodigoCab=" + codigoCab;

            mySQLite sql = new mySQLite();
            return sql.Consulta(SQLQuery).ToDecimalAndroid();
        }


        /// <summary>
        /// Calcula o total de acréscimo de um pedido
        /// </summary>
        /// <param name="codigoCab"> Codigo da Venda </param>
        /// <returns> decimal </returns>
        public decimal obterAcrescimoTotalPedido(int codigoCab)
        {
            string SQLQuery =
                "SELECT SUM(Acrescimo) FROM VendasDet " +
                "WHERE (Cancelado IS NULL) AND CodigoCab=" + codigoCab;

            mySQLite sql = new mySQLite();
            return sql.Consulta(SQLQuery).ToDecimalAndroid();
        }

    }
}

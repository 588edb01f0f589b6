using Entidades;
using DTO.AcessoDados;
using System.Collections.Generic;
using Extensions;
using System;
using System.Reflection;

namespace DTO
{
    public class Vendasz_CrediarioDTO
    {
        public bool Insert(Vendasz_Crediario obj)
        {
            try
            {
                // obterCodigoMax gives 0 on an empty table, so the first installment gets 1. On
                // failure it gives -1, which makes the key 0.
                obj.Codigo = obterCodigoMax() + 1;

                string SQL = CommandSQL.InsertString(obj);
                if (new mySQLite().myExecute(SQL).GetType() == typeof(string))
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

        /// <summary>
        /// Deleta as parcelas de um pedido
        /// </summary>
        /// <param name="CodigoCab"> Codigo da Venda </param>
        public bool apagarRegistros(int CodigoCab = 0)
        {
            // This is a soft delete through Excluido, and it matches the "Excluido IS NULL"
            // filters in the selects below.
            string QuerySQL = string.Format(@"UPDATE Vendasz_Crediario SET Excluido=1 WHERE CodigoCab={0}", CodigoCab);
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
        /// Atualiza o código primário da parcela
        /// </summary>
        /// <param name="CodigoAtual"> Codigo atual da parcela </param>
        /// <param name="CodigoNovo"> Novo cógio que a parcela deve receber </param>
        public bool UpdatePK(int CodigoAtual, int CodigoNovo)
        {
            try
            {
                string QuerySQL = string.Format("UPDATE Vendasz_Crediario SET Codigo={0} WHERE Codigo={1}", CodigoNovo, CodigoAtual);

                if (new mySQLite().myExecute(QuerySQL).GetType() == typeof(string))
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

        /// <summary>
        /// Deleta uma parcela pelo seu Codigo ou todas as parcelas de um pedido
        /// apenas em um por vez.
        /// </summary>
        /// <param name="CodigoPK"> Codigo primário da parela </param>
        /// <param name="CodigoCab"> Codigo da venda</param>
        public bool Delete(int CodigoPK = 0, int CodigoCab = 0)
        {
            string QuerySQL = "";

            // CodigoCab wins only when it is not zero. With both arguments at 0, the rows with
            // Codigo 0 are marked.
            if (CodigoCab == 0)
            {
                QuerySQL = "UPDATE Vendasz_Crediario SET Excluido=1 WHERE Codigo=" + CodigoPK;
            }
            else
            {
                QuerySQL = "UPDATE Vendasz_Crediario SET Excluido=1 WHERE CodigoCab=" + CodigoCab;
            }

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
        /// Retorna o ultimo código primário da Vendasz_Crediario
        /// </summary>
        public int obterCodigoMax() => new mySQLite().ConsultaMax("Vendasz_Crediario", "Codigo");


        /// <summary>
        /// Retorna todas as parcelas de uma venda selecionadas pela obs, usado na tela PDV
        /// </summary>
        /// <param name="obs"> Obs de codigo de operção, usado na tela de crediário </param>
        /// <returns> List(Vendasz_Crediario) </returns>
        public List<Vendasz_Crediario> SelectList(string obs = "")
        {
            // A null obs throws here, before the try block is reached. An empty obs returns an
            // empty list and never touches the database.
            if (obs.Length == 0)
            {
                return new List<Vendasz_Crediario>();
            }

            try
            {
                // The inner join with FormasPgto hides installments whose FormaPgto is not in that
                // table.
                string SQLQuery =
                    string.Format("SELECT FP.Nome AS Forma_Pgto, VZC.* FROM Vendasz_Crediario AS VZC INNER JOIN FormasPgto AS FP ON FP.Codigo=VZC.FormaPgto WHERE (VZC.Excluido IS NULL) AND VZC.OBS='{0}' ORDER BY VZC.Codigo", obs.Replace("'", "''"));

                mySQLite sql = new mySQLite();
                return sql.ListT<Vendasz_Crediario>(SQLQuery);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Deleta as parcelas de um pedido usado na sincronização antes de atualizar
        /// </summary>
        /// <param name="obs"> Obs de codigo de operção, usado na tela de crediário </param>
        public bool DeleteSincronizar(string obs = "")
        {
            try
            {
                // This is a physical delete, not the Excluido flag: it removes the rows, cancelled
                // ones too, so that synced data can replace them.
                string QueryDelet = string.Format(@"DELETE FROM Vendasz_Crediario WHERE OBS='{0}'", (obs ?? "").Replace("'", "''"));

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
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Retorna todas as parcelas de uma venda
        /// </summary>
        /// <param name="CodigoCab"> Codigo da Venda</param>
        /// <returns> List(Vendasz_Crediario) </returns>
        public List<Vendasz_Crediario> SelectList(int CodigoCab)
        {
            if (CodigoCab == 0)
            {
                return new List<Vendasz_Crediario>();
            }

            try
            {
                string SQLQuery =
                    string.Format("SELECT FP.Nome AS Forma_Pgto, VZC.* FROM Vendasz_Crediario AS VZC INNER JOIN FormasPgto AS FP ON FP.Codigo=VZC.FormaPgto WHERE (VZC.Excluido IS NULL) AND VZC.CodigoCab={0} ORDER BY VZC.Codigo", CodigoCab);

                mySQLite sql = new mySQLite();
                return sql.ListT<Vendasz_Crediario>(SQLQuery);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public bool Update(string campo, string value, int codigoCab)
        {
            if (string.IsNullOrEmpty(campo))
            {
                return false;
            }

            // The column name cannot be passed as a parameter, so it is checked against the public
            // properties of Vendasz_Crediario. The name actually written is the property's own
            // spelling, never the caller's text.
            PropertyInfo coluna = typeof(Vendasz_Crediario).GetProperty(campo, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (coluna == null)
            {
                return false;
            }

            // A null value is written as SQL NULL. Any other value is written as a quoted text
            // literal.
            string valor = value == null ? "NULL" : "'" + value.Replace("'", "''") + "'";

            string SQLQuery = string.Format("UPDATE Vendasz_Crediario SET {0}={1} WHERE CodigoCab={2}", coluna.Name, valor, codigoCab);

            // myExecute reports a failed update by returning a string.
            return new mySQLite().myExecute(SQLQuery).GetType() != typeof(string);
        }

        public bool UpdateCodigoCab(int codigoCabTemp, int codigoCabServer)
        {
            // This moves installments from a temporary sale number to the server's number. It
            // should run before any lookup by the new CodigoCab.
            string SQLQuery = string.Format("UPDATE Vendasz_Crediario SET CodigoCab={0} WHERE CodigoCab={1}", codigoCabServer, codigoCabTemp);

            return new mySQLite().myExecute(SQLQuery).GetType() != typeof(string);
        }
    }
}

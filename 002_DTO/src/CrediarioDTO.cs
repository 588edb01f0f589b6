/*
 * Applies customer payments to instalment rows and keeps the local Contas01VM and
 * Vendasz_Crediario tables in step, mostly through SQL text run by mySQLite. inserePgtoCrediario
 * finds the open title row and inserts the payment row. It then walks the open instalments with
 * obterParcelaEmAberto, raising each TotalPago and saving it through Update and
 * CommandSQL.UpdateString. InsertList replaces the whole Contas01VM table and renumbers Codigo
 * from 1, and the query methods read titles and totals back. A string result from myExecute is
 * treated as failure.
 */
using System;
using System.Collections.Generic;
using Entidades;
using Extensions;
using DTO.AcessoDados;
using ModelView;

namespace DTO
{
    public class CrediarioDTO
    {
        /// <summary>
        /// Records one payment entry and applies it to the unpaid instalments of the account,
        /// oldest first, what exceeds one going on to the next. A zero caixa or zero transaction
        /// code is rejected before anything is written.
        /// </summary>
        public retornoPagamento inserePgtoCrediario(Vendasz_Crediario itemPgto, int codigoTransacao, int CodigoCaixa, bool RecriarContas = false)
        {
            if (CodigoCaixa == 0)
            {
                return retornoPagamento.CaixaFechado;
            }
            if (codigoTransacao == 0)
            {
                return retornoPagamento.SemCodigoTransacao;
            }

            // With no open title row, nothing is written.
            Vendasz_Crediario itemPgtoPrinc = ObterTituloCrediario(itemPgto.CodigoCab);
            if (itemPgtoPrinc == null)
            {
                return retornoPagamento.NaoEncontrouParcela;
            }

            // vrPgtoTotal holds the part of this payment still to be applied; the loop below
            // spends it down.
            decimal vrPgtoTotal = itemPgto.Valor;
            decimal vrPagoAcumulado = valorPagoCrediario(itemPgtoPrinc.CodigoCab);

            // The payment row points at the title through CodigoDet. It is inserted before any
            // instalment changes, so a later failure return leaves it in place, along with any
            // instalments already updated.
            Vendasz_Crediario item = new Vendasz_Crediario
            {
                CodigoOperacao = itemPgto.CodigoOperacao,
                CodigoDet = itemPgtoPrinc.Codigo,
                CodigoCab = itemPgtoPrinc.CodigoCab,
                DataPgto = itemPgto.DataPgto,
                Valor = itemPgto.Valor,
                FormaPgto = itemPgto.FormaPgto,
                CodigoCaixa = CodigoCaixa,
                CodigoUsuario = itemPgto.CodigoUsuario,
                CodigoEmpresa = 1,
                CodigoTransacao = codigoTransacao
            };

            if (!new Vendasz_CrediarioDTO().Insert(item))
            {
                return retornoPagamento.ErroVZC;
            }


            // Example: a payment of 150 against two unpaid instalments of 100 first raises the
            // oldest to 100 paid, leaving 50. It then raises the next to 50 paid and stops. A zero
            // or negative payment skips the loop and still returns TudoOK.
            while (vrPgtoTotal > 0)
            {
                ModelView.Contas01VM ParcelaAtivaConta = obterParcelaEmAberto(itemPgto.CodigoCab);
                if (ParcelaAtivaConta == null)
                {
                    return retornoPagamento.NaoEncontrouParcela;
                }

                decimal vrAPagar = ParcelaAtivaConta.TotalTitulo - ParcelaAtivaConta.TotalPago;

                if (vrPgtoTotal <= vrAPagar)
                {
                    // Only operation codes 2 and 3 raise TotalPago. With any other code the amount
                    // is still consumed and the instalment is written back unchanged.
                    if (itemPgto.CodigoOperacao == 2)
                    {
                        ParcelaAtivaConta.TotalPago += vrPgtoTotal;
                    }
                    if (itemPgto.CodigoOperacao == 3)
                    {
                        ParcelaAtivaConta.TotalPago += vrPgtoTotal;
                    }
                    vrPgtoTotal = 0;
                }
                else
                {
                    if (itemPgto.CodigoOperacao == 2)
                    {
                        ParcelaAtivaConta.TotalPago += vrAPagar;
                    }
                    if (itemPgto.CodigoOperacao == 3)
                    {
                        ParcelaAtivaConta.TotalPago += vrAPagar;
                    }
                    // The instalment is paid off and the excess goes on to the next open one.
                    vrPgtoTotal = vrPgtoTotal - vrAPagar;
                    vrAPagar = 0;
                }

                // Each instalment is saved before the next open one is queried, because
                // obterParcelaEmAberto reads TotalPago from the table.
                if (!Update(ParcelaAtivaConta))
                {
                    return retornoPagamento.ErroContasUpdate;
                }
            }
            return retornoPagamento.TudoOK;
        }

        public bool Insere(ModelView.Contas01VM obj)
        {
            string strComando = CommandSQL.InsertString<ModelView.Contas01VM>(obj);
            var x = new mySQLite().myExecute(strComando, false);
            if (x.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the instalment back by Codigo, which UpdateString turns into the WHERE key.
        /// </summary>
        private bool Update(ModelView.Contas01VM ParcelaConta)
        {
            string strComando = CommandSQL.UpdateString<Contas01VM>(ParcelaConta);
            var x = new mySQLite().myExecute(strComando, false);
            if (x.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }

        public Vendasz_Crediario ObterTituloCrediario(int codigoCab)
        {
            // The title is the first row for the account that has no payment date and a FormaPgto
            // of 3 or 4.
            string strComando = $"SELECT * FROM Vendasz_Crediario WHERE (DataPgto IS NULL) AND (FormaPgto=3 OR FormaPgto=4) AND CodigoCab=" + codigoCab;
            List<Vendasz_Crediario> Lista = new mySQLite().ListT<Vendasz_Crediario>(strComando);
            if (Lista != null && Lista.Count > 0)
            {
                return Lista[0];
            }
            return null;
        }

        public decimal valorPagoCrediario(int CodigoCab)
        {
            // A zero code returns 0 without running a query.
            if (CodigoCab == 0)
            {
                return 0;
            }
            // Sums only payment rows (CodigoOperacao 2) that are not excluded, are tied to a title
            // and have a date. IFNULL turns an empty sum into 0.
            string strComando = "SELECT IFNULL(SUM(Valor), 0) AS Valor FROM Vendasz_Crediario WHERE CodigoOperacao=2 AND (Excluido IS NULL) AND (CodigoDet IS NOT NULL) AND (DataPgto IS NOT NULL) AND CodigoCab= " + CodigoCab;
            return new mySQLite().myExecute(strComando, true).ToDecimalAndroid();
        }

        private Contas01VM obterParcelaEmAberto(int codigoCab)
        {
            // Picks the open instalment with the lowest Codigo: one whose
            // TotalPago is still below its TotalTitulo.
            string strComando = string.Format("SELECT * FROM Contas01VM WHERE Codigo=(SELECT MIN(Codigo) FROM Contas01VM WHERE TotalPago<TotalTitulo AND CodigoCab={0})", codigoCab.ToString());

            // A null or empty query result is reported as no open instalment.
            List<Contas01VM> Lista = new mySQLite().ListT<Contas01VM>(strComando);
            if (Lista != null && Lista.Count > 0)
            {
                return Lista[0];
            }
            return null;
        }


        /// <summary>
        /// Empties the table first without checking whether the delete worked. It then sets each
        /// caller object's Codigo to its position plus one, so 650 accounts get Codigo 1 to 650 and
        /// are sent in batches of 301, 301 and 48.
        /// </summary>
        public bool InsertList(List<Contas01VM> contas)
        {
            try
            {
                this.apagarRegistros();

                int contTotal = 0;
                List<Contas01VM> listaItem = new List<Contas01VM>();
                for (int i = 0; i < contas.Count; i++)
                {
                    contas[i].Codigo = i + 1;
                    contTotal++;
                    listaItem.Add(contas[i]);
                    if (contTotal > 300)
                    {
                        string strComando = CommandSQL.InsertListString<Contas01VM>(listaItem);
                        var result = new mySQLite().myExecute(strComando, false);
                        if (result.GetType() == typeof(string))
                        {
                            return false;
                        }
                        listaItem.Clear();
                        contTotal = 0;
                    }
                }

                if (contTotal > 0)
                {
                    string strComando = CommandSQL.InsertListString<Contas01VM>(listaItem);
                    var result = new mySQLite().myExecute(strComando, false);
                    if (result.GetType() == typeof(string))
                    {
                        return false;
                    }
                    listaItem.Clear();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A Codigo above zero narrows the list to that one title. The default CodClientePK of 0
        /// filters on CodPessoaDestina = 0.
        /// </summary>
        public List<Contas01VM> carregaTitulos(int CodClientePK = 0, int Codigo = 0)
        {
            string strTituloPendete = "";
            if (Codigo > 0)
            {
                strTituloPendete = " AND Codigo = " + Codigo;
            }
            string strComando = $"SELECT * FROM Contas01VM WHERE CodPessoaDestina = {CodClientePK}" + strTituloPendete;
            return new mySQLite().ListT<Contas01VM>(strComando);
        }

        /// <summary>
        /// Sets TotalPago to the given total rather than adding to it.
        /// </summary>
        public bool updateConta(decimal valorPago, int CodigoPK)
        {
            string strComando = string.Format("UPDATE Contas01VM SET TotalPago={0} WHERE Codigo={1}", valorPago.TrocaVirgula(), CodigoPK);
            var x = new mySQLite().myExecute(strComando, false);
            if (x.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes every Contas01VM row.
        /// </summary>
        public bool apagarRegistros()
        {
            var x = new mySQLite().myExecute("DELETE FROM Contas01VM", false);
            if (x.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Outcomes of inserePgtoCrediario. Only TudoOK means that every step succeeded.
        /// </summary>
        public enum retornoPagamento
        {
            ErroVZC, ErroContasUpdate, ErroContasInsert, TudoOK, NaoEncontrouParcela, CaixaFechado, SemCodigoTransacao
        }
    }
}

/*
 * Row for a list of issued invoices. ItemSelecionado holds a selection flag and Icone holds an
 * untyped value. The other members describe one invoice: header code, type, series, number,
 * protocol, date, total, operation, key, status and nature of operation.
 */
#region

using System;

#endregion

namespace Entidades.NFE
{
    public class NFe_Emitidas
    {
        public bool ItemSelecionado { get; set; }
        public int CodigoCab { get; set; }
        public string TipoNotaE { get; set; }
        public int SerieNota { get; set; }
        public int NumeroNotaE { get; set; }
        public string NumProtAut { get; set; }
        public DateTime? DataVenda { get; set; }
        public decimal TotalNF { get; set; }
        public int CodigoOperacao { get; set; }
        public string ChaveAcesso { get; set; }
        public string Status { get; set; }
        public Object Icone { get; set; }
        public string NaturezaOperacao { get; set; }
    }
}

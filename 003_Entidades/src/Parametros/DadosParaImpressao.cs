/*
 * Print settings passed as one object: copies, printer name, layout model, document name and
 * printer type.
 */
using System;


namespace Entidades.Parametros
{
    public class DadosParaImpressao
    {
        public short Copias { get; set; }
        public String PrinterName { get; set; }
        public ModeloImpressaoVenda ModeloImpressao { get; set; }
        public String NomeDocumento { get; set; }
        public TipoImpressora TipoImpressao { get; set; }
    }
}

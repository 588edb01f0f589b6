/*
 * Row for one invoice with its access key, number, status, customer, total, gross weight and
 * destination data, deriving from NotifyBase. Only NumeroNFe, StatusNFe, Cliente, TotalNF and
 * PesoBruto pass their setters through the inherited SetProperty with a private backing field;
 * every other property, including ItemSelecionado and the destination fields, is a plain
 * auto-property.
 */
namespace ModelView
{
    public class MDFeNotas : NotifyBase
    {
        private int _numeroNFe;
        private string _statusNFe;
        private string _cliente;
        private decimal _totalNF;
        private decimal _pesoBruto;

        public bool ItemSelecionado { get; set; }
        public int CodigoCab { get; set; }
        public string ChaveAcesso { get; set; }
        public int NumeroNFe { get => _numeroNFe; set => SetProperty(ref _numeroNFe, value); }
        public string StatusNFe { get => _statusNFe; set => SetProperty(ref _statusNFe, value); }
        public string Cliente { get => _cliente; set => SetProperty(ref _cliente, value); }
        public decimal TotalNF { get => _totalNF; set => SetProperty(ref _totalNF, value); }
        public string TpEmit { get; set; }
        public string TpAmb { get; set; }
        public string Serie { get; set; }
        public int nMDF { get; set; }
        public decimal PesoBruto { get => _pesoBruto; set => SetProperty(ref _pesoBruto, value); }

        //Informação dos muicipios que descarregará a carga:
        public int CodMunicipioPessoaDestina { get; set; }
        public int CodigoUFPessoaDestina { get; set; }
        public string CidadePessoaDestina { get; set; }

    }
}

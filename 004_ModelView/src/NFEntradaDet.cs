/*
 * Models one item line with change notification, holding a commercial-unit view (QtdCom, CustoCom)
 * and a tax-unit view (QtdTrib, CustoTrib) linked by a conversion factor. Setting CustoCom, QtdCom
 * or FatorConversao recomputes the tax-unit values from the stored factor. The ...Trib properties
 * convert the per-unit extras between the two views. CustoUnitFinal adds the per-tax-unit Frete,
 * Seguro, OutrasD, ICMS ST and IPI values to CustoTrib and subtracts the discount. Reading it,
 * ValorBCProduto or TotalProduto, or setting ML, also refreshes the stored sale price from the
 * margin, while setting ValorVendaUnit derives the margin back; assigning Entidades_Produtos
 * copies name, barcode and ICMS data by reflection.
 */
using System;

namespace ModelView
{
    public class NFEntradaDet : NotifyBase
    {
        #region Fields
        private int _seqItem;

        private long _codBarra;
        private string _produto;

        private string _unMedCom;
        private string _unMedTrib;

        private decimal _CustoCom;
        private decimal _QtdCom;
        private decimal _FatorConversao;
        private decimal _custoTrib;
        private decimal _qtdTrib;

        private decimal _valorUnitDesc;
        private decimal _valorUnitFrete;
        private decimal _valorUnitSeguro;
        private decimal _valorUnitOutrasD;
        /// <summary>
        /// Holds the discount already multiplied by the factor, so it is per commercial unit;
        /// ValorUnitDescTrib divides it back on read.
        /// </summary>
        private decimal _valorUnitDescTrib;

        private decimal _AliqIPI;
        /// <summary>
        /// IPI per commercial unit; the AliqIpi and ValorUnitIPI setters each rewrite both this and
        /// _AliqIPI so the rate and value stay in step.
        /// </summary>
        private decimal _ValorUnitIPI;

        private decimal _ValorUnitIcmsST;

        private decimal _ML;
        /// <summary>
        /// Besides its own setter, this is rewritten as a side effect whenever CustoUnitFinal,
        /// ValorBCProduto or TotalProduto is read or ML is set.
        /// </summary>
        private decimal _ValorVendaUnit;

        private object _Entidades_Produtos;
        private decimal _aliqICMS;
        private string _cstICMS;
        #endregion Fields

        #region Constructors
        public NFEntradaDet()
        {
            QtdCom = decimal.One;
            // Written to the field rather than the property, so the factor starts at one without
            // the setter recomputing QtdTrib and CustoTrib.
            _FatorConversao = decimal.One;
        }
        #endregion Constructors

        #region Properties

        public int SeqItem
        {
            get { return _seqItem; }
            set { SetProperty<int>(ref _seqItem, value); }
        }
        public long CodBarra
        {
            get { return _codBarra; }
            set { SetProperty<long>(ref _codBarra, value); }
        }
        public string Produto
        {
            get { return _produto; }
            set { SetProperty<string>(ref _produto, value); }
        }

        public string UnMedCom
        {
            get { return _unMedCom; }
            set
            {
                SetProperty<string>(ref _unMedCom, value);
            }
        }
        public string UnMedTrib
        {
            get { return _unMedTrib; }
            set
            {
                SetProperty<string>(ref _unMedTrib, value);
            }
        }

        public decimal CustoCom
        {
            get { return _CustoCom; }
            set
            {
                // Tests the stored factor, not the derived getter; e.g. a CustoCom of 24.00 with
                // factor 12 gives CustoTrib 2.00.
                if (_FatorConversao.Equals(decimal.One))
                {
                    CustoTrib = value;
                }
                else
                {
                    CustoTrib = value / _FatorConversao;
                }

                _CustoCom = value;
                OnPropertyChanged("CustoCom");
            }
        }
        /// <summary>
        /// While the stored factor is still zero (in the constructor) it copies the commercial
        /// quantity; after that it scales by the stored factor, e.g. 2 boxes times 12 gives 24.
        /// </summary>
        public decimal QtdCom
        {
            get { return _QtdCom; }
            set
            {
                if (_FatorConversao.Equals(decimal.Zero))
                {
                    QtdTrib = value;
                }
                else
                {
                    QtdTrib = value * _FatorConversao;
                }

                _QtdCom = value;
                OnPropertyChanged("QtdCom");
            }
        }

        public decimal FatorConversao
        {
            get
            {
                // Derived from the two quantities rather than read from _FatorConversao, with a
                // zero on either side taken as one; e.g. QtdTrib 24 over QtdCom 2 gives 12.
                decimal fator = (QtdTrib.Equals(decimal.Zero) ? decimal.One : QtdTrib) / (QtdCom.Equals(decimal.Zero) ? decimal.One : QtdCom);
                // The text comes from the current culture; when it contains ",000" the factor is
                // rounded to zero decimal places, e.g. 12,000 becomes 12.
                if (fator.ToString().Contains(",000"))
                {
                    fator = Math.Round(fator, 0);
                }
                return fator;
            }
            set
            {
                // Both derived values are rebuilt before the factor is stored; a zero value throws
                // at the division, so _FatorConversao never becomes zero here and the getters that
                // divide by it keep working.
                QtdTrib = QtdCom * value;
                CustoTrib = _CustoCom / value;
                _FatorConversao = value;
                OnPropertyChanged("FatorConversao");
            }
        }
        public decimal CustoTrib
        {
            get { return _custoTrib; }
            set { SetProperty<decimal>(ref _custoTrib, value); }
        }
        public decimal QtdTrib
        {
            get { return _qtdTrib; }
            set { SetProperty<decimal>(ref _qtdTrib, value); }
        }

        public decimal ValorUnitDesc
        {
            get { return _valorUnitDesc; }
            set { SetProperty<decimal>(ref _valorUnitDesc, value); }
        }
        public decimal ValorUnitFrete
        {
            get { return _valorUnitFrete; }
            set { SetProperty<decimal>(ref _valorUnitFrete, value); }
        }
        public decimal ValorUnitSeguro
        {
            get { return _valorUnitSeguro; }
            set { SetProperty<decimal>(ref _valorUnitSeguro, value); }
        }
        public decimal ValorUnitOutrasD
        {
            get { return _valorUnitOutrasD; }
            set { SetProperty<decimal>(ref _valorUnitOutrasD, value); }
        }

        public decimal ValorUnitDescTrib
        {
            // Reading divides by the stored factor; setting 0.10 with factor 12 stores 1.20, which
            // reads back as 0.10.
            get { return _valorUnitDescTrib / _FatorConversao; }
            set
            {
                _valorUnitDescTrib = value * FatorConversao;
                OnPropertyChanged("ValorUnitDescTrib");
            }
        }
        public decimal ValorUnitFreteTrib
        {
            // Frete, Seguro and OutrasD are stored per commercial unit; these Trib views divide by
            // the stored factor on read and write back through the base setters, so both names
            // change together.
            get { return ValorUnitFrete / _FatorConversao; }
            set
            {
                ValorUnitFrete = value * FatorConversao;
                OnPropertyChanged("ValorUnitFreteTrib");
            }
        }
        public decimal ValorUnitSeguroTrib
        {
            get { return ValorUnitSeguro / _FatorConversao; }
            set
            {
                ValorUnitSeguro = value * FatorConversao;
                OnPropertyChanged("ValorUnitSeguroTrib");
            }
        }
        public decimal ValorUnitOutrasDTrib
        {
            get { return ValorUnitOutrasD / _FatorConversao; }
            set
            {
                ValorUnitOutrasD = value * FatorConversao;
                OnPropertyChanged("ValorUnitOutrasDTrib");
            }

        }

        public decimal AliqIpi
        {
            get { return _AliqIPI; }
            set
            {
                // The rate is applied to the tax-unit cost, rounded to 6 places, then scaled to a
                // commercial unit: CustoTrib 1.00 at 6.5 gives 0.065, and times 12 gives 0.78.
                _ValorUnitIPI = (Math.Round((CustoTrib * value) / 100, 6)) * _FatorConversao;
                _AliqIPI = value;
                OnPropertyChanged("AliqIpi");
            }
        }
        public decimal ValorUnitIPI
        {
            get { return _ValorUnitIPI; }
            set
            {
                // Back-computes the rate from the per-commercial-unit IPI, to 2 places, e.g. 0.78
                // per box of 12 on a tax-unit cost of 1.00 gives 6.5. A zero cost is divided as if
                // it were one.
                var aliquota = Math.Round(value / _FatorConversao / (CustoTrib == decimal.Zero ? decimal.One : CustoTrib) * 100, 2);
                _AliqIPI = aliquota;
                _ValorUnitIPI = value;
                OnPropertyChanged("ValorUnitIPI");
            }
        }

        public decimal ValorIcmsUnitST
        {
            // Returns the stored ST total divided by QtdTrib, a zero QtdTrib taken as one.
            get { return _ValorUnitIcmsST / (QtdTrib.Equals(decimal.Zero) ? decimal.One : QtdTrib); }
            set { SetProperty<decimal>(ref _ValorUnitIcmsST, value); }
        }

        public decimal ValorUnitIPITrib
        {
            // Setting goes through the ValorUnitIPI setter, so the rate is back-computed as well.
            get { return ValorUnitIPI / _FatorConversao; }
            set
            {
                ValorUnitIPI = value * FatorConversao;
                OnPropertyChanged("ValorUnitIPITrib");
            }
        }
        public decimal CustoUnitFinal
        {
            get
            {
                // Every term is per tax unit; e.g. CustoTrib 2.00 plus IPI 0.13 and Frete 0.05
                // gives 2.18, and with ML 30 the sale price becomes 2.18 + 0.65 = 2.83, with no
                // change notification raised here.
                var res = Math.Round(CustoTrib + ((ValorUnitFreteTrib + ValorUnitOutrasDTrib + ValorIcmsUnitST + ValorUnitSeguroTrib + ValorUnitIPITrib) - ValorUnitDescTrib), 2);
                _ValorVendaUnit = res + Math.Round(res * _ML / 100, 2);
                return res;

            }
        }

        public decimal ValorBCProduto
        {
            get
            {
                _ValorVendaUnit =  CustoUnitFinal + Math.Round(CustoUnitFinal * _ML / 100,2);
                // IPI is taken out before scaling to the whole line: (2.18 - 0.13) x 24 = 49.20.
                return Math.Round((CustoUnitFinal - ValorUnitIPITrib) * QtdTrib, 2);
            }
        }
        public decimal ML
        {
            get { return _ML; }
            set
            {
                // The incoming value is used because _ML is only updated on the next line.
                _ValorVendaUnit = CustoUnitFinal + Math.Round(CustoUnitFinal * value / 100, 2);
                _ML = value;
                OnPropertyChanged("ML");
            }
        }
        public decimal ValorVendaUnit
        {
            get { return _ValorVendaUnit; }
            set
            {

                // Inverts the margin: a price of 2.83 over a cost of 2.18 is 129.82%, so ML
                // becomes 29.82. A price of 2.00 gives 8.26, which is positive, so ML becomes 0; a
                // zero cost is divided as one.
                var calculo = 100 - Math.Round(value / (CustoUnitFinal == decimal.Zero ? decimal.One : CustoUnitFinal) * 100, 2);
                _ML = calculo > decimal.Zero ? decimal.Zero : Math.Abs(calculo);
                _ValorVendaUnit = value;
                OnPropertyChanged("ValorVendaUnit");
            }
        }

        public object Entidades_Produtos
        {
            get { return _Entidades_Produtos; }
            set
            {
                // Matches on the runtime type's simple name; only that type supplies AliqICMS,
                // which must box a decimal, and CstIcms, where null is read as empty.
                if (value.GetType().Name.Equals("Produtos"))
                {
                    AliqICMS = (decimal)value.GetType().GetProperty("AliqICMS").GetValue(value);
                    CstIcms = (value.GetType().GetProperty("CstIcms").GetValue(value) ?? "").ToString();
                }
                // Any assigned object must expose Nome and a CodBarra whose text parses as a long;
                // a null value or a missing property throws, and because the field is set last it
                // keeps the previous object.
                this.Produto = value.GetType().GetProperty("Nome").GetValue(value).ToString();
                CodBarra = long.Parse(value.GetType().GetProperty("CodBarra").GetValue(value).ToString());
                _Entidades_Produtos = value;
            }
        }

        public  decimal AliqICMS
        {
            get { return _aliqICMS; }
            set { SetProperty<decimal>(ref _aliqICMS, value); } 
        }

        
        public  string CstIcms
        {
            get
            {
                return _cstICMS;
            }
            set { SetProperty<string>(ref _cstICMS, value); }
        }

        public object Entidades_Impostos {get;set;}
        public object Entidades_ImpostosVendaCupom {get;set;}

        #endregion Properties

        #region Methods
        public decimal TotalProduto
        {
            get
            {
                // Scales the per-tax-unit final cost back to commercial units and by QtdCom: 2.18
                // x 12 x 2 = 52.32. It also refreshes _ValorVendaUnit through CustoUnitFinal.
                return Math.Round(CustoUnitFinal * _FatorConversao * _QtdCom, 2);
            }          

        }
        #endregion Methods
    }
}

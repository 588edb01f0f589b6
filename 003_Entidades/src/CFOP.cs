/*
 * Holds a CFOP record and turns its comma-separated CstPermitido string into ListaCst, the
 * matching CSTIcms entries taken from a lookup list the caller supplies. The CstPermitido setter
 * does the work. Under the normal regime each code is looked up as written; under any other regime
 * each code is first expanded by CorrelacaoCSOSN into a group of codes. The lookup list and regime
 * must be set before CstPermitido, through the two-argument constructor or InicializaCst, because
 * the setter reads them.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Entidades
{

    public class CFOP
    {
        /// <summary>
        /// Lookup list that codes are matched against. AdicionaCst does nothing while it is null,
        /// as it is after the parameterless constructor.
        /// </summary>
        private List<CSTIcms> cstIcms { get; set; }
        private string _CstPermitido { get; set; }
        /// <summary>
        /// Regime code, compared with CodRegimeTributario.Normal to choose between direct lookup
        /// and CSOSN expansion.
        /// </summary>
        private int _CRT { get; set; }
        public CFOP()
        {
        }
        public CFOP(List<CSTIcms> ListaCstIcms, int CRT)
        {
            cstIcms = ListaCstIcms;
            _CRT = CRT;
            ListaCst = new List<CSTIcms>();
        }

        [Key]
        [Field(IsPrimaryKey = true)]
        public string CfopInt { get; set; }
        public string CfopExt { get; set; }
        public string CfopImp { get; set; }
        public string Descricao { get; set; }
        public string Grupo { get; set; }
        public string TipoMov { get; set; }
        public bool ST { get; set; }
        
        [Field(NotFieldTable = true)]
        public List<CSTIcms> ListaCst { get; private set; }

        public string CstPermitido
        {
            get
            {
                return _CstPermitido;
            }
            set
            {
                _CstPermitido = value;
                // A null value throws on Length here, which is why InicializaCst passes an empty
                // string instead. Spaces are removed before splitting, so "0, 20" gives "0" and
                // "20". Entries are appended to ListaCst without clearing it first.
                if (_CstPermitido.Length > 0)
                {
                    string[] str = value.Replace(" ", "").Split(',');
                    for (int i = 0; i < str.Length; i++)
                    {
                        // The normal regime adds each listed code as it stands; other regimes map
                        // each code to its CSOSN group through CorrelacaoCSOSN.
                        if (_CRT == (int)CodRegimeTributario.Normal)
                        {
                            AdicionaCst(str[i]);
                        }
                        else
                        {
                            if (ListaCst != null)
                            {
                                // Expansion runs only while ListaCst is still empty. Once the
                                // first listed code has added any entry, the later codes are
                                // skipped.
                                if (ListaCst.Count.Equals(0))
                                {
                                    string[] cst = CorrelacaoCSOSN(str[i]).Split(',');
                                    for (int j = 0; j < cst.Length; j++)
                                    { 
                                        AdicionaCst(cst[j]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Example: "20" maps to "101,103,300,400", and AdicionaCst then looks up each of those
        /// four codes. A number outside the listed cases throws "CST inválido", and a non-numeric
        /// entry fails in int.Parse.
        /// </summary>
        private string CorrelacaoCSOSN(string CstIcms)
        {
            if (CstIcms.Length == 0)
            {
                return "";
            }
            else
            {
                switch (int.Parse(CstIcms.Replace(" ", "")))
                {
                    case 0:
                    case 20:
                        return "101,103,300,400";
                    case 10:
                    case 30:
                    case 70:
                        return "201,202,203";
                    case 40:
                    case 41:
                        return "102,103,300,400";
                    case 50:
                    case 51:
                        return "102,300,400";
                    case 60:
                        return "500";
                    case 90:
                        return "900";
                    default: throw new System.Exception("CST inválido");
                }
            }
        }

        private void AdicionaCst(string CodigoCst)
        {
            if (cstIcms == null)
                return;
            // Codes absent from the lookup list are skipped without error. Because the argument is
            // parsed as an int, "07" matches Codigo 7, while an empty entry fails in int.Parse.
            var x = cstIcms.FirstOrDefault(l => l.Codigo == int.Parse(CodigoCst));
            if (x != null)
            {
                ListaCst.Add(x);
            }
            x = null;
        }

        /// <summary>
        /// ListaCst starts as a new empty list, so it holds only the codes that CstPermitido allows
        /// and the caller's lookup list is left as it is.
        /// </summary>
        public void InicializaCst(List<CSTIcms> ListaCstIcms, int CRT, string _CstPermitido)
        {
            cstIcms = ListaCstIcms;
            _CRT = CRT;
            ListaCst = new List<CSTIcms>();
            CstPermitido = _CstPermitido == null ? "" : _CstPermitido;
        }

    }
}

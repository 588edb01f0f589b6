/*
 * Cash check row per payment method; Total, Conferencia and Diferença are each set independently,
 * and image holds any object.
 */
using System;

namespace ModelView
{
    public class CaixaConferencia
    {
        public int Codigo { get; set; }
        public string FormaPgto { get; set; }
        public decimal Total { get; set; }
        public decimal Conferencia { get; set; }
        public decimal Diferença { get; set; }
        public bool Avista { get; set; }
        public Object image { get; set; }
    }
}

using System;

namespace GalvaVan.ModelsUI
{
    // Rows shown by myListView: one column per property, in this order. A property named img*
    // holds a drawable id as object, so it is drawn as an image.

    /// <summary>
    /// Product of the touch order grid: widths {0, 43, 0, 7, 12, 0, 0}; Estoque (column 3) shows
    /// how many are already in the order.
    /// </summary>
    public class Produto01
    {
        public int Codigo { get; set; }
        public string Produto { get; set; }
        public string CodEmpresa { get; set; }
        public decimal Estoque { get; set; }
        public decimal Preço { get; set; }
        public string Marca { get; set; }
        public string Familia { get; set; }
    }

    /// <summary>
    /// Category, flavour or topping: only Nome (column 2) is shown, with the icon in column 0
    /// where the grid gives it a width.
    /// </summary>
    public class ProdutoCat01
    {
        public object imgX { get; set; }
        public int Codigo { get; set; }
        public string Nome { get; set; }
    }

    /// <summary>
    /// Line of the order: note icon, name, quantity, total, minus and plus.
    /// </summary>
    public class PedidoItens01
    {
        public int SeqItem { get; set; }
        public object imgOBS { get; set; }
        public string Nome { get; set; }
        public decimal Qtde { get; set; }
        public decimal Total { get; set; }
        public object imgMenos { get; set; }
        public object imgMais { get; set; }
    }

    /// <summary>
    /// Row of the agenda; the table number and the booking code are hidden.
    /// </summary>
    public class Agenda
    {
        public string Horario { get; set; }
        public string Status { get; set; }
        public string Cliente { get; set; }
        public string Profissional { get; set; }
        public int NumeroMesa { get; set; }
        public int Codigo { get; set; }
    }

    /// <summary>
    /// Order in progress: its number (the header's Codigo), client and date.
    /// </summary>
    public class Pedido01
    {
        public int Numero { get; set; }
        public string Cliente { get; set; }
        public DateTime Data { get; set; }
    }
}

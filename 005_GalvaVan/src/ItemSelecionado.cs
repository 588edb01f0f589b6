/*
 * Event data naming a selected position by column and row index, and whether it is a column
 * header.
 */
using System;

namespace GalvaVan
{
    public class ItemSelecionado : EventArgs
    {
        public int ColumnIndex { get; private set; }
        public int RowIndex { get; private set; }
        /// <summary>
        /// Unlike the two indexes, this flag stays settable after construction.
        /// </summary>
        public bool IsColumnHeader { get; set; }
        private ItemSelecionado() { }

        public ItemSelecionado(int column, int row, bool isColumnHeader = false)
        {
            this.ColumnIndex = column;
            this.RowIndex = row;
            this.IsColumnHeader = isColumnHeader;
        }
    }
}

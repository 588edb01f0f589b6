using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Widget;

namespace GalvaVan.Helpers
{
    public static class ControlsHelper
    {
        /// <summary>
        /// Fills a Spinner with items separated by ';' and selects one; a first item, when given,
        /// goes before them.
        /// </summary>
        public static void SetAdapterStringSpinner(this Spinner spinner, Context contexto, string itensSeparadosPorPontoVirgula, int indiceSelecionado = 0, string primeiroItem = "")
        {
            List<string> itens = itensSeparadosPorPontoVirgula.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (primeiroItem.Length > 0)
                itens.Insert(0, primeiroItem);
            spinner.Adapter = new ArrayAdapter<string>(contexto, Android.Resource.Layout.SimpleSpinnerItem, itens);
            if (indiceSelecionado >= 0 && indiceSelecionado < itens.Count)
                spinner.SetSelection(indiceSelecionado);
        }
    }
}

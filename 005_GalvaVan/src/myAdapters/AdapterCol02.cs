using System.Collections.Generic;


using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace GalvaVan.myAdapters
{
    /// <summary>
    /// Fills rows that show a kitchen ingredient and its note.
    /// </summary>
    public class AdapterCol02 : BaseAdapter<Col02>
    {
        Android.App.Activity context;
        List<Col02> objList;
        public AdapterCol02(Android.App.Activity context, List<Col02> ObjList)
            : base()
        {
            this.context = context;
            objList = ObjList;
        }
        public override Col02 this[int position]
        {
            get { return objList[position]; }
        }
        public override int Count
        {
            get { return objList.Count; }
        }
        public override long GetItemId(int position)
        {
            return 0;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Rows are reused, so every field set here must be set again for every position.
            var view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ItemCozinhaDet, parent, false);
            var txtTitle = view.FindViewById<TextView>(Resource.Id.txtMatPrima);
            var txtValor = view.FindViewById<TextView>(Resource.Id.txtOBSMatPrima);

            txtTitle.Text = objList[position].myCol01;
            txtValor.Text = objList[position].myCol02;

            if(string.IsNullOrEmpty(objList[position].myCol02))
            {
                // An empty note shrinks the field to 20 pixels.
                txtValor.SetHeight(20);
            }
            else
            {
                // A reused row may still carry those 20 pixels: the field wraps its note again.
                txtValor.SetMinHeight(0);
                txtValor.SetMaxHeight(int.MaxValue);
            }

            return view;
        }
    }

    public class Col02
    {
        public string myCol01 { get; set; }//pode ser o nome da mat prima no caso do pedido da cozinha
        public string myCol02 { get; set; }//pode ser a obs da mat prima

    }
}

/*
 * Shows a non-cancelable alert when server communication fails and reports the user's choice to
 * waiting code. Either button sets the static flags, completes the shared TaskCompletionSource
 * with true or false, swaps in a fresh one for the next dialog, and closes the activity. Callers
 * must take the AguardaResposta task before the press, because a task obtained afterwards belongs
 * to the next dialog.
 */
using Android.App;
using Android.OS;
using System;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using System.Threading.Tasks;

namespace GalvaVan
{
    [Activity(Label = "actDialog")]
    public class actDialog : Activity
    {
        /// <summary>
        /// True only after "Repetir"; OnCreate resets it to false.
        /// </summary>
        public static Boolean ResultDialog;
        /// <summary>
        /// Set by either button press; OnCreate resets it.
        /// </summary>
        public static Boolean Respondeu;
        /// <summary>
        /// Completed with ResultDialog by the next button press, which puts a new one in its place
        /// for the next dialog; AguardaResposta hands out its task.
        /// </summary>
        private static TaskCompletionSource<object> resposta = new TaskCompletionSource<object>();
        private bool Perguntou;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Clears the previous dialog's answer so it is not read while this dialog is open.
            ResultDialog = false;
            Respondeu = false;
            var builder = new AlertDialog.Builder(this);
            builder.Create();
            builder.SetTitle("Atenção");
            builder.SetMessage("Falha ao comunicar com o servidor!");
            // Back press cannot dismiss the dialog, so the awaited task completes only through the
            // two buttons.
            builder.SetCancelable(false);
            builder.SetPositiveButton("Repetir", (c, d) => { Repetir(); });
            builder.SetNegativeButton("Cancelar", (c, d) => { Abortar(); });
            builder.Show();
            builder.ItemSelected += Builder_ItemSelected; ;
        }

        void Builder_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Respondeu = true;
        }

        void Repetir()
        {
            Respondeu = true;
            ResultDialog = true;
            // Exchange returns the old source, so the current awaiter receives true before the
            // activity closes.
            System.Threading.Interlocked.Exchange(ref resposta, new TaskCompletionSource<object>()).SetResult(ResultDialog);
            Finish();
        }

        void Abortar()
        {
            Respondeu = true;
            ResultDialog = false;
            System.Threading.Interlocked.Exchange(ref resposta, new TaskCompletionSource<object>()).SetResult(ResultDialog);
            Finish();
        }

        public static Task<object> AguardaResposta()
        {
            // Completes when the user presses a button of the dialog, with that choice.
            return resposta.Task;
        }

        protected override void OnResume()
        {
            base.OnResume();

        }
    }
}

/*
 * Lets the user edit the settings kept in config.xml. OnCreate reads the saved config into the
 * fields. The save button checks the address and port, then copies the fields onto a freshly read
 * config, so settings not shown on this screen keep their values. It then creates the app folders,
 * writes the file and restarts at the login.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Extensions;
using GalvaVan.Misc;

namespace GalvaVan
{
    /// <summary>
    /// Server configuration: address, port and IIS app name of the store's web server,
    /// screen density and panel height. Saving writes config.xml and starts the login again.
    /// </summary>
    [Activity(Label = "Configuração", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActConfig : Activity
    {
        EditText txtIp, txtPorta, txtAppName, txtDensidadeResolucao, txtAlturaPainel;
        CheckBox chkAtualizarMesas, chkImpressao;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.TelaConfig);

            txtIp = FindViewById<EditText>(Resource.Id.txtIp);
            txtPorta = FindViewById<EditText>(Resource.Id.txtPorta);
            txtAppName = FindViewById<EditText>(Resource.Id.txtAppName);
            txtDensidadeResolucao = FindViewById<EditText>(Resource.Id.txtDensidadeResolucao);
            txtAlturaPainel = FindViewById<EditText>(Resource.Id.txtAlturaPainel);
            chkAtualizarMesas = FindViewById<CheckBox>(Resource.Id.chkAtualizarMesas);
            chkImpressao = FindViewById<CheckBox>(Resource.Id.chkImpressao);

            // The config passed in starts with density 100 and panel height 30; the same values
            // are the fallbacks when saving.
            config cfg = new Miscelania().LerXML(new config { DensidadeResolucao = 100, alturaProdutos = 30 }, "");
            txtIp.Text = cfg.ipServidor;
            txtPorta.Text = cfg.porta;
            txtAppName.Text = cfg.nomeAppIIS;
            txtDensidadeResolucao.Text = cfg.DensidadeResolucao.ToString();
            txtAlturaPainel.Text = cfg.alturaProdutos.ToString();
            chkAtualizarMesas.Checked = cfg.StatusMesasOnline;
            chkImpressao.Checked = cfg.iconImpressora;

            // The version shown is the package's VersionName, read at run time.
            FindViewById<TextView>(Resource.Id.txtVersao).Text = "Versão: " + PackageManager.GetPackageInfo(PackageName, 0).VersionName;
            FindViewById<Button>(Resource.Id.btnSalvarConfig).Click += BtnSalvarConfig_Click;
        }

        private void BtnSalvarConfig_Click(object sender, EventArgs e)
        {
            // IsNumber accepts a comma or a dot, so "8080" passes while an empty or non-numeric
            // port stops the save.
            if (txtIp.Text.Trim().Length == 0 || !txtPorta.Text.IsNumber())
            {
                ExtensionMisc.AlertMsg("Atenção", "Informe o IP e a porta do servidor.", "OK", this, txtIp);
                return;
            }

            // The last user and password stay as they were.
            config cfg = new Miscelania().LerXML(new config(), "");
            cfg.ipServidor = txtIp.Text.Trim();
            cfg.porta = txtPorta.Text.Trim();
            cfg.nomeAppIIS = txtAppName.Text.Trim();
            // Numeric text goes through decimal and is then rounded to int: "150,7" gives 151, and
            // "1.234" (no comma, so the dot is decimal) gives 1.
            cfg.DensidadeResolucao = txtDensidadeResolucao.Text.IsNumber() ? txtDensidadeResolucao.Text.ToDecimalAndroid().ToObjectInt32() : 100;
            cfg.alturaProdutos = txtAlturaPainel.Text.IsNumber() ? txtAlturaPainel.Text.ToDecimalAndroid().ToObjectInt32() : 30;
            cfg.StatusMesasOnline = chkAtualizarMesas.Checked;
            cfg.iconImpressora = chkImpressao.Checked;

            InstalarAmbiente(false);
            new Miscelania().GravarXML(cfg);

            // Finish drops this screen, so going back from the login does not return here.
            StartActivity(new Intent(this, typeof(ActLogin)));
            Finish();
        }

        /// <summary>
        /// Creates the app's folders. It touches no screen,
        /// so the sync calls it on a plain new ActConfig().
        /// </summary>
        public void InstalarAmbiente(bool criarBanco)
        {
            // CreateDirectory also makes missing parent folders and leaves existing ones as they
            // are, so repeated calls change nothing.
            Directory.CreateDirectory("/sdcard/VirtualStore/Pedidos");
            Directory.CreateDirectory("/sdcard/VirtualStore/Imagens");
        }
    }
}

using System;
using System.Threading.Tasks;
using SELRAZO.AccesoDatos;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Runs the database backup to the path given (the default backup folder when there is none)
    /// while it shows its progress, and leaves the backup's result text in Resultado.
    /// </summary>
    public partial class drarolorBackupProgress : DevExpress.XtraEditors.XtraForm
    {
        public string Resultado = "";
        private readonly string RutaBackup;

        public drarolorBackupProgress(string pRutaBackup)
        {
            InitializeComponent();
            RutaBackup = pRutaBackup;
        }

        private async void drarolorBackupProgress_Shown(object sender, EventArgs e)
        {
            using (clsBackupDatabase backup = new clsBackupDatabase())
            {
                Resultado = await Task.Run(() => backup.RealizarBackupConProgreso(
                    avance => BeginInvoke(new Action(() => pbAvance.EditValue = avance)), RutaBackup));
            }
            Close();
        }
    }
}

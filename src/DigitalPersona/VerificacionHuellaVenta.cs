using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SELRAZO.Formularios;

namespace SELRAZO.DigitalPersona
{
    /// <summary>
    /// Identifies the student who buys by fingerprint: the finger placed on the reader is compared
    /// with the fingerprints enrolled for the students, and the first that matches gives the
    /// customer (gidcliente) and the student (gidestudiante). Both stay empty when the window is
    /// closed with no match.
    /// </summary>
    public partial class VerificacionHuellaVenta : Form, DPFP.Capture.EventHandler
    {
        public string gidcliente = "";
        public string gidestudiante = "";

        DPFP.Capture.Capture Capturador;
        DPFP.Verification.Verification Verificador = new DPFP.Verification.Verification();

        public VerificacionHuellaVenta()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Waits for the finger until it matches an enrolled student or the window is closed. The
        /// finger is compared with the students' enrolled fingerprints, not with the template
        /// given.
        /// </summary>
        public void Verify(DPFP.Template Template)
        {
            ShowDialog();
        }

        private void VerificacionHuellaVenta_Load(object sender, EventArgs e)
        {
            try
            {
                Capturador = new DPFP.Capture.Capture();
                Capturador.EventHandler = this;
                Capturador.StartCapture();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void VerificacionHuellaVenta_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Capturador != null) Capturador.StopCapture();
        }

        /// <summary>Compares the features of the finger with each enrolled fingerprint.</summary>
        private void Comparar(DPFP.Sample Sample)
        {
            DPFP.FeatureSet caracteristicas = ExtraerCaracteristicas(Sample);
            if (caracteristicas == null) return;

            DataTable dtHuellas = ReglasNegocio.clsClientes.SeleccionarHuellasEstudiantes();
            foreach (DataRow dr in dtHuellas.Rows)
            {
                if (!(dr["huellas"] is byte[])) continue;
                DPFP.Template template = new DPFP.Template(new MemoryStream((byte[])dr["huellas"]));
                DPFP.Verification.Verification.Result resultado = new DPFP.Verification.Verification.Result();
                Verificador.Verify(caracteristicas, template, ref resultado);
                if (resultado.Verified)
                {
                    gidcliente = dr["idcliente"].ToString();
                    gidestudiante = dr["idestudiante"].ToString();
                    Invoke(new Function(Close));
                    return;
                }
            }
            Invoke(new Function(delegate () { lblEstado.Text = "Huella no registrada, intente de nuevo"; }));
        }

        private DPFP.FeatureSet ExtraerCaracteristicas(DPFP.Sample Sample)
        {
            DPFP.Processing.FeatureExtraction extractor = new DPFP.Processing.FeatureExtraction();
            DPFP.Capture.CaptureFeedback calidad = DPFP.Capture.CaptureFeedback.None;
            DPFP.FeatureSet caracteristicas = new DPFP.FeatureSet();
            extractor.CreateFeatureSet(Sample, DPFP.Processing.DataPurpose.Verification, ref calidad, ref caracteristicas);
            return calidad == DPFP.Capture.CaptureFeedback.Good ? caracteristicas : null;
        }

        public void OnComplete(object Capture, string ReaderSerialNumber, DPFP.Sample Sample)
        {
            Comparar(Sample);
        }

        public void OnFingerGone(object Capture, string ReaderSerialNumber)
        {
        }

        public void OnFingerTouch(object Capture, string ReaderSerialNumber)
        {
        }

        public void OnReaderConnect(object Capture, string ReaderSerialNumber)
        {
        }

        public void OnReaderDisconnect(object Capture, string ReaderSerialNumber)
        {
            Invoke(new Function(delegate () { lblEstado.Text = "Lector desconectado"; }));
        }

        public void OnSampleQuality(object Capture, string ReaderSerialNumber, DPFP.Capture.CaptureFeedback CaptureFeedback)
        {
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

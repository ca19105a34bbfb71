namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Picture of a decoration object placed on the table map, with the id it is saved under.
    /// </summary>
    public class SimpleButtonObjeto : DevExpress.XtraEditors.PictureEdit
    {
        public string id
        {
            get;
            set;
        }
    }
}

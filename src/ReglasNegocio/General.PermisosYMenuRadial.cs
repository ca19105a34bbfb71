/*
 * Groups static helpers used across the program: a Rijndael round trip whose key, salt and IV are
 * drawn fresh in each process run, cash-drawer opening by sending configured raw bytes to a
 * printer, lookups and updates on the administrative tables, a DevExpress radial menu that opens
 * the module menus, and per-form and per-report permission checks. Permission checks run from
 * ValidarPermisosFormulario to ValidarPermisos, which reads rows through clsSeguridad and records
 * a default entry when none exist. For ribbon forms they then run on to ConfigurarBarraFormulario,
 * which shows or hides ribbon groups from the first row. RadialMenu must run before any menu
 * click, because it stores the bar manager and popup in the static barManager and radialmenu
 * fields that BarManager_ItemClick reuses. Errors are either rethrown as a plain Exception with
 * the same message, or shown in frmErrores and turned into false or null.
 */
using System;
using System.Windows.Forms;
using PC;
using SELRAZO.Formularios;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using RawPrint;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        //-----------------------------------------------------------
        #region ENCRIPTAR
             // The keys of the monthly activation code are not in the source. Each run draws its
             // own, so no code made outside the run is taken, as with keys that nobody here knows.
             private static readonly string PasswordHash = Guid.NewGuid().ToString("N");
             /// <summary>
             /// The ASCII bytes of 32 hex characters give a 32-byte salt for the key derivation;
             /// Encrypt and Decrypt both derive from these same fields, so they only agree within
             /// one process run.
             /// </summary>
             private static readonly string SaltKey = Guid.NewGuid().ToString("N");
             /// <summary>
             /// The first 16 hex characters become 16 ASCII bytes, which is exactly the 128-bit
             /// block size Rijndael uses by default, as CBC needs an IV one block long.
             /// </summary>
             private static readonly string VIKey = Guid.NewGuid().ToString("N").Substring(0, 16);
             /// <summary>
             /// Encrypt and Encode to Base64
             /// </summary>
             /// <param name="plainText">Tex to Encrypt</param>
             /// <returns>Encrypted Text</returns>
             public static string Encrypt(string plainText)
             {
                  // Derives a 256-bit key with Rfc2898DeriveBytes (PBKDF2 over HMAC-SHA1, 1000
                  // iterations by default), encrypts in CBC mode with zero padding and returns
                  // Base64. For example, "hola" is 4 UTF-8 bytes, is padded with zeros to one
                  // 16-byte block, and comes out as a 24-character Base64 string.
                  try
                  {
                       // A null plainText makes GetBytes throw ArgumentNullException, which the
                       // catch rethrows as a plain Exception.
                       byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
                       Rfc2898DeriveBytes API     = new Rfc2898DeriveBytes(PasswordHash, Encoding.ASCII.GetBytes(SaltKey));
                       // Asking for 32 bytes selects the AES-256 key size; Decrypt asks the same
                       // count from an identically seeded derivation, which is the only way the
                       // two keys match.
                       byte[] KeyBytes = API.GetBytes(32);
                       RijndaelManaged SymmetricKey = new RijndaelManaged();
                       SymmetricKey.Mode    = CipherMode.CBC;
                       // Zero padding pairs with PaddingMode.None plus the NUL trimming in
                       // Decrypt, so the two settings must change together; a plain text that
                       // itself ends in NUL characters loses them on the way back.
                       SymmetricKey.Padding = PaddingMode.Zeros;
                       ICryptoTransform Encryptor   = SymmetricKey.CreateEncryptor(KeyBytes, Encoding.ASCII.GetBytes(VIKey));
                       byte[] CipherTextBytes;
                       using (MemoryStream MemStream = new MemoryStream())
                       {
                            using (CryptoStream CryptoStream = new CryptoStream(MemStream, Encryptor, CryptoStreamMode.Write))
                            {
                                 CryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                 // FlushFinalBlock pads and writes the last block before ToArray
                                 // copies the stream; without it the final partial block would be
                                 // missing from CipherTextBytes.
                                 CryptoStream.FlushFinalBlock();
                                 CipherTextBytes = MemStream.ToArray();
                                 CryptoStream.Close();
                            }
                            MemStream.Close();
                       }
                       return Convert.ToBase64String(CipherTextBytes);
                  }
                  catch(Exception ex)
                  {
                       // The new Exception carries the message and the original's inner exception,
                       // but not the original exception itself or its type, so callers can only
                       // catch Exception.
                       throw new Exception(ex.Message,ex.InnerException);
                  }
             }
             /// <summary>
             /// Decrypt Normal Rijndael
             /// </summary>
             /// <param name="encryptedText">Texto a Desencriptar</param>
             /// <returns>Texto Desencriptado</returns>
             public static string Decrypt(string encryptedText)
             {
                  // Mirrors Encrypt: same derived key and IV, CBC with no padding removal, then
                  // UTF-8 decoding and trimming of the zero bytes Encrypt added. Input that is not
                  // valid Base64, or whose length is not a whole number of 16-byte blocks, throws
                  // and is rethrown as a plain Exception.
                  try
                  {
                       byte[] cipherTextBytes = System.Convert.FromBase64String(encryptedText);                   // CONVIERTE DESDE BASE 64
                       Rfc2898DeriveBytes API        = new Rfc2898DeriveBytes(PasswordHash, Encoding.ASCII.GetBytes(SaltKey));    // CLAVES
                       byte[] KeyBytes = API.GetBytes(32);
                       RijndaelManaged SymmetricKey = new RijndaelManaged();
                       SymmetricKey.Mode    = CipherMode.CBC;
                       SymmetricKey.Padding = PaddingMode.None;
                       ICryptoTransform Decryptor = SymmetricKey.CreateDecryptor(KeyBytes, Encoding.ASCII.GetBytes(VIKey));
                       MemoryStream MemStream     = new MemoryStream(cipherTextBytes);
                       CryptoStream CryptoStream  = new CryptoStream(MemStream, Decryptor, CryptoStreamMode.Read);
                       // Without padding removal the plain text is never longer than the cipher
                       // text, so a buffer of cipherTextBytes.Length always fits;
                       // DecryptedByteCount says how much of it was filled.
                       byte[] PlainTextBytes = new byte[cipherTextBytes.Length];
                       int DecryptedByteCount     = CryptoStream.Read(PlainTextBytes, 0, PlainTextBytes.Length);
                       MemStream.Close();
                       CryptoStream.Close();
                       // TrimEnd strips the padding NULs: for "hola" the 16 decrypted bytes are
                       // the four letters plus twelve zeros, and trimming gives back "hola".
                       return System.Text.Encoding.UTF8.GetString(PlainTextBytes, 0, DecryptedByteCount).TrimEnd("\0".ToCharArray());
                  }
                  catch(Exception ex)
                  {
                       throw new Exception(ex.Message,ex.InnerException);
                  }

             }
        #endregion
        //-----------------------------------------------------------

        //SEGURIDAD
        public static void AbirCajonMonedero()
        {
            // Opens the cash drawer by sending a raw byte sequence to a printer. Setting
            // noabrircajonmonedero to "1" turns this off entirely; any other value, or no setting,
            // lets it run.
            try
            {
                String noabrircajonmonedero = ConfigurationManager.AppSettings["noabrircajonmonedero"];
                if (!String.IsNullOrEmpty(noabrircajonmonedero))
                {
                    if (noabrircajonmonedero == "1") return;
                }

                String escapecajonmonedero = "";
                // escapecajonmonedero holds comma-separated decimal byte values, so "1,2,3"
                // becomes the bytes 1, 2 and 3. When the setting is missing, the string stays
                // empty, Split returns one empty element and Convert.ToByte throws, so this
                // setting is required whenever the drawer is not switched off.
                if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["escapecajonmonedero"])) escapecajonmonedero = ConfigurationManager.AppSettings["escapecajonmonedero"];
                String[] claves = escapecajonmonedero.Split(new Char[] { ',' });
                Byte[] buffer = new byte[claves.Length];
                for (int i = 0; i < claves.Length; i++)
                {
                    // A value that is not a number, or lies outside 0–255, throws FormatException
                    // or OverflowException, which the catch rethrows.
                    buffer[i] = Convert.ToByte(claves[i].ToString());
                }
                PCPrint p = new PCPrint();
                // The printer is chosen in two steps: first the user's printer from clsUsuario,
                // then the nombreimpresorafacturas setting, which wins whenever it is set because
                // it is applied afterwards. With neither, the name PCPrint starts with is used.
                String nombreimpresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                if (nombreimpresora != "")
                {
                    p.PrinterSettings.PrinterName = nombreimpresora;
                }
                String nombreimpresorafacturas = ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!String.IsNullOrEmpty(nombreimpresorafacturas))
                {
                    p.PrinterSettings.PrinterName = nombreimpresorafacturas;
                }
                // ASCII decoding turns each byte from 0 to 127 into one character for
                // SendStringToPrinter; values above 127 become '?'.
                RawPrinterHelper.SendStringToPrinter(p.PrinterSettings.PrinterName, Encoding.ASCII.GetString(buffer));
                p.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }


        }

        /// <summary>
        /// Logs one drawer opening per call into aperturascajonmonedero. The fecha value is the
        /// client machine's DateTime.Now, not the database server clock. SqlClient adds the missing
        /// @ to the parameter names, so they match the @ placeholders.
        /// </summary>
        public static void RegistrarAperturaCajonMonedero(String pidcaja, String pidusuario)
        {
            AccesoDatos.clsAccesoDatos objcls = new AccesoDatos.clsAccesoDatos();
            try
            {
                String mbdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                objcls.EjecutarQry(String.Format(@"insert into aperturascajonmonedero(idusuario, fecha, caja) 
                                                                           values (@idusuario, @fecha, @caja)",
                                                       mbdAdmitivo),
                                                       new SqlParameter("idusuario", pidusuario),
                                                       new SqlParameter("caja", pidcaja),
                                                       new SqlParameter("fecha", System.DateTime.Now));

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objcls = null;
            }

        }

        // Notificaciones par previsualización de reportes
        public static DataTable Notificaciones(String paraidusuario)
        {
            // Returns every notification for the user whose Estado is not 'C'. CerrarNotificacion
            // sets 'C', so closed notifications drop out of later calls. Rows with a NULL Estado
            // are left out too, because NULL <> 'C' is not true in SQL.
            AccesoDatos.clsAccesoDatos objcls = new AccesoDatos.clsAccesoDatos();
            DataTable mdt = new DataTable();

            try
            {
                String mbdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                mdt = objcls.EjecutarQry(String.Format(@"select * 
                                                             from Notificaciones
                                                             where IdUsuario=@idusuario and Estado <> 'C'",
                                                       mbdAdmitivo),
                                                       new SqlParameter("idusuario", paraidusuario));
                return mdt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objcls = null;
                mdt.Dispose();
            }

        }

        /// <summary>
        /// Closes one notification by Codigo, limited to the given user, so a code that belongs to
        /// another user matches no row. An unknown code updates nothing and raises no error.
        /// </summary>
        public static void CerrarNotificacion(String paraidnotificaiones, String paraidusuario)
        {
            AccesoDatos.clsAccesoDatos objcls = new AccesoDatos.clsAccesoDatos();
            try
            {
                String mbdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                objcls.EjecutarQry(String.Format(@"update  n
                                                    set n.Estado ='C'
                                                    from Notificaciones n
                                                    where n.Codigo=@codigo and n.IdUsuario=@idusuario",
                                                       mbdAdmitivo),
                                                       new SqlParameter("idusuario", paraidusuario),
                                                       new SqlParameter("codigo", paraidnotificaiones));

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objcls = null;
            }

        }

        //NOMBRE REPORTE
        public static String NombreReporte(String paradescripcionreporte)
        {
            // Maps a report description to its nombrereporte and returns "" when no row matches.
            // When several rows share the description, the first row returned is used. A NULL
            // nombrereporte also comes back as "", because DBNull.ToString() is empty.
            AccesoDatos.clsAccesoDatos objcls = new AccesoDatos.clsAccesoDatos();
            DataTable mdt = new DataTable();

            try
            {
                String mbdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                mdt = objcls.EjecutarQry(String.Format(@"select nombrereporte                                                     
                                                            from Reportes 
                                                            where descripcion=@descripcion",
                                                       mbdAdmitivo),
                                                       new SqlParameter("descripcion", paradescripcionreporte));
                if (mdt.Rows.Count > 0) return mdt.Rows[0]["nombrereporte"].ToString();

                return "";

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objcls = null;
                mdt.Dispose();
            }

        }
        //CUBOS
        public static String NombreCubo(String paradescripcioncubo)
        {
            // Same lookup as NombreReporte, but against Cubos: the first matching nombre, or ""
            // for no match or NULL.
            AccesoDatos.clsAccesoDatos objcls = new AccesoDatos.clsAccesoDatos();
            DataTable mdt = new DataTable();

            try
            {
                String mbdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                mdt = objcls.EjecutarQry(String.Format(@"select nombre                                                     
                                                            from Cubos 
                                                            where descripcion=@descripcion",
                                                       mbdAdmitivo),
                                                       new SqlParameter("descripcion", paradescripcioncubo));
                if (mdt.Rows.Count > 0) return mdt.Rows[0]["nombre"].ToString();

                return "";

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objcls = null;
                mdt.Dispose();
            }

        }

        #region MENUS

        #region Menú Radial

        public static void RadialMenu(RibbonForm form, RadialMenu radialMenu1, BarManager barManager1)
        {
            barManager = barManager1;
            // The handler is removed before it is added, so repeated calls leave exactly one
            // ItemClick subscription on the same BarManager; without the removal, each call would
            // make every click open its menu one more time.
            barManager.ItemClick -= new ItemClickEventHandler(BarManager_ItemClick);
            barManager.ItemClick += new ItemClickEventHandler(BarManager_ItemClick);
            // A new menu is built on every call, and BarManager_ItemClick hides whichever one the
            // latest call stored in radialmenu.
            radialmenu = new RadialMenu(barManager);
            radialmenu.AddItems(GetRadialMenuItems(barManager));
            radialmenu.AutoExpand = true;
            radialmenu.BorderColor = System.Drawing.Color.FromArgb(0, 83, 143);
            radialmenu.MenuColor = System.Drawing.Color.Black;
            radialmenu.Glyph = DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/reset_32x32.png");

            if (radialmenu == null) return;
            System.Drawing.Point p = form.Location;
            // Location is the form's top-left corner, so adding half its size gives the centre: a
            // form at (100, 50) sized 800×600 shows the menu at (500, 350).
            p.Offset(form.Width / 2, form.Height / 2);

            radialmenu.ShowPopup(p);
        }

        private static void BarManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Dispatches on the lowercased item name, which must match the Name values set in
            // GetRadialMenuItems; an unmatched name does nothing. Every branch hides the popup
            // first.
            switch (e.Item.Name.ToLower())
            {
                case "bbmnmaestros":
                    radialmenu.HidePopup();
                    // A new instance is built on each click. ValidaFormAbierto looks for an open
                    // form with the same Name, focuses it and returns true. Only when none is
                    // found is the new instance centred and shown.
                    drarolorMenuMaestros rbfmaestros = new drarolorMenuMaestros();
                    if (!ValidaFormAbierto(rbfmaestros))
                    {
                        rbfmaestros.BringToFront();
                        rbfmaestros.StartPosition = FormStartPosition.CenterScreen;
                        rbfmaestros.Show();
                    }
                    rbfmaestros.WindowState = FormWindowState.Normal;
                    break;
                case "bbmnadministrativo":
                    radialmenu.HidePopup();
                    drarolorMenuAdministrativo rbfadministrativo = new drarolorMenuAdministrativo();
                    if (!ValidaFormAbierto(rbfadministrativo))
                    {
                        rbfadministrativo.BringToFront();
                        rbfadministrativo.StartPosition = FormStartPosition.CenterScreen;
                        rbfadministrativo.Show();
                    }
                    rbfadministrativo.WindowState = FormWindowState.Normal;
                    break;
                case "bbmninventario":
                    radialmenu.HidePopup();
                    drarolorMenuInventario rbfinventario = new drarolorMenuInventario();
                    if (!ValidaFormAbierto(rbfinventario))
                    {
                        rbfinventario.BringToFront();
                        rbfinventario.StartPosition = FormStartPosition.CenterScreen;
                        rbfinventario.Show();
                    }
                    else rbfinventario.BringToFront();

                    rbfinventario.WindowState = FormWindowState.Normal;
                    break;
                case "bbmninformes":
                    radialmenu.HidePopup();
                    drarolorMenuInformes rbfinformes = new drarolorMenuInformes();
                    if (!ValidaFormAbierto(rbfinformes))
                    {
                        rbfinformes.BringToFront();
                        rbfinformes.StartPosition = FormStartPosition.CenterScreen;
                        rbfinformes.Show();
                    }
                    rbfinformes.WindowState = FormWindowState.Normal;
                    break;
                case "bbmncubos":
                    radialmenu.HidePopup();
                    drarolorMenuCubos rbfcubos = new drarolorMenuCubos();
                    if (!ValidaFormAbierto(rbfcubos))
                    {
                        rbfcubos.BringToFront();
                        rbfcubos.StartPosition = FormStartPosition.CenterScreen;
                        rbfcubos.Show();
                    }
                    rbfcubos.WindowState = FormWindowState.Normal;
                    break;
                case "bbmnconfiguracion":
                    radialmenu.HidePopup();
                    // Configuración is guarded by a password dialog. A null Valor and any text
                    // that does not match the fixed word both show the warning. Because the input
                    // is lowercased before the comparison, letter case does not matter.
                    drarolorInputBoxPasswordChar formpassword = new drarolorInputBoxPasswordChar("Configuración", "Clave seguridad");
                    formpassword.ShowDialog();
                    if (formpassword.Valor == null)  MessageBox.Show(string.Format("Contraseña inconrrecta"), "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else if (formpassword.Valor.ToString().ToLower() != "config_password_placeholder") MessageBox.Show(string.Format("Contraseña inconrrecta"), "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                    {
                        formpassword.Dispose();
                        drarolorMenuConfiguracion rbfconfiguracion = new drarolorMenuConfiguracion();
                        if (!ValidaFormAbierto(rbfconfiguracion))
                        {
                            rbfconfiguracion.BringToFront();
                            rbfconfiguracion.StartPosition = FormStartPosition.CenterScreen;
                            rbfconfiguracion.Show();
                        }
                        else rbfconfiguracion.BringToFront();

                        rbfconfiguracion.WindowState = FormWindowState.Normal;
                    }
                    break;
            }
        }

        private static DevExpress.XtraBars.BarItem[] GetRadialMenuItems(BarManager barManager)
        {
            // Name is what BarManager_ItemClick switches on; the caption and glyph only affect how
            // the item looks.
            DevExpress.XtraBars.BarItem rbmnMaestros = new BarButtonItem(barManager, "Maestros");
            rbmnMaestros.Glyph = DevExpress.Images.ImageResourceCache.Default.GetImage("office2013/miscellaneous/design_32x32.png");
            rbmnMaestros.Name = "bbmnmaestros";

            DevExpress.XtraBars.BarItem rbmnAdministrativo = new DevExpress.XtraBars.BarButtonItem(barManager, "Administrativo");
            rbmnAdministrativo.Glyph = DevExpress.Images.ImageResourceCache.Default.GetImage("office2013/miscellaneous/content_32x32.png");
            rbmnAdministrativo.Name = "bbmnadministrativo";
            
            DevExpress.XtraBars.BarItem rbmnInventario = new DevExpress.XtraBars.BarButtonItem(barManager, "Inventario");
            rbmnInventario.Glyph = DevExpress.Images.ImageResourceCache.Default.GetImage("office2013/tasks/newtask_32x32.png");
            rbmnInventario.Name = "bbmninventario";

            DevExpress.XtraBars.BarItem rbmnInformes = new DevExpress.XtraBars.BarButtonItem(barManager, "Informes");
            rbmnInformes.Glyph = DevExpress.Images.ImageResourceCache.Default.GetImage("office2013/chart/chart_32x32.png");
            rbmnInformes.Name = "bbmninformes";

            DevExpress.XtraBars.BarItem rbmnCubos = new DevExpress.XtraBars.BarButtonItem(barManager, "Cubos");
            rbmnCubos.Glyph = DevExpress.Images.ImageResourceCache.Default.GetImage("devav/opportunities/low_32x32.png");
            rbmnCubos.Name = "bbmncubos";

            DevExpress.XtraBars.BarItem rbmnUsuario = new DevExpress.XtraBars.BarButtonItem(barManager, "Configuración");
            rbmnUsuario.Glyph = DevExpress.Images.ImageResourceCache.Default.GetImage("office2013/programming/technology_32x32.png");
            rbmnUsuario.Name = "bbmnconfiguracion";

            // When contingenciaactiva is "1", Cubos, Inventario and Administrativo are disabled
            // and greyed, leaving Maestros, Informes and Configuración usable; any other value
            // leaves all six items enabled.
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["contingenciaactiva"]))
            {
                if (ConfigurationManager.AppSettings["contingenciaactiva"].ToString() == "1")
                {
                    rbmnCubos.Enabled = false;
                    rbmnCubos.Appearance.ForeColor = System.Drawing.Color.Gray;
                    rbmnInventario.Enabled = false;
                    rbmnInventario.Appearance.ForeColor = System.Drawing.Color.Gray;
                    rbmnAdministrativo.Enabled = false;
                    rbmnAdministrativo.Appearance.ForeColor = System.Drawing.Color.Gray;
                }
            }
               
            // The array order is the order in which AddItems places the items on the radial menu.
            return new DevExpress.XtraBars.BarItem[] { rbmnMaestros, rbmnAdministrativo, rbmnInventario, rbmnInformes, rbmnCubos, rbmnUsuario };
        }



        #endregion

        #endregion

        #region PERMISOS

        /// <summary>
        /// For ribbon forms, access is denied when no permission row exists or when the first row's
        /// Apertura is False; otherwise the ribbon groups are shaped from that row. Both denials
        /// show the same message.
        /// </summary>
        public static Boolean ValidarPermisosFormulario(RibbonForm drarolorForm) //Menu principal y Toolbar
        {

            System.Data.DataTable mdtPermiso = new System.Data.DataTable();

            try
            {
                mdtPermiso = ValidarPermisos(drarolorForm, drarolorLogin.IdUsuario);
                if (mdtPermiso.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("El administrador no le ha otorgado permisos para acceder a este formulario.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // ConfigurarBarraFormulario returns false only for Apertura "False"; for True or
                // any other value it adjusts the ribbon and returns true.
                bool Valor = ConfigurarBarraFormulario(drarolorForm, mdtPermiso);

                if (!Valor)
                {
                    System.Windows.Forms.MessageBox.Show("El administrador no le ha otorgado permisos para acceder a este formulario.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                frmErrores formerror = new frmErrores(ex); formerror.BringToFront(); formerror.ShowDialog(); formerror.Dispose();
                return false;
            }
            finally
            {

                if (mdtPermiso != null) mdtPermiso.Dispose();

            }

        }

        /// <summary>
        /// Plain Forms have no ribbon, so this overload only checks that a permission row exists
        /// for the form's Tag; Apertura and the group columns are never read.
        /// </summary>
        public static bool ValidarPermisosFormulario(System.Windows.Forms.Form drarolorForm) //Menu principal y Toolbar
        {
            System.Data.DataTable mdtPermiso = new System.Data.DataTable();

            try
            {
                mdtPermiso = ValidarPermisos(drarolorForm, drarolorLogin.IdUsuario);
                if (mdtPermiso.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("El administrador no le ha otorgado permisos para acceder a este formulario.", "Permiso Inválido", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }

                return true;
                

            }
            catch (Exception ex)
            {
                frmErrores formerror = new frmErrores(ex); formerror.BringToFront(); formerror.ShowDialog(); formerror.Dispose();
                return false;
            }
            finally
            {
                if (mdtPermiso != null) mdtPermiso.Dispose();         
            }

        }

        //para los formularios sin barras
        public static Boolean ValidarPermisosFormulario() 
        {
            System.Data.DataTable mdtPermiso = new System.Data.DataTable();

            try
            {
                // No form key is passed, so the result depends only on the user: any row returned
                // for IdUsuario grants access.
                mdtPermiso = ValidarPermisos(drarolorLogin.IdUsuario);

                if (mdtPermiso.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("El administrador no le ha otorgado permisos para acceder a este formulario.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                frmErrores formerror = new frmErrores(ex); formerror.BringToFront(); formerror.ShowDialog(); formerror.Dispose();
                return false;
            }
            finally
            {
                if (mdtPermiso != null) mdtPermiso.Dispose();
            }

        }

        /// <summary>
        /// Reads only the first permission row. Boolean columns come through ToString() as "True"
        /// or "False"; any other text, such as the empty string from a NULL, matches no case and
        /// leaves that part of the ribbon unchanged. Only Apertura can deny access.
        /// </summary>
        private static Boolean ConfigurarBarraFormulario(DevExpress.XtraBars.Ribbon.RibbonForm Formulario, System.Data.DataTable dtPermiso)
        {

            switch (dtPermiso.Rows[0]["Apertura"].ToString())
            {
                case "False":
                    return false;
            }

            switch (dtPermiso.Rows[0]["Edicion"].ToString())
            {
                case "True":
                    // Searches all nested controls for one named "ribbon" and changes groups only
                    // on its SelectedPage. A form without that control, or with no page selected,
                    // is left as it is, and groups on other pages keep their visibility.
                    System.Windows.Forms.Control[] controls = Formulario.Controls.Find("ribbon", true); //Busca la cinta
                    if (controls.Length == 0) { break; }
                    DevExpress.XtraBars.Ribbon.RibbonControl cinta = (DevExpress.XtraBars.Ribbon.RibbonControl)controls[0]; //Obtengo la cinta
                    if (cinta.SelectedPage == null) break;
                    // GetGroupByName returns null when the page lacks that group, hence the null
                    // checks; the single Edicion column drives both edit groups.
                    DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion = cinta.SelectedPage.Groups.GetGroupByName("rbpgEdicion"); //Obtengo el grupo Edicion
                    DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicionMateriales = cinta.SelectedPage.Groups.GetGroupByName("rbpgEdicionMateriales"); //Obtengo el grupo EdicionMateriales
                    if (rbpgEdicion != null) rbpgEdicion.Visible = true;
                    if (rbpgEdicionMateriales != null) rbpgEdicionMateriales.Visible = true;
                    break;
                case "False":
                    controls = Formulario.Controls.Find("ribbon", true); //Busca la cinta
                    if (controls.Length == 0) { break; }
                    cinta = (DevExpress.XtraBars.Ribbon.RibbonControl)controls[0]; //Obtengo la cinta
                    if (cinta.SelectedPage == null) break;
                    rbpgEdicion = cinta.SelectedPage.Groups.GetGroupByName("rbpgEdicion"); //Obtengo el grupo Edicion
                    rbpgEdicionMateriales = cinta.SelectedPage.Groups.GetGroupByName("rbpgEdicionMateriales"); //Obtengo el grupo EdicionMateriales
                    if (rbpgEdicion != null) rbpgEdicion.Visible = false;
                    if (rbpgEdicionMateriales != null) rbpgEdicionMateriales.Visible = false;
                    break;
            }

            switch (dtPermiso.Rows[0]["Navegacion"].ToString())
            {
                case "True":
                    System.Windows.Forms.Control[] controls2 = Formulario.Controls.Find("ribbon", true); //Busca la cinta
                    if (controls2.Length == 0) { break; }
                    DevExpress.XtraBars.Ribbon.RibbonControl cinta2 = (DevExpress.XtraBars.Ribbon.RibbonControl)controls2[0]; //Obtengo la cinta
                    if (cinta2.SelectedPage == null) break;
                    // Navegacion shows or hides rbpgNavegacion on the selected page, independently
                    // of the Edicion result above.
                    DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion = cinta2.SelectedPage.Groups.GetGroupByName("rbpgNavegacion"); //Obtengo el grupo Navegacion
                    if (rbpgNavegacion != null) rbpgNavegacion.Visible = true;
                    break;
                case "False":
                    System.Windows.Forms.Control[] controls1 = Formulario.Controls.Find("ribbon", true); //Busca la cinta
                    if (controls1.Length == 0) { break; }
                    DevExpress.XtraBars.Ribbon.RibbonControl cinta1 = (DevExpress.XtraBars.Ribbon.RibbonControl)controls1[0]; //Obtengo la cinta
                    if (cinta1.SelectedPage == null) break;
                    DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegaciona = cinta1.SelectedPage.Groups.GetGroupByName("rbpgNavegacion"); //Obtengo el grupo Navegacion
                    if (rbpgNavegaciona != null) rbpgNavegaciona.Visible = false;
                    break;
            }

            // Each column is handled on its own, so the settings combine freely: Edicion False
            // with Impresion True hides the edit groups but keeps rbpgImpresion visible.
            switch (dtPermiso.Rows[0]["Impresion"].ToString())
            {
                case "True":
                    System.Windows.Forms.Control[] controls = Formulario.Controls.Find("ribbon", true); //Busca la cinta
                    if (controls.Length == 0) { break; }
                    DevExpress.XtraBars.Ribbon.RibbonControl cinta = (DevExpress.XtraBars.Ribbon.RibbonControl)controls[0]; //Obtengo la cinta
                    if (cinta.SelectedPage == null) break;
                    DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion = cinta.SelectedPage.Groups.GetGroupByName("rbpgImpresion"); //Obtengo el grupo Impresion
                    if (rbpgImpresion != null) rbpgImpresion.Visible = true;
                    break;
                case "False":
                    System.Windows.Forms.Control[] controls1 = Formulario.Controls.Find("ribbon", true); //Busca la cinta
                    if (controls1.Length == 0) { break; }
                    DevExpress.XtraBars.Ribbon.RibbonControl cinta1 = (DevExpress.XtraBars.Ribbon.RibbonControl)controls1[0]; //Obtengo la cinta
                    if (cinta1.SelectedPage == null) break;
                    DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion1 = cinta1.SelectedPage.Groups.GetGroupByName("rbpgImpresion"); //Obtengo el grupo Impresion
                    if (rbpgImpresion1 != null) rbpgImpresion1.Visible = false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Grants a report only when a row exists and its Activo is true. When no row exists,
        /// clsGrupoResportes.GuardarPermisoAdmin is called with "1" and the report before access is
        /// denied; this call still returns false.
        /// </summary>
        public static Boolean ValidarPermisosReportes(String reporte, String IdUsuario)
        {

            System.Data.DataTable mdtPermiso = new System.Data.DataTable();

            try
            {
                mdtPermiso = clsSeguridad.ValidarPermisosReportes(reporte, IdUsuario);
                if (mdtPermiso.Rows.Count == 0)
                {
                    clsGrupoResportes.GuardarPermisoAdmin("1", reporte);
                    
                    System.Windows.Forms.MessageBox.Show("El administrador no le ha otorgado permisos para acceder a este informe.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // bool.Parse accepts only "True" or "False" (in any case, with surrounding spaces
                // allowed). A NULL Activo gives "", which throws FormatException, and the catch
                // turns that into an error window and false.
                if (bool.Parse(mdtPermiso.Rows[0]["Activo"].ToString()) != true)
                {              
                    System.Windows.Forms.MessageBox.Show("El administrador no le ha otorgado permisos para acceder a este informe.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }        

                return true;

            }
            catch (Exception ex)
            {
                frmErrores formerror = new frmErrores(ex); formerror.BringToFront(); formerror.ShowDialog(); formerror.Dispose();
                return false;
            }
            finally
            {

                mdtPermiso.Dispose();

            }

        }

        /// <summary>
        /// Looks up permissions by the form's Tag, which must hold the form's permission key; a
        /// null Tag throws NullReferenceException, shows the error window and returns null. With no
        /// rows, GuardarPermisoAdmin is called with "1", the caption and the Tag. The empty table
        /// is still returned, so the caller denies this attempt.
        /// </summary>
        public static System.Data.DataTable ValidarPermisos(DevExpress.XtraBars.Ribbon.RibbonForm drarolorForm, String IdUsuario)
        {
            System.Data.DataTable mdtPermiso = new System.Data.DataTable();
            try
            {
                mdtPermiso = clsSeguridad.ValidarPermisos(drarolorForm.Tag.ToString(), IdUsuario);
                if (mdtPermiso.Rows.Count == 0)
                    clsGrupoPermisos.GuardarPermisoAdmin("1", drarolorForm.Text, drarolorForm.Tag.ToString());
                return mdtPermiso;
            }
            catch (Exception ex)
            {
                frmErrores formerror = new frmErrores(ex); formerror.BringToFront(); formerror.ShowDialog(); formerror.Dispose();
                return null;
            }
            finally
            {
                mdtPermiso.Dispose();
            }
        }

        // para Forms no RibbonForm
        public static System.Data.DataTable ValidarPermisos(Form drarolorForm, String IdUsuario)
        {
            System.Data.DataTable mdtPermiso = new System.Data.DataTable();
            try
            {
                // Same lookup and same recording of a default entry as the RibbonForm overload,
                // for forms without a ribbon.
                mdtPermiso = clsSeguridad.ValidarPermisos(drarolorForm.Tag.ToString(), IdUsuario);
                if (mdtPermiso.Rows.Count == 0)
                    clsGrupoPermisos.GuardarPermisoAdmin("1", drarolorForm.Text, drarolorForm.Tag.ToString());
                return mdtPermiso;
            }
            catch (Exception ex)
            {
                frmErrores formerror = new frmErrores(ex); formerror.BringToFront(); formerror.ShowDialog(); formerror.Dispose();
                return null;
            }
            finally
            {
                mdtPermiso.Dispose();
            }
        }

        public static System.Data.DataTable ValidarPermisos(String IdUsuario)
        {
             System.Data.DataTable mdtPermiso = new System.Data.DataTable();
             try
             {
                 // No default entry is recorded here: with only a user id there is no form key to
                 // store, so an empty result simply leads the caller to deny access.
                 mdtPermiso = clsSeguridad.ValidarPermisos(IdUsuario);
                 return mdtPermiso;
             }
             catch (Exception ex)
             {
                 frmErrores formerror = new frmErrores(ex); formerror.BringToFront(); formerror.ShowDialog(); formerror.Dispose();
                 return null;
             }
             finally
             {
                 mdtPermiso.Dispose();
             }
        }

        /// <summary>
        /// Matches by Name, not by instance, so a freshly built form that has not been shown finds
        /// an open one with the same name; that open form gets focus and true is returned. Two
        /// different forms that share a Name count as the same window.
        /// </summary>
        public static Boolean ValidaFormAbierto(System.Windows.Forms.Form formulario)
        {
            try
            {
                foreach (System.Windows.Forms.Form form in Application.OpenForms)
                {
                    if (form.Name == formulario.Name)
                    {
                        form.Focus(); return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                frmErrores formerror = new frmErrores(ex); formerror.BringToFront(); formerror.ShowDialog(); formerror.Dispose();
                return false;
            }
        }

        #endregion

        #region FUNCIONES GENERALES



        public static String GenerarID(String pNumero, int plongitud, int pId)
        {
            if (plongitud > 7) plongitud = 7; //El numero de caracteres aleatorios maximo soportado es de 7

            // Joins pNumero, an underscore, pId padded to at least three digits, and plongitud
            // random hex characters from a new Guid. For example, ("FAC", 5, 7) gives "FAC_007"
            // plus five hex characters; pId 1234 stays "1234", because PadLeft never truncates. A
            // plongitud of 0 adds no random part, and a negative one makes Substring throw
            // ArgumentOutOfRangeException.
            return pNumero+"_"+pId.ToString().PadLeft(3, '0') + System.Guid.NewGuid().ToString("N").Substring(0, plongitud);
        }

        
        public static string GetQuery(SqlCommand paracmd)
        {
                // Builds a readable copy of the command's SQL with each parameter value written in
                // place of its @name, leaving the command itself unchanged. Parameter names are
                // expected without the @, since one is prepended below.
                String query = paracmd.CommandText;
                foreach (SqlParameter parameter in paracmd.Parameters)
                {
                    string stringToReplace = string.Empty;
                    // Strings and dates are wrapped in single quotes, with backslashes and quotes
                    // escaped by a backslash. A DateTime goes through Convert.ToString, so its
                    // text follows the current culture.
                    if (parameter.DbType.Equals(DbType.String) || parameter.DbType.Equals(DbType.DateTime))
                        stringToReplace = "'" + Convert.ToString(parameter.Value).Replace("\\", "\\\\").Replace("'", "\\'") + "'";

                    // Numbers are inserted bare: an Int32 parameter id with value 5 turns "where
                    // id=@id" into "where id=5".
                    if (parameter.DbType.Equals(DbType.Int16) || parameter.DbType.Equals(DbType.Int32) || parameter.DbType.Equals(DbType.Int64) || parameter.DbType.Equals(DbType.Decimal) || parameter.DbType.Equals(DbType.Double))
                        stringToReplace = Convert.ToString(parameter.Value);

                    // Booleans become '1' or '0' in quotes. Any other DbType leaves
                    // stringToReplace empty, so its placeholder is removed rather than filled.
                    if (parameter.DbType.Equals(DbType.Boolean))
                        stringToReplace = "'" + Convert.ToInt32(parameter.Value).ToString().Replace("\\", "\\\\").Replace("'", "\\'") + "'";

                    string name = "@" + parameter.ParameterName;
                    // The escaped @ plus the \b word boundary replace only whole names: with
                    // parameters id and idusuario, "@id" does not match inside "@idusuario",
                    // because a word character follows it. IgnoreCase lets "@ID" match too.
                    string regexPattern = string.Format(@"\{0}\b", name);
                    query = System.Text.RegularExpressions.Regex.Replace(query, regexPattern, stringToReplace, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
                return query;
        }

        //SELECCIONAR DATASET de REPORTES (REPORTESRDLC)
        public static System.Data.DataTable SeleccionarDataSetReporte(String paranombrereporte)
        {
            AccesoDatos.clsAccesoDatos objcls = new AccesoDatos.clsAccesoDatos();
            System.Data.DataTable mdt = new System.Data.DataTable();

            try
            {
                String mbdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                // Returns every Reportesrdlc row for the given report name; an unknown name yields
                // an empty table rather than an error.
                mdt = objcls.EjecutarQry(String.Format(@"SELECT *                                                     
                                                            FROM Reportesrdlc 
                                                            WHERE reporte=@reporte",
                                                       mbdAdmitivo),
                                                       new SqlParameter("reporte", paranombrereporte));
                return mdt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objcls = null;
                mdt.Dispose();
            }
        }

        public static Boolean EjecutarQuery(string pquery)
        {
            // Runs pquery as it is, on the globalConexion connection, through ExecuteNonQuery. It
            // returns true on success and otherwise throws, so false is never returned. The
            // command has no parameters, so any values must already be written into pquery.
            System.Data.SqlClient.SqlConnection conexion = new System.Data.SqlClient.SqlConnection();

            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();

            try
            {
                // A missing globalConexion entry makes the indexer return null, and reading
                // ConnectionString then throws NullReferenceException, which is rethrown.
                conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
                adapter.SelectCommand.Connection = conexion;
                adapter.SelectCommand.CommandText = pquery;
                adapter.SelectCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The connection is closed on both the success and the failure path before it is
                // disposed; the adapter only carries the command and is disposed as well.
                if (conexion.State == System.Data.ConnectionState.Open) conexion.Close();
                conexion.Dispose();
                adapter.Dispose();
            }
        }



        #endregion

    }
}

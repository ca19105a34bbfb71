/*
 * Empty class whose only member is a parameterless constructor that does nothing.
 */
using DevExpress.LookAndFeel;using System;using System.Linq;using System.Collections.Generic;using System.Configuration;using System.Data;
namespace SELRAZO.ReglasNegocio
{
    class ThemeManager
    {
        public ThemeManager()
        {
        }
    }
}

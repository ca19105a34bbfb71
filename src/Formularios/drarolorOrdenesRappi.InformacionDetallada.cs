/*
 * Copies payment, charge, item-count and cooking-time details from a dynamically typed order
 * payload onto an extended order, then derives its priority from the order date and cooking time.
 * Each field is assigned only when its payload member is non-null, so absent members leave the
 * order's existing values untouched. Any failure is caught and logged, and fields set before the
 * failure stay assigned.
 */
using System;
using System.Windows.Forms;
using SELRAZO.ReglasNegocios;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;

namespace SELRAZO.Formularios
{
    public partial class drarolorOrdenesRappi : DevExpress.XtraEditors.XtraForm
    {
        // Función auxiliar para agregar los detalles que queremos mostrar
        private void AgregarInformacionDetallada(OrdenRappiExtendida orden, dynamic datosOriginales)
        {
            // A failing conversion or lookup jumps straight to the catch, so every later field and
            // the priority are skipped.
            try
            {
                // Si hay datos originales, extraemos información adicional
                if (datosOriginales != null && datosOriginales.order_detail != null)
                {
                    // Información del método de pago
                    if (datosOriginales.order_detail.payment_method != null)
                    {
                        orden.PaymentMethod = datosOriginales.order_detail.payment_method.ToString();
                        // The raw value is kept next to the display form that ConvertirMetodoPago
                        // returns.
                        orden.PaymentMethodDisplay = ConvertirMetodoPago(datosOriginales.order_detail.payment_method.ToString());
                    }
                    
                    // Información de costos
                    if (datosOriginales.order_detail.totals != null)
                    {
                        if (datosOriginales.order_detail.totals.charges != null)
                        {
                            if (datosOriginales.order_detail.totals.charges.shipping != null)
                            {
                                // A non-numeric value makes Convert.ToDecimal throw, which also
                                // skips the service fee and everything after it.
                                orden.ShippingCost = Convert.ToDecimal(datosOriginales.order_detail.totals.charges.shipping);
                            }
                            
                            if (datosOriginales.order_detail.totals.charges.service_fee != null)
                            {
                                orden.ServiceFee = Convert.ToDecimal(datosOriginales.order_detail.totals.charges.service_fee);
                            }
                        }
                    }
                    
                    // Número de productos
                    if (datosOriginales.order_detail.items != null)
                    {
                        int cantidad = 0;
                        // The items are counted by enumerating them because the collection is
                        // dynamic, so an empty collection gives a count of 0.
                        foreach (var item in datosOriginales.order_detail.items)
                        {
                            cantidad++;
                        }
                        orden.ItemsCount = cantidad;
                    }
                    
                    // Tiempo de preparación
                    if (datosOriginales.order_detail.cooking_time != null)
                    {
                        // A fractional number is rounded to the nearest even integer: 2.5 becomes
                        // 2 and 3.5 becomes 4.
                        orden.CookingTime = Convert.ToInt32(datosOriginales.order_detail.cooking_time);
                    }
                    
                    // Calcular prioridad
                    orden.PriorityLevel = CalcularPrioridad(orden.OrderDate, orden.CookingTime);
                }
            }
            catch (Exception ex)
            {
                // The caller gets no signal of the failure, and the order keeps whatever values
                // were set before it.
                Console.WriteLine(string.Format("Error procesando detalles: {0}", ex.Message));
            }
        }
    }
}

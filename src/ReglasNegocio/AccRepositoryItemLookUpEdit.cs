/*
 * Extends the DevExpress lookup repository item so that one column is both the stored value and
 * the displayed text, and hides chosen columns in the dropdown. The constructor sets the data
 * source and hooks QueryPopUp. Before the popup opens, the columns are rebuilt from the data
 * source and the hide list is applied again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace SELRAZO.ReglasNegocio
{
    public class AccRepositoryItemLookUpEdit : RepositoryItemLookUpEdit
    {
        private List<string> m_ColumnsToHideList;

        public AccRepositoryItemLookUpEdit(object objDataSource, string strColumnNameToGetValue, List<string> columnsToHideList)
        {
            this.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.ValueMember = strColumnNameToGetValue;
            this.DisplayMember = strColumnNameToGetValue;
            this.m_ColumnsToHideList = columnsToHideList;

            this.DataSource = objDataSource;

            this.QueryPopUp += AccRepositoryItemLookUpEdit_QueryPopUp;
        }

        private void AccRepositoryItemLookUpEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.PopulateColumns();
            this.AccPopulateColumns();
        }

        /// <summary>
        /// Rebuilds the columns from the data source, then sets Visible to false on each column
        /// whose FieldName is in the hide list. Matching uses exact, case-sensitive string
        /// comparison. When the list is null, every column stays visible.
        /// </summary>
        public void AccPopulateColumns()
        {
            this.PopulateColumns();

            if (this.m_ColumnsToHideList == null)
                return;

            foreach (DevExpress.XtraEditors.Controls.LookUpColumnInfo objLookUpColumnInfo in this.Columns)
            {
                if (this.m_ColumnsToHideList.Contains(objLookUpColumnInfo.FieldName))
                {
                    objLookUpColumnInfo.Visible = false;
                }
            }
        }
    }
}

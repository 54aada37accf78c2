/*
 * Fills a read-only grid with consecutive Fibonacci terms, each term as Nombre beside its
 * predecessor as Base. A double-click hands the row back through RetNb and RetBase with
 * DialogResult OK; Escape gives Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Minum
{
    /// <summary>
    /// Les termes consécutifs de Fibonacci, F(k) comme nombre et F(k-1) comme base. Un double-clic
    /// rend ce couple par RetNb et RetBase.
    /// </summary>
    public class Fibonacci : Form
    {
        private DataGridView DGV_Fibo;
        public int RetNb;
        public int RetBase;

        public Fibonacci()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.DGV_Fibo = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Fibo)).BeginInit();
            this.SuspendLayout();
            // 
            // DGV_Fibo
            // 
            this.DGV_Fibo.AllowUserToAddRows = false;
            this.DGV_Fibo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_Fibo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV_Fibo.Name = "DGV_Fibo";
            this.DGV_Fibo.ReadOnly = true;
            this.DGV_Fibo.RowHeadersVisible = false;
            this.DGV_Fibo.TabIndex = 0;
            this.DGV_Fibo.DoubleClick += new System.EventHandler(this.DGV_Fibo_DoubleClick);
            // 
            // Fibonacci
            // 
            this.ClientSize = new System.Drawing.Size(220, 420);
            this.Controls.Add(this.DGV_Fibo);
            this.Name = "Fibonacci";
            this.Text = "Fibonacci";
            this.Load += new System.EventHandler(this.Fibonacci_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Fibo)).EndInit();
            this.ResumeLayout(false);
        }

        private void Fibonacci_Load(object sender, EventArgs e)
        {
            // Rows start at 3 2, then 5 3 and 8 5, and stop once the term exceeds GraphNb.MAX_NB.
            int li_Prec = 2, li_Terme = 3, li_Suivant;

            DGV_Fibo.ColumnCount = 2;
            DGV_Fibo.Columns[0].Name = "Nombre";
            DGV_Fibo.Columns[1].Name = "Base";
            while (li_Terme <= GraphNb.MAX_NB)
            {
                DGV_Fibo.Rows.Add(li_Terme, li_Prec);
                li_Suivant = li_Terme + li_Prec;
                li_Prec = li_Terme;
                li_Terme = li_Suivant;
            }
        }

        private void DGV_Fibo_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no selected cell returns nothing.
            if (DGV_Fibo.SelectedCells.Count == 0)
                return;
            int li_Row = DGV_Fibo.SelectedCells[0].RowIndex;
            // Cells hold the boxed ints given to Rows.Add, so a direct cast unboxes them.
            RetNb = (int)DGV_Fibo[0, li_Row].Value;
            RetBase = (int)DGV_Fibo[1, li_Row].Value;
            DialogResult = DialogResult.OK;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                DialogResult = DialogResult.Cancel;
            return false;
        }
    }
}

namespace Minum
{
    partial class Carre: GraphNb
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DGV_Carre = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.PB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Carre)).BeginInit();
            this.SuspendLayout();
            // 
            // DGV_Carre
            // 
            this.DGV_Carre.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_Carre.Location = new System.Drawing.Point(28, 12);
            this.DGV_Carre.Name = "DGV_Carre";
            this.DGV_Carre.RowTemplate.Height = 24;
            this.DGV_Carre.Size = new System.Drawing.Size(365, 150);
            this.DGV_Carre.TabIndex = 1;
            this.DGV_Carre.DoubleClick += DGV_Carre_DoubleClick;
            // 
            // Carre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 255);
            this.Controls.Add(this.DGV_Carre);
            this.Name = "Carre";
            this.Text = "Carre";
            this.Load += new System.EventHandler(this.Carre_Load);
            this.Controls.SetChildIndex(this.DGV_Carre, 0);
            this.Controls.SetChildIndex(this.PB, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Carre)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView DGV_Carre;
    }
}

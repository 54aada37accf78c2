/*
 * Shows, in a read-only three-column grid, one row per period entry for a single number. The
 * number comes in through the int constructor and is kept in fi_Nombre. Analyse_Load first calls
 * DGV_AnalyseInit to build the columns. It then gets a row count from Nb.InvisibleNombreAnalyse
 * and copies that many entries of Nb.LngPer and Nb.ComptPer into the grid. Escape or the OemPipe
 * key closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Minum
{
   public class Analyse : GraphNb
   {
      private DataGridView DGV_Analyse;
      /// <summary>
      /// Set only by the int constructor; the parameterless constructor leaves it 0, and
      /// Analyse_Load then passes 0 on.
      /// </summary>
      int fi_Nombre;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.DGV_Analyse = new DataGridView();
         ((ISupportInitialize)(this.PB)).BeginInit();
         ((ISupportInitialize)(this.DGV_Analyse)).BeginInit();
         this.SuspendLayout();
         // 
         // DGV_Analyse
         // 
         this.DGV_Analyse.ColumnHeadersHeightSizeMode =
            DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.DGV_Analyse.Location = new Point(133, 56);
         this.DGV_Analyse.Name = "DGV_Analyse";
         this.DGV_Analyse.RowTemplate.Height = 24;
         this.DGV_Analyse.Size = new Size(365, 150);
         this.DGV_Analyse.TabIndex = 1;
         // 
         // Analyse
         // 
         this.AutoScaleDimensions = new SizeF(8F, 16F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.ClientSize = new Size(589, 253);
         this.Controls.Add(this.DGV_Analyse);
         this.Name = "Analyse";
         this.Text = "Analyse";
         this.Load += new EventHandler(this.Analyse_Load);
         this.Controls.SetChildIndex(this.DGV_Analyse, 0);
         this.Controls.SetChildIndex(this.PB, 0);
         ((ISupportInitialize)(this.PB)).EndInit();
         ((ISupportInitialize)(this.DGV_Analyse)).EndInit();
         this.ResumeLayout(false);
      }

      private IContainer components = null;

      public Analyse()
      {
         InitializeComponent();
      }
      
      public Analyse(int pi_Nombre)
      {
         fi_Nombre = pi_Nombre;
         InitializeComponent();
         PBVisible(false);
      }

      private void Analyse_Load(object sender, EventArgs e)
      {
         int LineCount=0;
         this.Top=0;
         this.Left=0;
         this.Text = "Solitude et Résonnance de " + fi_Nombre.ToString();
         DGV_AnalyseInit();
         // The form takes the grid's width, so the window is sized to the table.
         this.Width = DGV_Analyse.Width;
         DGV_Analyse.Rows.Clear();
         LineCount = Nb.InvisibleNombreAnalyse(fi_Nombre);
         // The returned count bounds the indexes read from Nb.LngPer and Nb.ComptPer, so both must
         // hold at least LineCount entries; a count of 0 leaves the grid empty.
         for(int index=0; index<LineCount; index++)
         {
            // The cell order matches the headers set in DGV_AnalyseInit: row index, then length,
            // then count.
            DGV_Analyse.Rows.Add(index
                                 ,Nb.LngPer[index]
                                 ,Nb.ComptPer[index]);
         }
      }

      private void DGV_AnalyseInit()
      {
         // ColumnCount has to be set first, because the code below names Columns[0] to Columns[2].
         DGV_Analyse.ColumnCount = 3;
         DGV_Analyse.ColumnHeadersVisible = true;
         DataGridViewCellStyle columnHeaderStyle
              = new DataGridViewCellStyle();
         columnHeaderStyle.BackColor = CouleurTxt[6];
         columnHeaderStyle.Font = new Font("Verdana", 8);
         DGV_Analyse.ColumnHeadersDefaultCellStyle
              = columnHeaderStyle;
         DGV_Analyse.Columns[0].Name="N° Per";
         DGV_Analyse.Columns[1].Name="Lng Per";
         DGV_Analyse.Columns[2].Name="Nb Per";
         DGV_Analyse.ScrollBars = ScrollBars.Vertical;
         DGV_Analyse.ReadOnly = true;
         DGV_Analyse.Enabled = true;
         DGV_Analyse.Top = 0;
         DGV_Analyse.Left = 0;
         DGV_Analyse.BackgroundColor = Couleur[0];
         DGV_Analyse.BringToFront();
      }

      /// <summary>
      /// Both keys close the form, and false is returned either way, so the key is not reported as
      /// handled.
      /// </summary>
      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
         bool result = false;
         if (keyData == Keys.Escape)
         {
            this.Close();
         }
         if (keyData == Keys.OemPipe)
         {
            this.Close();
         }
         return result;
      }
   }
}

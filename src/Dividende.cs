/*
 * Lists, for a number in a base, the dividends that share a period with a chosen dividend, and
 * opens a DivTxt window beside the list. The constructor stores the number, base and dividend and
 * sets up a one-column grid with no headers under a title label. On load, DGV_DivExtendPopulate
 * asks Nb.GetPeriodeReste for a period length and remainder. It then adds every index from 1 to
 * fi_Nombre-1 for which Nb.IsResteInPeriode holds, and sizes the label, grid and form.
 * Double-clicking a row makes that value the dividend and replaces the DivTxt. Closing this form
 * closes the DivTxt as well.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Minum
{
   public class Dividende : GraphNb
   {
      private DataGridView DGV_Div;
      private Label lbl_titre;
      int fi_Nombre;
      int fi_Base;
      int fi_Dividende;
      int fi_Long;
      /// <summary>
      /// This is the companion window that this form keeps open; it is replaced on double-click and
      /// closed in Dividende_FormClosing.
      /// </summary>
      DivTxt fi_DivTxt;

      protected override void Dispose (bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose (disposing);
      }

      private void InitializeComponent()
      {
         this.DGV_Div = new DataGridView();
         this.lbl_titre = new Label();
         ((ISupportInitialize)(this.PB)).BeginInit();
         ((ISupportInitialize)(this.DGV_Div)).BeginInit();
         this.SuspendLayout();
         // 
         // DGV_Div
         // 
         this.DGV_Div.ColumnHeadersHeightSizeMode =
            DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.DGV_Div.Location = new Point(161, 12);
         this.DGV_Div.Name = "DGV_Div";
         this.DGV_Div.ReadOnly = true;
         this.DGV_Div.RowTemplate.Height = 24;
         this.DGV_Div.ScrollBars = ScrollBars.None;
         this.DGV_Div.Size = new Size(125, 74);
         this.DGV_Div.TabIndex = 1;
         this.DGV_Div.DoubleClick += new EventHandler(this.DGV_Div_DoubleClick);
         // 
         // lbl_titre
         // 
         this.lbl_titre.AutoSize = true;
         this.lbl_titre.Location = new Point(9, -1);
         this.lbl_titre.Name = "lbl_titre";
         this.lbl_titre.Size = new Size(51, 17);
         this.lbl_titre.TabIndex = 2;
         this.lbl_titre.Text = "Label1";
         // 
         // Dividende
         // 
         this.AutoScaleDimensions = new SizeF(8F, 16F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.AutoScroll = true;
         this.ClientSize = new Size(603, 255);
         this.Controls.Add(this.DGV_Div);
         this.Controls.Add(this.lbl_titre);
         this.Name = "Dividende";
         this.Text = "Dividende ";
         this.FormClosing +=
            new FormClosingEventHandler(this.Dividende_FormClosing);
         this.Load += new EventHandler(this.Dividende_Load);
         this.Controls.SetChildIndex(this.lbl_titre, 0);
         this.Controls.SetChildIndex(this.DGV_Div, 0);
         this.Controls.SetChildIndex(this.PB, 0);
         ((ISupportInitialize)(this.PB)).EndInit();
         ((ISupportInitialize)(this.DGV_Div)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private IContainer components = null;
      public Dividende()
      {
         InitializeComponent();
      }

      public Dividende
         (int pi_Nombre, int pi_Base, int pi_Dividende, int pi_Long)
      {
         fi_Nombre = pi_Nombre;
         fi_Base = pi_Base;
         fi_Dividende = pi_Dividende;
         fi_Long = pi_Long;
         InitializeComponent();
         PBVisible(false);
         lbl_titre.Top=0;
         lbl_titre.Left=0;
         DGV_Div.RowHeadersVisible = false;
         DGV_Div.ColumnCount=1;
         DGV_Div.ColumnHeadersVisible = false;
         DGV_Div.Columns[0].Name="Diviseur";
         DGV_Div.ReadOnly = true;
         DGV_Div.Enabled = true;
         // The grid sits directly under the title label.
         DGV_Div.Top = lbl_titre.Height;
         DGV_Div.Left = 0;
         // For example, dividend 3, number 7 and base 10 give the caption "3/7 Base 10".
         this.Text = fi_Dividende.ToString() + "/" + fi_Nombre.ToString()
            + " Base " + fi_Base.ToString();
      }

      private void Dividende_Load(object sender, EventArgs e)
      {
         this.Top = 0;
         this.Left = 0;
         DGV_DivExtendPopulate();
         // The height is rebuilt from the caption and border plus the label and grid. This must
         // run after DGV_DivExtendPopulate, because that method sets the grid's height.
         this.Height = SystemInformation.CaptionHeight+
                       SystemInformation.BorderSize.Height;
         this.Height += lbl_titre.Height+DGV_Div.Height;
         fi_DivTxt = new DivTxt(fi_Nombre, fi_Base, fi_Dividende);
         fi_DivTxt.Show();
         fi_DivTxt.Top = 0;
         // The DivTxt is placed at this form's right edge, which depends on the width set during
         // populating.
         fi_DivTxt.Left = this.Width;
         fi_DivTxt.BringToFront();
      }
    
      public void DGV_DivExtendPopulate ()
      {
         int index;
         int longueur;
         int reste;
         Point periode = new Point();
         // I_Div starts at -1 so that after each add it equals the new row's index; I_Div+1 is the
         // number of rows.
         int I_Div = -1;

         DGV_Div.Rows.Clear();      
         // X of the returned point is the period's length, Y the smallest remainder of its cycle.
         periode       = Nb.GetPeriodeReste(fi_Nombre, fi_Base, fi_Dividende);
         longueur      = periode.X;
         reste         = periode.Y;
         // The loop scans every nonzero remainder modulo fi_Nombre; for fi_Nombre 7 that is 1 to
         // 6.
         for (index=1;index<fi_Nombre;index++)
         {
            if (Nb.IsResteInPeriode(fi_Nombre, fi_Base, index,
               longueur, reste))
            {
                  // An exception while adding a row is shown in a message box, and the scan then
                  // goes on with the next index.
                  try
                  {
                     I_Div++;
                     DGV_Div.Rows.Add();
                     DGV_Div.Rows[I_Div].Cells[0].Value = index;
                  }
                  catch (Exception ex)
                  {
                        MessageBox.Show(ex.Message
                           ,"DGV_DivExtendPopulate");
                  }
            }
         }
         // A period of fi_Nombre-1 holds every dividend, so no count is shown.
         if (longueur==fi_Nombre-1)
            lbl_titre.Text = "Période unique";
         else
         {
            // I_Div 0 gives "1 dividende", and I_Div 2 gives "3 dividendes".
            lbl_titre.Text = (I_Div+1).ToString() + " dividende";
            if (I_Div!=0)
               lbl_titre.Text += "s";
         }
         this.Width = lbl_titre.Width;
         // The grid shows every row without scrolling: for example, 3 rows of height 24 give 72.
         DGV_Div.Height = DGV_Div.Rows[0].Height*(I_Div+1);
      }

      protected override bool ProcessCmdKey
         (ref System.Windows.Forms.Message msg, Keys keyData)
      {
         if (keyData == Keys.Escape)
         {
            this.Close();
         }
         if (keyData == Keys.OemPipe)
         {
            this.Close();
         }
         return false;
      }

      private void DGV_Div_DoubleClick(object sender, EventArgs e)
      {
         // The row comes from the first selected cell, and its value is parsed back from the
         // cell's text.
         int RowIndex = DGV_Div.SelectedCells[0].RowIndex;
         fi_Dividende = int.Parse(DGV_Div[0,RowIndex].Value.ToString());
         this.Text = fi_Dividende.ToString() + "/" + fi_Nombre.ToString()
            + " Base " + fi_Base.ToString();           
         // The old DivTxt is closed before the new one opens, so only one stays open.
         if (fi_DivTxt != null)
            fi_DivTxt.Close();
         fi_DivTxt = new DivTxt(fi_Nombre, fi_Base, fi_Dividende);
         fi_DivTxt.Show();
         fi_DivTxt.Top = 0;
         fi_DivTxt.Left = this.Width;
         fi_DivTxt.BringToFront();
      }

      private void Dividende_FormClosing(object sender, FormClosingEventArgs e)
      {
         if (fi_DivTxt != null)
            fi_DivTxt.Close();
      }
   }
}

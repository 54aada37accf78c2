/*
 * Shows the long division of pi_Dividende by pi_Nombre in base pi_Base as text. The first line
 * splits the dividend; each later line multiplies the remainder by the base and divides again,
 * until the remainder is 0 or comes back. The window title repeats the dividend, divisor and base.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Minum
{
    /// <summary>
    /// Le détail d'une division longue : une ligne par reste, jusqu'à la division juste ou au
    /// retour d'un reste déjà vu.
    /// </summary>
    public class DivTxt : Form
    {
        private TextBox txtb_Division;

        public DivTxt(int pi_Nombre, int pi_Base, int pi_Dividende)
        {
            InitializeComponent();
            this.Text = pi_Dividende.ToString() + "/" + pi_Nombre.ToString()
                + " Base " + pi_Base.ToString();
            txtb_Division.Text = Division(pi_Nombre, pi_Base, pi_Dividende);
            txtb_Division.Select(0, 0);
        }

        private void InitializeComponent()
        {
            this.txtb_Division = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtb_Division
            // 
            this.txtb_Division.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtb_Division.Multiline = true;
            this.txtb_Division.Name = "txtb_Division";
            this.txtb_Division.ReadOnly = true;
            this.txtb_Division.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtb_Division.TabIndex = 0;
            // 
            // DivTxt
            // 
            this.ClientSize = new System.Drawing.Size(260, 400);
            this.Controls.Add(this.txtb_Division);
            this.Name = "DivTxt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DivTxt";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private string Division(int pi_Nombre, int pi_Base, int pi_Dividende)
        {
            StringBuilder lsb_Texte = new StringBuilder();
            // Indexed by remainder 0..n-1. A value of 0 means the remainder has not been seen yet,
            // so steps count from 1.
            int[] li_Rang = new int[pi_Nombre];
            int li_Etape = 0;
            int li_Reste = pi_Dividende % pi_Nombre;

            lsb_Texte.Append(pi_Dividende + " = " + pi_Dividende / pi_Nombre + "x" + pi_Nombre
                + "+" + li_Reste + Environment.NewLine);
            while (li_Reste != 0 && li_Rang[li_Reste] == 0)
            {
                li_Etape++;
                li_Rang[li_Reste] = li_Etape;
                // Using long keeps remainder x base from overflowing int.
                long ll_Produit = (long)li_Reste * pi_Base;
                int li_Suivant = (int)(ll_Produit % pi_Nombre);
                lsb_Texte.Append(li_Reste + "x" + pi_Base + " = " + ll_Produit / pi_Nombre + "x"
                    + pi_Nombre + "+" + li_Suivant + Environment.NewLine);
                li_Reste = li_Suivant;
            }
            if (li_Reste == 0)
                lsb_Texte.Append("Division juste");
            else
                lsb_Texte.Append("Période de " + (li_Etape + 1 - li_Rang[li_Reste]));
            return lsb_Texte.ToString();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                this.Close();
            return false;
        }
    }
}

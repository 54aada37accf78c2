/*
 * Builds an explanatory text for a number and a base in a read-only text box, then sizes the box
 * and the form to fit it. Explication_Load labels each value "Premier" or "première" when
 * Nb.GetPremDiv returns the value itself, and shows the base reduced modulo the number. It then
 * divides the number repeatedly by Nb.GetPGCD with that remainder until the result is 1, and gives
 * that reduced divisor minus one as the theoretical total of period lengths. Next it lists the
 * counts and lengths from Nb.InvisibleAnalyse through Nb.ComptPer and Nb.LngPer, with the sum of
 * their products to compare. Escape, E or OemPipe closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Minum
{
   public class Explication: GraphNb
   {
      int fi_Nombre;
      int fi_Base;
      private TextBox txtb_Euler;

      private IContainer components = null;
      public Explication()
      {
         InitializeComponent();
      }
      public Explication(int pi_Nombre, int pi_Base)
      {
         fi_Nombre = pi_Nombre;
         fi_Base = pi_Base;
         InitializeComponent();
         this.Text = fi_Nombre.ToString() + " Base " + fi_Base.ToString();
      }

      /// <summary>
      /// lignes sizes the text box, so each appended line must increment it.
      /// </summary>
      private void Explication_Load(object sender, EventArgs e)
      {
         int reste=0;
         int lignes=0;
         string Enonce="";
         int test=0;
         int quotient;
         int diviseur;
         string s="";
         int longueur=0;
         int longsum=0;
         PBVisible(false);
         this.Top=0;
         this.Left=0;
         txtb_Euler.Top=0;
         // The form's width follows the text box's width, which starts at 366.
         this.Width = txtb_Euler.Width;

         if ( Nb.GetPremDiv(fi_Nombre)==fi_Nombre)
            Enonce = "Premier = " + fi_Nombre.ToString()
                     + Environment.NewLine;
         else
            Enonce = "Nombre = " + fi_Nombre.ToString()
                 + " = " + Nb.GetDiv(fi_Nombre).ToString()
                 + Environment.NewLine;
         lignes++;
         if (Nb.GetPremDiv(fi_Base)==fi_Base)
            Enonce = Enonce + "Base = "
                     + fi_Base.ToString() + " (première)."
                     + Environment.NewLine;
         else
            Enonce = Enonce + "Base = "
                     + fi_Base.ToString()
                     + " = " + Nb.GetDiv(fi_Base).ToString()
                     + Environment.NewLine;
         lignes++;
         // For example, base 10 and number 7 give reste 3.
         reste = fi_Base%fi_Nombre;
         // For positive values, reste differs from fi_Base only when the base is at least the
         // number; 10 and 7 then give "Base=10=3+7n (n=1)".
         if (reste!=fi_Base)
         {
            quotient = fi_Base/fi_Nombre;
            s = "Base="+ fi_Base.ToString()
            +"="+ reste.ToString()+ "+" + fi_Nombre.ToString()
            +"n";
            s = s + " (n=" + quotient.ToString() + ")";
            Enonce = Enonce + s + Environment.NewLine;
            lignes++;
         }
         // The reste==0 guard avoids dividing by zero. Base 12 with number 9 gives reste 3 and
         // quotient 3, and since 3*3 equals 9 the line is written; base 10 with number 7 gives
         // 2*3=6, so nothing is written.
         quotient = (reste==0) ? 0 : fi_Nombre/reste;
         if (quotient*reste==fi_Nombre)
         {
            s = "Base="+ fi_Base.ToString()
            +"="+ reste.ToString()
            +"*" + quotient.ToString();
            s = s + "=" + fi_Nombre.ToString();
            Enonce = Enonce + s + Environment.NewLine;
            lignes++;
         }
         diviseur = fi_Nombre;
         // test starts at 0, so the loop runs at least once. Each pass divides diviseur by
         // Nb.GetPGCD(diviseur, reste) until that returns 1; for example, results 2, 2 and 1 take
         // 12 to 6 and then to 3.
         while (test!=1)
         {
            test = Nb.GetPGCD(diviseur,reste);
            if (test == 1)
            {
               s = "Base=" +reste.ToString() + " et " + diviseur.ToString();
               s = s + " premiers entre eux => " + diviseur.ToString();
               Enonce = Enonce + s + Environment.NewLine;
               lignes++;
            }
            else
            {
               s = reste.ToString() + " et " + diviseur.ToString();
               s = s + " divisibles par " + test.ToString();
               s = s + " =>\t " + diviseur.ToString()
                 + " / " + test.ToString() + " = ";
               diviseur = diviseur/test;
               s = s + diviseur.ToString();
               Enonce = Enonce + s + Environment.NewLine;
               lignes++;
            }
         }
         Enonce = Enonce + "====================="
            + Environment.NewLine;
         lignes++;
         // s starts a new text here and ends in its own NewLine, and the next part goes into the
         // same s, so two lines are counted.
         s = "Total théorique des longueurs de toutes les périodes ="
             + Environment.NewLine;
         lignes++;
         s = s + diviseur.ToString() + " - 1 = ";
         // diviseur is decremented in place, so after this it no longer holds the reduced divisor;
         // for example, 3 gives "3 - 1 = 2".
         diviseur--;
         s = s + diviseur.ToString();
         Enonce = Enonce + s + Environment.NewLine;
         lignes++;
         Enonce = Enonce + "====================="
            + Environment.NewLine;
         lignes++;
         // test is reused here as the number of entries read from Nb.ComptPer and Nb.LngPer.
         test = Nb.InvisibleAnalyse(fi_Nombre, fi_Base);
         for (int index=0; index<test; index++)
         {
            if (Nb.ComptPer[index]!=0)
            {
               // Entries with a zero count are skipped. Index 0 is reported only as a "fois juste"
               // count and is not added to longsum. For any other index, count 2 and length 3 give
               // "2 périodes de 3 chiffres 2 x 3 = 6".
               if (index == 0)
               {
                  s = Nb.ComptPer[index].ToString() + " fois juste";
               }
               else
               {
                  s = Nb.ComptPer[index].ToString() + " période";
                  if (Nb.ComptPer[index]>1)
                     s = s + "s";
                  s = s + " de " + Nb.LngPer[index] + " chiffre";
                  if (Nb.LngPer[index]>1)
                     s = s + "s";
                  s = s + " " + Nb.ComptPer[index].ToString()
                        + " x " + Nb.LngPer[index].ToString() + " = ";
                  longueur = Nb.ComptPer[index]*Nb.LngPer[index];
                  s = s + longueur.ToString();
                  longsum += longueur;
               }
               Enonce = Enonce + s + Environment.NewLine;
               lignes++;
            }
         }
         Enonce = Enonce + "Somme des longueurs = " + longsum
            +  Environment.NewLine;
         lignes++;
         // longsum is 0 when no entry after index 0 had a nonzero count.
         if (longsum==0)
         {
            Enonce = Enonce + "Toujours juste" + Environment.NewLine;
            lignes++;
         }
         Enonce += Environment.NewLine;
         lignes++;
         Enonce = Enonce + "Leonhard Euler" + Environment.NewLine;
         lignes++;
         txtb_Euler.Text = Enonce;
         // One spare line is added: a font height of 16 with 12 lines gives 18 × 13 = 234.
         txtb_Euler.Height = (txtb_Euler.Font.Height+2)*(lignes+1);
         this.Height= txtb_Euler.Height+SystemInformation.CaptionHeight;
         // The caret moves to the end of the text and the selection is cleared, so the text does
         // not show as highlighted.
         txtb_Euler.SelectionStart = txtb_Euler.Text.Length;
         txtb_Euler.DeselectAll();
     }

      protected override bool ProcessCmdKey
         (ref System.Windows.Forms.Message msg, Keys keyData)
      {
         if (keyData == Keys.Escape)
         {
            this.Close();
         }
         if (keyData == Keys.E)
         {
            this.Close();
         }
         if (keyData == Keys.OemPipe)
         {
            this.Close();
         }
         return false;
     }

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
         this.txtb_Euler = new TextBox();
         ((ISupportInitialize)(this.PB)).BeginInit();
         this.SuspendLayout();
         // 
         // txtb_Euler
         // 
         this.txtb_Euler.Location = new Point(-3, -1);
         this.txtb_Euler.Multiline = true;
         this.txtb_Euler.Name = "txtb_Euler";
         this.txtb_Euler.ReadOnly = true;
         this.txtb_Euler.Size = new Size(366, 22);
         this.txtb_Euler.TabIndex = 0;
         // 
         // Explication
         // 
         this.AutoScaleDimensions = new SizeF(8F, 16F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.ClientSize = new Size(886, 543);
         this.Controls.Add(this.txtb_Euler);
         this.Name = "Explication";
         this.Text = "Euler ?";
         this.Load += new EventHandler(this.Explication_Load);
         this.Controls.SetChildIndex(this.txtb_Euler, 0);
         this.Controls.SetChildIndex(this.PB, 0);
         ((ISupportInitialize)(this.PB)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

   }
}

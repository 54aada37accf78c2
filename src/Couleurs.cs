/*
 * Builds one button per entry of the inherited Couleur and CouleurTxt arrays, named "Color" or
 * "ColorTxt" plus the index, and lets the user recolor an entry through a ColorDialog. The button
 * name is the only link back to the array slot. Couleur_Click parses that name, writes the opaque
 * chosen color into the slot in place, repaints the button and saves the color under Colors in
 * IniFile as "255,R,G,B".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Minum
{
    /// <summary>
    /// Un bouton par couleur du graphe (Couleur) et du texte (CouleurTxt). La couleur choisie
    /// remplace la sienne et s'écrit aussitôt dans Minum.ini, que chaque fenêtre relit.
    /// </summary>
    public class Couleurs : GraphNb
    {
        private FlowLayoutPanel flp_Couleurs;

        public Couleurs()
        {
            InitializeComponent();
            PBVisible(false);
        }

        private void InitializeComponent()
        {
            this.flp_Couleurs = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.PB)).BeginInit();
            this.SuspendLayout();
            // 
            // flp_Couleurs
            // 
            this.flp_Couleurs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flp_Couleurs.Name = "flp_Couleurs";
            this.flp_Couleurs.TabIndex = 1;
            // 
            // Couleurs
            // 
            this.ClientSize = new System.Drawing.Size(440, 230);
            this.Controls.Add(this.flp_Couleurs);
            this.Name = "Couleurs";
            this.Text = "Couleurs";
            this.Load += new System.EventHandler(this.Couleurs_Load);
            this.Controls.SetChildIndex(this.flp_Couleurs, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PB)).EndInit();
            this.ResumeLayout(false);
        }

        private void Couleurs_Load(object sender, EventArgs e)
        {
            for (int li_i = 0; li_i < Couleur.Length; li_i++)
                AjouteBouton("Color" + li_i, Couleur[li_i]);
            for (int li_i = 0; li_i < CouleurTxt.Length; li_i++)
                AjouteBouton("ColorTxt" + li_i, CouleurTxt[li_i]);
        }

        private void AjouteBouton(string ps_Cle, Color pc_Couleur)
        {
            Button lbt_Couleur = new Button();
            lbt_Couleur.Name = ps_Cle;
            lbt_Couleur.Text = ps_Cle;
            lbt_Couleur.Size = new Size(100, 40);
            lbt_Couleur.BackColor = pc_Couleur;
            // Weights 299, 587 and 114 sum to 1000, so the test means a weighted brightness below
            // 128 out of 255. Blue (0,0,255) gives 29070 and gets white text; yellow (255,255,0)
            // gives 225930 and gets black text.
            lbt_Couleur.ForeColor = (pc_Couleur.R * 299 + pc_Couleur.G * 587 + pc_Couleur.B * 114 < 128000) ? Color.White : Color.Black;
            lbt_Couleur.Click += new EventHandler(this.Couleur_Click);
            flp_Couleurs.Controls.Add(lbt_Couleur);
        }

        private void Couleur_Click(object sender, EventArgs e)
        {
            Button lbt_Couleur = (Button)sender;
            // The longer prefix is tested because every name starts with "Color". The 8 and 5
            // below are the prefix lengths, so "ColorTxt3" yields index 3.
            bool lb_Texte = lbt_Couleur.Name.StartsWith("ColorTxt");
            Color[] lc_Table = lb_Texte ? CouleurTxt : Couleur;
            int li_i = int.Parse(lbt_Couleur.Name.Substring(lb_Texte ? 8 : 5));
            ColorDialog lcd_Choix = new ColorDialog();

            lcd_Choix.Color = lc_Table[li_i];
            lcd_Choix.CustomColors = (lb_Texte ? CustomColorTxt : CustomColorGraphe).ToArray();
            if (lcd_Choix.ShowDialog(this) != DialogResult.OK)
                return;
            // Alpha is forced to 255 so the color kept in the array matches the saved string,
            // whose alpha is written as 255.
            lc_Table[li_i] = Color.FromArgb(255, lcd_Choix.Color);
            lbt_Couleur.BackColor = lc_Table[li_i];
            WritePrivateProfileString("Colors", lbt_Couleur.Name, "255," + lc_Table[li_i].R + ","
                + lc_Table[li_i].G + "," + lc_Table[li_i].B, IniFile);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                this.Close();
            return false;
        }
    }
}

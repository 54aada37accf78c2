/*
 * A read-only window listing the keys of the main window and of MinuPlan; Escape closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Minum
{
    /// <summary>
    /// Les touches de la fenêtre principale et de MinuPlan.
    /// </summary>
    public class Help : Form
    {
        /// <summary>
        /// Multiline, read-only and scrolling vertically, as set up in InitializeComponent.
        /// </summary>
        private TextBox txtb_Aide;

        public Help()
        {
            InitializeComponent();
            // Each entry is one line with a tab between the key and its effect, and the empty
            // entry leaves a blank line between the two sections. The text is only displayed and
            // is not tied to any key handler, so it must be edited by hand when a binding changes.
            txtb_Aide.Text = String.Join(Environment.NewLine, new string[]
            {
                "Fenêtre principale",
                "Haut / Bas\tnombre + 1 / - 1",
                "Droite / Gauche\tbase + 1 / - 1",
                "Alt+Haut / Alt+Bas\tnombre premier suivant / précédent",
                "Alt+Droite / Alt+Gauche\tpremier proche et base de période pleine suivante / précédente",
                "M\tbase modulo nombre",
                "I\tbase inverse",
                "|\taffiche ou cache la grille des périodes",
                "A\tnombre et base au hasard",
                "Z\tnombre et base au hasard toutes les 5 secondes (marche / arrêt)",
                "N\tnouveau nombre",
                "B\tnouvelle base",
                "D\tnouveau dividende et le détail de sa division",
                "Ctrl+N / Ctrl+B / Ctrl+D\tincrément du nombre / de la base / du dividende",
                "E\texplication (Euler)",
                "Q\tbases carrées",
                "R\tsolitude et résonnance du nombre (analyse)",
                "F\tsérie de Fibonacci",
                "S\tsauvegarder l'image",
                "Entrée\tMinuPlan : la période de chaque base",
                "F1\tcette aide",
                "Echap\tmenu ; dans le menu, quitter",
                "Double-clic sur le graphe\tmenu ou plein écran",
                "Double-clic sur la grille\tle cycle du dividende et sa fenêtre Dividende",
                "",
                "MinuPlan",
                "Entrée\tretour au graphe avec ce nombre et cette base",
                "Droite / Gauche\tbase suivante / précédente",
                "Haut / Bas\tnombre + 1 / - 1",
                "Alt+Haut / Alt+Bas\tnombre premier suivant / précédent",
                "I\tbase inverse",
                "Echap\tquitter",
                "Double-clic\tretour au graphe"
            });
            // Places the caret at the start with nothing selected, so the list opens on its first
            // line.
            txtb_Aide.Select(0, 0);
        }

        private void InitializeComponent()
        {
            this.txtb_Aide = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtb_Aide
            // 
            this.txtb_Aide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtb_Aide.Multiline = true;
            this.txtb_Aide.Name = "txtb_Aide";
            this.txtb_Aide.ReadOnly = true;
            this.txtb_Aide.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtb_Aide.TabIndex = 0;
            // 
            // Help
            // 
            this.ClientSize = new System.Drawing.Size(560, 560);
            this.Controls.Add(this.txtb_Aide);
            this.Name = "Help";
            this.Text = "Aide";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Returns false for every key, Escape included, so the key still goes through normal
        /// handling, such as scrolling the text box.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                this.Close();
            return false;
        }
    }
}

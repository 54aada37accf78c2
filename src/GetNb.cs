/*
 * Asks for one integer for the field named ps_Champ, starting from a given value. OK sets
 * DialogResult OK only once the text parses and, for Nombre or Base, lies in range. Otherwise a
 * message is shown and the text is reselected for retyping. Cancel closes the dialog through its
 * own DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Minum
{
    /// <summary>
    /// Saisie d'un nombre : Nombre, Base, Dividende ou un incrément. OK ne ferme qu'un nombre
    /// que la lecture de Minum.ini accepterait.
    /// </summary>
    public class GetNb : Form
    {
        private Label lbl_Champ;
        public MaskedTextBox MTB_NombreEntré;
        private Button bt_OK;
        private Button bt_Cancel;
        /// <summary>
        /// The field name is shown in the label, and bt_OK_Click uses it to pick the range check.
        /// </summary>
        private string fs_Champ;

        public GetNb(string ps_Champ, int pi_Valeur)
        {
            fs_Champ = ps_Champ;
            InitializeComponent();
            lbl_Champ.Text = ps_Champ;
            MTB_NombreEntré.Text = pi_Valeur.ToString();
        }

        /// <summary>
        /// Prefills the field with pi_Base; the four-argument form prefills it with pi_Valeur.
        /// </summary>
        public GetNb(string ps_Champ, int pi_Nombre, int pi_Base)
            : this(ps_Champ, pi_Base)
        {
        }

        public GetNb(string ps_Champ, int pi_Nombre, int pi_Base, int pi_Valeur)
            : this(ps_Champ, pi_Valeur)
        {
        }

        private void InitializeComponent()
        {
            this.lbl_Champ = new System.Windows.Forms.Label();
            this.MTB_NombreEntré = new System.Windows.Forms.MaskedTextBox();
            this.bt_OK = new System.Windows.Forms.Button();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Champ
            // 
            this.lbl_Champ.AutoSize = true;
            this.lbl_Champ.Location = new System.Drawing.Point(12, 15);
            this.lbl_Champ.Name = "lbl_Champ";
            this.lbl_Champ.Size = new System.Drawing.Size(50, 13);
            this.lbl_Champ.TabIndex = 0;
            // 
            // MTB_NombreEntré
            // 
            this.MTB_NombreEntré.Location = new System.Drawing.Point(110, 12);
            this.MTB_NombreEntré.Mask = "99999";
            this.MTB_NombreEntré.Name = "MTB_NombreEntré";
            this.MTB_NombreEntré.Size = new System.Drawing.Size(100, 20);
            this.MTB_NombreEntré.TabIndex = 1;
            // 
            // bt_OK
            // 
            this.bt_OK.Location = new System.Drawing.Point(40, 48);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new System.Drawing.Size(75, 23);
            this.bt_OK.TabIndex = 2;
            this.bt_OK.Text = "OK";
            this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_Cancel.Location = new System.Drawing.Point(135, 48);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_Cancel.TabIndex = 3;
            this.bt_Cancel.Text = "Cancel";
            // 
            // GetNb
            // 
            this.AcceptButton = this.bt_OK;
            this.CancelButton = this.bt_Cancel;
            this.ClientSize = new System.Drawing.Size(230, 85);
            this.Controls.Add(this.lbl_Champ);
            this.Controls.Add(this.MTB_NombreEntré);
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.bt_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetNb";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GetNb";
            this.Shown += new System.EventHandler(this.GetNb_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void GetNb_Shown(object sender, EventArgs e)
        {
            // La valeur est sélectionnée, à l'ouverture comme après un refus : la frappe la remplace.
            MTB_NombreEntré.Focus();
            MTB_NombreEntré.SelectAll();
        }

        private void bt_OK_Click(object sender, EventArgs e)
        {
            int li_Valeur;
            string ls_Erreur = null;

            // An empty or blank field fails TryParse and gets "Entrez un nombre". Fields other
            // than Nombre and Base only need to parse.
            if (!int.TryParse(MTB_NombreEntré.Text.Trim(), out li_Valeur))
                ls_Erreur = "Entrez un nombre";
            else if (fs_Champ == "Nombre" && (li_Valeur < 2 || li_Valeur > GraphNb.MAX_NB))
                ls_Erreur = "Le nombre doit être compris entre 2 et " + GraphNb.MAX_NB.ToString();
            else if (fs_Champ == "Base" && li_Valeur < 2)
                ls_Erreur = "La base doit être au moins 2";
            if (ls_Erreur != null)
            {
                MessageBox.Show(ls_Erreur, fs_Champ);
                // Reuses the Shown handler to refocus the field and select the rejected value.
                GetNb_Shown(sender, e);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Lists each base from 2 to the number minus 2 whose square leaves 1 modulo the number, with two
 * counts per base read from Nb.ComptPer after Nb.InvisibleAnalyse, then sizes the form to the
 * grid; double-clicking one selected cell puts that row's base in Nb.Base and closes with OK, and
 * an empty result hides the form with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Minum
{
    public partial class Carre : GraphNb
    {

        private int fi_Nombre;

        public Carre()
        {
            InitializeComponent();
        }
        public Carre(int pi_Nombre)
        {
            // Carre_Load reads fi_Nombre, so it must be set here; the parameterless constructor
            // leaves it at 0, and then the loop never runs.
            fi_Nombre = pi_Nombre;
            InitializeComponent();

            PBVisible(false); //dgv en premier

        }
        private void Carre_Load(object sender, EventArgs e)
        {
            int li;
            int li_nb = 0;
            bool lb_carre = false;

            Top    = 0;
            Left   = 0;
            Width  = DGV_Carre.Width; // dimensions du piedecran
            Text = "Bases carrées avec " + fi_Nombre.ToString();

            DGVInit();
            DGV_Carre.Rows.Clear();
            // Starting at 2 and stopping before n - 1 skips the trivial roots 1 and n - 1; for n =
            // 8 the loop tests 2 to 6 and keeps 3 and 5, since 9 and 25 both leave 1 mod 8.
            for (li = 2; li < fi_Nombre - 1; li++)
                if ((li * li) % fi_Nombre == 1)
                {
                    lb_carre = true;
                    Nb.InvisibleAnalyse(fi_Nombre, li); // pour 60 = 2x2x3x5 mettre 12 ou 20 enlever 1 ou 3 ou 5
                    DGV_Carre.Rows.Add(li, Nb.ComptPer[2], Nb.ComptPer[1]);
                    li_nb++;

                }
            // One row height per base plus two more, so the two bases of 8 give four row heights.
            DGV_Carre.Height = DGV_Carre.Rows[0].Height * (li_nb + 2);
            Text = li_nb.ToString() + " bases carrées avec " + fi_Nombre.ToString();
            // Height is reset to caption plus border before the grid height is added, so the
            // window fits the grid.
            Height = SystemInformation.CaptionHeight + SystemInformation.BorderSize.Height;
            Height += DGV_Carre.Height;


            // With no base found, the form hides and reports Cancel to its caller before the
            // message box appears.
            if (!lb_carre)
            {
                Visible = false;
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                MessageBox.Show("Pas de carré touvé", "Nombre " + fi_Nombre.ToString());

            }
        }
 
   
        private void DGVInit()
        {
            DGV_Carre.ColumnCount = 3;  // le nombre de colonne et la prise en compte du titre
            DGV_Carre.ColumnHeadersVisible = true;  // pour afficher les en-till

            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.BackColor = CouleurTxt[6];
            columnHeaderStyle.Font = new Font("Verdana", 8);
            DGV_Carre.ColumnHeadersDefaultCellStyle = columnHeaderStyle;

            DGV_Carre.Columns[0].Name = "Bases";
            DGV_Carre.Columns[1].Name = "Per = 2";
            DGV_Carre.Columns[2].Name = "Per = 1";

            DGV_Carre.ScrollBars = ScrollBars.Vertical;

            DGV_Carre.ReadOnly = true;
            DGV_Carre.Enabled = true;
            DGV_Carre.Top = 0;
            DGV_Carre.Left = 0;
            DGV_Carre.BackgroundColor = Couleur[0];
            DGV_Carre.BringToFront();



        }

        protected override bool ProcessCmdKey(ref Message msg,
            Keys keyData)   //function  keyevent
        {
           bool lb_returncle = false;  //  touches ne traiter par windpws 

           // keyData includes modifiers, so only the bare keys match; returning false lets every
           // key continue through normal processing.
           if ((keyData == Keys.Escape) || (keyData == Keys.S) || (keyData == Keys.OemPipe))
            {
                    Close();
                }
            
            return lb_returncle;
        }

        private void DGV_Carre_DoubleClick(object sender, EventArgs e)
        {
            int li_nbl;
            int li_nbc;


            DialogResult = System.Windows.Forms.DialogResult.OK;
            // Acts only when exactly one cell is selected and always reads column 0 of its row, so
            // double-clicking a count cell still picks that row's base.
            li_nbl = DGV_Carre.GetCellCount(DataGridViewElementStates.Selected);
            if (li_nbl == 1)
            {
                li_nbl = DGV_Carre.SelectedCells[0].RowIndex;
                li_nbc = 0;
                Nb.Base = int.Parse(DGV_Carre[li_nbc, li_nbl].Value.ToString());
                Close();
            }
            

        }
    }
}

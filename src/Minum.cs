/*
 * Draws a number N (gi_Nombre) and a base B (gi_Base) as a circle. A value v sits on it at angle
 * 2πv/N, clockwise from the top. For every dividend from 1 to N-1, chords join the successive
 * values that Nb.GetPeriodeInfini leaves in Nb.Chiffre, and the grid lists each drawn dividend
 * with its length, followed by a text summary of the lengths. Keys and menu items change N or B,
 * overlay single dividends, open a CSV list, save the picture and write N, B and the colors to the
 * ini file. GrapheEucl redraws everything and snapshots the result into bmpGrapheSave, which later
 * restores wipe overlays from. Drawing loops call Application.DoEvents, so keys and timer ticks
 * run nested inside them; each loop then compares its arguments with gi_Nombre and gi_Base and
 * stops when a newer request has changed them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Minum
{
    public partial class Minum : GraphNb
    {
        /// <summary>
        /// When N or B is below this value (110), GrapheEucl draws a labelled dial around the
        /// circle. The drawing methods then shrink the graph radius by gi_LargCadran, so chords end
        /// on the circle that the dial surrounds.
        /// </summary>
        const int LIM_CADRAN = 110;
        System.Windows.Forms.DataGridView DGV;
        System.Windows.Forms.MenuStrip menuEuclid;
        private System.Windows.Forms.ToolStripMenuItem MenuNombre;
        private System.Windows.Forms.ToolStripMenuItem MenuNew;
        private System.Windows.Forms.ToolStripMenuItem MenuOpen;
        private System.Windows.Forms.ToolStripMenuItem MenuSave;
        private System.Windows.Forms.ToolStripMenuItem MenuExit;
        private System.Windows.Forms.ToolStripMenuItem MenuOptions;
        private System.Windows.Forms.ToolStripMenuItem MenuColorGraph;
        private System.Windows.Forms.ToolStripMenuItem MenuColorText;
        private System.Windows.Forms.ToolStripMenuItem MenuBresenahm;
        private System.Windows.Forms.ToolStripMenuItem MenuResolution;
        private System.Windows.Forms.ToolStripMenuItem MenuMaxNumber;
        private System.Windows.Forms.ToolStripMenuItem MenuHelp;
        private System.Windows.Forms.ToolStripMenuItem MenuHelpAffiche;
        private System.Windows.Forms.ToolStripMenuItem MenuAbout;
        private System.Windows.Forms.ToolStripMenuItem MenuNewNumber;
        private System.Windows.Forms.ToolStripMenuItem MenuNewBase;
        private System.Windows.Forms.ToolStripMenuItem MenuNewDividende;
        private System.Windows.Forms.ToolStripMenuItem MenuNewIncrement;
        private System.Windows.Forms.ToolStripMenuItem MenuNewIncNumber;
        private System.Windows.Forms.ToolStripMenuItem MenuNewIncBase;
        private System.Windows.Forms.ToolStripMenuItem MenuNewIncDividende;
        private System.Windows.Forms.ToolStripMenuItem MenuCalcul;
        private System.Windows.Forms.ToolStripMenuItem MenuFibonacci;
        private System.Windows.Forms.ToolStripMenuItem MenuInverse;
        private System.Windows.Forms.ToolStripMenuItem MenuCarre;
        private System.Windows.Forms.Timer timer1;


        /// <summary>
        /// The requested number. Drawing loops compare their own arguments against this and gi_Base
        /// after each DoEvents, so changing either from a key handler or a timer tick makes a
        /// running draw stop early.
        /// </summary>
        public int gi_Nombre;
        public int gi_Base;
        /// <summary>
        /// These are set through GetNumber. The increments are only stored here; gi_IncNombre and
        /// gi_IncBase are passed to Forme_Nombre at load.
        /// </summary>
        public int gi_Dividende = 1, gi_IncNombre = 1, gi_IncBase = 1, gi_IncDividende = 1;
        /// <summary>
        /// Built once in Minum_Load with the starting values; GetDebFin only clears its title.
        /// </summary>
        public Forme_Nombre Form_Anim;
        /// <summary>
        /// Wanted visibility of the grid. The pipe key toggles it, and PB_DoubleClick reapplies it
        /// after switching menu mode.
        /// </summary>
        private bool gbl_DGVisible = false;

        private int CptDejaVu = 0;
        /// <summary>
        /// Holds the keys of remainders and chords already drawn during one full graph. CptDejaVu
        /// is the number of used entries and is reset to zero before each full graph, each file
        /// load and each overlay drawn once the graph is finished.
        /// </summary>
        private int[] DejaVu = new int[MAX_NB];
        /// <summary>
        /// Pixels taken off the graph radius when a dial is drawn, leaving a ring for the ticks and
        /// labels.
        /// </summary>
        private int gi_LargCadran = 30;
        /// <summary>
        /// Replaced on each dial draw: 8 pt Tahoma, or 10 pt when N (or B, for the base dial) is
        /// below 62.
        /// </summary>
        private Font lf_FonteCadran;
        /// <summary>
        /// Static mode flag, true while the menu and window frame are shown. In this mode Escape
        /// exits the program; otherwise Escape only brings the menu back.
        /// </summary>
        private static bool IsMenu = true;
        /// <summary>
        /// gb_GrapheFini is set only when GrapheEucl has finished every dividend; after that,
        /// overlays draw repeated chords instead of stopping at them. gb_EffBres makes overlays use
        /// GrapheDividendeInfini with bres_moveto/bres_lineto instead of GrapheDividende with
        /// DrawLine.
        /// </summary>
        private bool gb_CadranVisible = true, gb_GrapheFini = false, gb_EffBres = false;
        
        /// <summary>
        /// When set, GrapheDividendeInfini stops after its current chord and reports the dividend
        /// as not drawn.
        /// </summary>
        public bool SortieSecour = false;
        /// <summary>
        /// Created at load and kept for the whole run. Enter shows it, and Escape in full-screen
        /// mode hides it.
        /// </summary>
        private MinuPlan Fenetre_GraphePlan = null;
        /// <summary>
        /// The Explication, DivTxt, Dividende, Fibonacci and Resolution windows are closed before a
        /// new instance replaces them. The Help window is replaced without being closed.
        /// </summary>
        private Help Fenetre_Aide;
        private DivTxt Fenetre_Detail_Calcul;
        private Dividende Fenetre_Dividende;
        private Explication Fenetre_Explic;
        private Fibonacci Fenetre_SérieDeFibonacci;
        private GetNb Fenetre_DialogNb;
        private Resolution Fenetre_Resolution;
        /// <summary>
        /// The exit paths call SaveColors only when this is true.
        /// </summary>
        private bool IfColorChange = false;

        /// <summary>
        /// Rec is a struct built from these statics when the form is constructed. It keeps the
        /// values they had at that moment, so later changes to them do not move it.
        /// </summary>
        public static int x = 0, y = 0, li_Wid = 0, li_height = 0;
        public System.Drawing.Rectangle Rec = new System.Drawing.Rectangle(x, y, li_Wid, li_height);
        /// <summary>
        /// True while the random slideshow runs. Every key other than Escape stops the timer first,
        /// and Z starts it again only if it was not running before that key.
        /// </summary>
        public static bool IsTimer = false;
        /// <summary>
        /// The base generator gets its own seed from a new Guid, so the two sequences differ even
        /// when both generators are created at the same moment.
        /// </summary>
        private Random rndNombre = new Random();
        private Random rndBase = new Random(Guid.NewGuid().GetHashCode());

        /// <summary>
        /// Only builds the controls; the values, the grid and the first graph are set up in
        /// Minum_Load.
        /// </summary>
        public Minum()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up state in this order: stop the slideshow, take N and B from Nb, enter full-screen
        /// mode, run the base Init and lay out the grid. Helper windows are created before the
        /// first draw is queued.
        /// </summary>
        private void Minum_Load(object sender, EventArgs e)
        {
            timer1.Stop();
            IsTimer = false;

            // The starting values come from Nb; on exit, ProcessCmdKey and MenuExit_Click write
            // Nb.Nombre and Nb.Base to the ini file.
            gi_Nombre = Nb.Nombre;
            gi_Base = Nb.Base;

            // Starts borderless and maximized without the menu; a double-click on the picture or
            // Escape brings the menu back.
            MenuVisible(false);
            Init();
            DGVInit();

            Form_Anim = new Forme_Nombre(gi_Nombre, gi_Base, gi_IncNombre, gi_IncBase);

            gbl_DGVisible = true;
            DGV.Visible = true;
            // The grid background matches the graph background, Couleur[0].
            DGV.BackgroundColor = Couleur[0];
            DGV.BringToFront();

            // Show followed by Hide creates the plan window once and leaves it out of sight. Enter
            // later only makes it visible and passes it the current pair.
            Fenetre_GraphePlan = new MinuPlan(this);
            Fenetre_GraphePlan.Visible = false;
            Fenetre_GraphePlan.Show();
            Fenetre_GraphePlan.Hide();
            
            // Cleared so the chord loops of the first graph are not stopped at once.
            SortieSecour = false;

            // The first graph is drawn only after the grid, the animation form and the plan window
            // exist, because GrapheEucl uses the grid and hides and shows the form; it waits until
            // the form is shown.
            BeginInvoke((MethodInvoker)delegate { GrapheEucl(gi_Nombre, gi_Base, DiamGraphe); });
        }

        /// <summary>
        /// Switches between two maximized modes. With Menu true the window gets its control box, a
        /// sizable frame, scrolling and the menu; with false it is borderless, does not scroll and
        /// hides the menu. The static IsMenu is updated in both cases.
        /// </summary>
        private void MenuVisible(bool Menu)
        {
            if (Menu)
            {
                IsMenu = true;
                ControlBox = true;
                FormBorderStyle = FormBorderStyle.Sizable;
                WindowState = FormWindowState.Maximized;
                this.AutoScroll = true;
                menuEuclid.Show();
                menuEuclid.BringToFront();
                // The scrolling follows the active control: the menu, not the grid below it.
                this.ActiveControl = menuEuclid;
            }
            else
            {
                IsMenu = false;
                ControlBox = false;
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
                this.AutoScroll = false;
                menuEuclid.Hide();
            }
        }

        /// <summary>
        /// Sets up the read-only, two-column list that GrapheEucl and MenuOpen_Click fill with one
        /// row per dividend and its length; row headers are hidden.
        /// </summary>
        private void DGVInit()
        {
            DGV.ColumnCount = 2;
            DGV.ColumnHeadersVisible = true;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.BackColor = CouleurTxt[6];
            columnHeaderStyle.Font = new Font("Verdana", 8, FontStyle.Regular);
            DGV.ColumnHeadersDefaultCellStyle = columnHeaderStyle;

            DGV.Columns[0].Name = "Dividendes";
            DGV.Columns[1].Name = "Periodes";
            DGV.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            DGV.ReadOnly = true;
            DGV.Enabled = true;

            DGV.Top = 100;
            // Pinned to the right side of the drawing area with a 5-pixel margin, using Largeur
            // and Hauteur from the base form.
            DGV.Left = Largeur - DGV.Width - 5;
            DGV.Height = Hauteur;
            DGV.BackgroundColor = Couleur[0];
            DGV.ColumnHeadersVisible = true;
            DGV.RowHeadersVisible = false;
            DGV.BringToFront();

        }

        /// <summary>
        /// Redraws the whole graph for pi_Nombre and pi_Base. It clears the picture and the grid,
        /// and draws the dial when a value is below LIM_CADRAN. Then it either marks one point,
        /// when the base is a multiple of the number, or runs GrapheDividendeInfini for dividends 1
        /// to N-1, filling the grid and the length summary. The result is copied to bmpGrapheSave.
        /// A key or tick that changes gi_Nombre or gi_Base during DoEvents starts a nested redraw,
        /// and this call then stops early.
        /// </summary>
        public void GrapheEucl(int pi_Nombre, int pi_Base, int pi_Diam)
        {
            // equ is the next free slot in Nb.LngPer for a new distinct length. Slots 0 and 1
            // count the lengths 0 and 1, so equ starts at 2. li_ColPer is the index of the last
            // grid row added.
            int li_i = 1, li_j = 0, li_ColPer = -1, li_TotLngPer = 0, equ = 2;
            Point pt_Point = new Point();
            TimeSpan ts_Duree;
            int li_Div, li_ModPB = 0;
            double lf_angl;

            PBBackColor(Couleur[0]);
            DC_Graphe.Clear(Couleur[0]);
            PBRefresh();
            DGV.Rows.Clear();

            // Shows the pair before anything is drawn. The DoEvents that follows lets pending keys
            // run; if one of them changed the requested pair, a nested call has already drawn the
            // newer graph, so this stale call returns.
            AfficheCoord(pi_Nombre, pi_Base);
            Application.DoEvents();
            if (pi_Nombre != gi_Nombre || pi_Base != gi_Base) return;

            // SetBigPoint reads Nb.Nombre and Nb.Base, so they must hold this pair before any
            // point is drawn.
            Nb.Nombre = pi_Nombre;
            Nb.Base = pi_Base;

            try
            {
                // A number of 0 throws DivideByZeroException. The error is shown, li_ModPB stays
                // 0, and the single-point branch is taken.
                li_ModPB = pi_Base % pi_Nombre;
            }
            catch
            {
                AffG(1,
           "Erreur " + pi_Base.ToString(), Color.White);
            }

            // Example with N 50 and B 200: the radius shrinks by 30, the number dial is drawn with
            // 10 pt labels, and the base dial is skipped because B is not below 110.
            if ((pi_Nombre < LIM_CADRAN || pi_Base < LIM_CADRAN) && gb_CadranVisible)
            {
                pi_Diam -= gi_LargCadran;

                lf_FonteCadran = new Font("Tahoma", 8);
                if (pi_Nombre < 62)
                    lf_FonteCadran = new Font("Tahoma", 10);
                if (pi_Nombre < LIM_CADRAN)
                {
                    AfficheCadran(pi_Nombre,
               pi_Base, pi_Diam, lf_FonteCadran);
                }

                if (pi_Base < LIM_CADRAN)
                {
                    if (pi_Base < 62) lf_FonteCadran = new Font("Tahoma", 10);
                    AfficheCadranBase(pi_Nombre,
               pi_Base, pi_Diam, lf_FonteCadran);
                }
            }

            // Taken when B is a multiple of N, e.g. N 7 and B 14, where 14 % 7 = 0. Only the top
            // point is set, and the grid gets one row: dividend 1 with length 0.
            if (li_ModPB == 0)
            {
                // Cas phase zero graphe simple
                lf_angl = 0;
                // Angle 0 maps to the top of the circle: sin 0 = 0 leaves x at CentreX, and cos 0
                // = 1 puts y one radius above CentreY.
                bmpGraphe.SetPixel((int)(CentreX + (pi_Diam * Math.Sin(lf_angl))), (int)(CentreY - (pi_Diam * Math.Cos(lf_angl))), Couleur[1]);
                DGV.Rows.Add(1, 0);

                PBRefresh();
                // Snapshot that later overlays are reset to.
                bmpGrapheSave = bmpGraphe.Clone() as Bitmap;
            }
            else
            {
                // The form stays hidden until base.Show at the end of this branch.
                this.Hide();
                // Resetting CptDejaVu below is what empties the list, since GrapheDividendeInfini
                // only reads entries below that count.
                for (li_j = 1; li_j < MAX_NB; li_j++)
                    DejaVu[li_j] = 0;
                DateTime ld_TpsD = DateTime.Now;

                if (gbl_DGVisible)
                {
                    gbl_DGVisible = true;
                    DGV.Visible = true;
                    DGV.BringToFront();
                }

                // Statistics for this graph. ComptPer counts dividends by length class, and LngPer
                // holds the distinct lengths from slot 2 on. 15 slots are cleared, and the summary
                // reads slots 2 to 14.
                li_ColPer = -1;
                li_TotLngPer = 0;
                for (li_j = 0; li_j < 15; li_j++)
                {
                    Nb.ComptPer[li_j] = 0;
                    Nb.LngPer[li_j] = 0;
                }
                CptDejaVu = 0;
                // Cleared so that, during this pass, GrapheDividendeInfini stops each dividend at
                // its first chord already drawn.
                gb_GrapheFini = false;

                for (li_i = 1; li_i < pi_Nombre; li_i++)
                {
                    // X is the length reported by Nb.GetPeriodeInfini. Y is 0 when the dividend
                    // was drawn to the end, and 1 when it stopped on a repeated chord or value or
                    // was interrupted; such a dividend gets no grid row.
                    pt_Point = GrapheDividendeInfini(pi_Nombre, pi_Base, li_i);
                    if (pt_Point.Y == 0)
                    {
                        li_ColPer++;
                        DGV.Rows.Add(li_i, pt_Point.X);

                        // Lengths 0 and 1 are counted in their own slots, and the row is
                        // highlighted with CouleurTxt[8].
                        if (pt_Point.X == 0 || pt_Point.X == 1)
                        {
                            Nb.ComptPer[pt_Point.X]++;
                            DGV.Rows[li_ColPer].DefaultCellStyle.BackColor = CouleurTxt[8];
                        }
                        else
                        {
                            // Other lengths are grouped: search the distinct lengths found so far
                            // and count a match, or append a new length. Example: lengths 6, 6, 3
                            // give LngPer[2]=6 with count 2 and LngPer[3]=3 with count 1, and equ
                            // ends at 4.
                            bool bl = false;
                            for (li_Div = 2; li_Div < equ; li_Div++)
                            {
                                if (Nb.LngPer[li_Div] == pt_Point.X)
                                {
                                    Nb.ComptPer[li_Div]++;
                                    bl = true;
                                    // Setting the index to equ ends the search after a match.
                                    li_Div = equ;
                                }
                            }
                            if (!bl)
                            {
                                Nb.LngPer[equ] = pt_Point.X;
                                Nb.ComptPer[equ]++;
                                equ++;
                            }
                        }
                        // Running total of the lengths of the listed dividends, shown on a fixed
                        // text line while drawing.
                        li_TotLngPer += pt_Point.X;

                        AffG(NbLignesTXT - 10,
                   "Fait " + li_TotLngPer.ToString(), CouleurTxt[2]);

                        PBRefresh();

                    }
                    // Lets keys, the timer and repaints run between dividends. If they changed the
                    // requested pair, li_i is set to MAX_NB, which ends the loop and leaves li_i
                    // past MAX_NB after the final increment.
                    Application.DoEvents();
                    if (pi_Nombre != gi_Nombre || pi_Base != gi_Base)
                    {
                        li_i = MAX_NB;
                    }
                }

                // A loop that ran to the end leaves li_i equal to N, while an interrupted one does
                // not. So the summary and gb_GrapheFini apply only to complete graphs.
                if (li_i == pi_Nombre)
                {
                    gb_GrapheFini = true;
                    // For length 0, 'toujours juste' is shown when every dividend from 1 to N-1
                    // gave 0; otherwise the count is shown.
                    if (Nb.ComptPer[0] != 0)
                        if (Nb.ComptPer[0] < (Nb.Nombre - 1))
                            AffG(8, Nb.ComptPer[0].ToString() + " fois juste", CouleurTxt[2]);
                        else AffG(8, "toujours juste", CouleurTxt[1]);
                    if (Nb.ComptPer[1] != 0)
                    {
                        if (Nb.ComptPer[1] == 1)
                            AffG(9, Nb.ComptPer[1].ToString() + " période de 1", CouleurTxt[2]);
                        else
                            AffG(9, Nb.ComptPer[1].ToString() + " périodes de 1", CouleurTxt[2]);
                    }
                    // Puts the requested pair back into Nb.
                    Nb.Nombre = gi_Nombre;
                    Nb.Base = gi_Base;

                    for (li_i = 2; li_i < 15; li_i++)
                    {
                        if (Nb.LngPer[li_i] != 0)
                        {
                            string ls_ComptPer = Nb.ComptPer[li_i].ToString();
                            int li_LngPer = Nb.LngPer[li_i];
                            ls_ComptPer += "X" + li_LngPer.ToString();
                            if (Nb.GetPremDiv(li_LngPer) != li_LngPer)
                                ls_ComptPer += " (" + Nb.GetDiv(li_LngPer) + ")";
                            AffG(8 + li_i, ls_ComptPer, CouleurTxt[2]);
                        }
                    }
                }
                // Taken even after an interrupted loop. The pipe key and the dividend dialog copy
                // it back to remove overlays.
                bmpGrapheSave = bmpGraphe.Clone() as Bitmap;
                DGV.Update();
                // The duration covers the dividend loop only, not the dial.
                ts_Duree = DateTime.Now - ld_TpsD;
                try
                {
                    // TimeSpan text is hh:mm:ss.fffffff, so Substring(3, 8) keeps minutes to
                    // hundredths: 00:01:23.4567890 gives 01:23.45. A duration of whole seconds has
                    // no fraction, so the string is too short and the exception is shown in a
                    // message box instead.
                    AffG(21,
               ts_Duree.Duration().ToString().Substring(3, 8) + " Secondes", CouleurTxt[3]);
                }
                catch (Exception Err)
                {
                    MessageBox.Show(Err.Message, ts_Duree.Duration().ToString());
                }

                // Moves the grid's current cell to the first row before the form is shown again.
                DGV.CurrentCell = DGV.Rows[0].Cells[0];
                base.Show();
            }



        }

        /// <summary>
        /// Overlays one dividend in pc_Coul with plain DrawLine, without the DejaVu bookkeeping, so
        /// repeated chords are drawn too. It reads Nb.Chiffre as filled by Nb.GetPeriodeInfini. A
        /// length of 0 marks the top point, a length of 1 puts a big point at Nb.Chiffre[1], and a
        /// larger length L draws L chords through Chiffre[0] to Chiffre[L].
        /// </summary>
        private void GrapheDividende(int pi_Nombre, int pi_Base, int pi_Dividende, Color pc_Coul)
        {
            int li_Iter = 0;
            int li_pos = 0;
            double lf_angl;
            double lf_Nb = pi_Nombre;
            int li_x1, li_y1, li_x2, li_y2;
            Pen pe_Crayon = new Pen(pc_Coul);
            int li_DiamGraphe;
            // Uses the same radius rule as GrapheDividendeInfini and SetBigPoint, so overlays lie
            // on the circle of the full graph.
            if (pi_Nombre < LIM_CADRAN || pi_Base < LIM_CADRAN)
                li_DiamGraphe = DiamGraphe - gi_LargCadran;
            else
                li_DiamGraphe = DiamGraphe;

            li_pos = Nb.GetPeriodeInfini(pi_Nombre, pi_Base, pi_Dividende);

            if (li_pos == 0)
            {
                lf_angl = 0;

                bmpGraphe.SetPixel((int)(CentreX + (li_DiamGraphe * Math.Sin(lf_angl))),
           (int)(CentreY - (li_DiamGraphe * Math.Cos(lf_angl))), Couleur[1]);

                SetBigPoint(0, Couleur[2]);
                return;
            }

            if (li_pos == 1)
            {
                SetBigPoint(Nb.Chiffre[1], Couleur[2]);
            }


            if (li_pos > 1)
            {
                for (li_Iter = 0; li_Iter < li_pos; li_Iter++)
                {
                    // Value v sits at angle 2πv/N, clockwise from the top. Example with N 8 and v
                    // 2: the angle is π/2, which gives (CentreX + r, CentreY), the rightmost
                    // point.
                    lf_angl = deuxPI * Nb.Chiffre[li_Iter] / lf_Nb;
                    li_x1 = (int)(CentreX + (li_DiamGraphe * Math.Sin(lf_angl)));
                    li_y1 = (int)(CentreY - (li_DiamGraphe * Math.Cos(lf_angl)));

                    lf_angl = deuxPI * Nb.Chiffre[li_Iter + 1] / lf_Nb;
                    li_x2 = (int)(CentreX + (li_DiamGraphe * Math.Sin(lf_angl)));
                    li_y2 = (int)(CentreY - (li_DiamGraphe * Math.Cos(lf_angl)));

                    DC_Graphe.DrawLine(pe_Crayon, li_x1, li_y1, li_x2, li_y2);
                    // Flush and DoEvents after each chord let the picture update while long paths
                    // are drawn.
                    DC_Graphe.Flush();

                    Application.DoEvents();
                }
            }
            PBRefresh();
        }

        // dessine un point à la place d'une ligne
        private void SetBigPoint(int pi_Pos, Color pc_Coul)
        {
            // Draws a circle of size 2·BigPoint at position pi_Pos and sets a pixel at
            // Nb.Chiffre[0]. Both use Nb.Nombre and Nb.Base rather than parameters, so Nb must
            // already hold the current pair.
            double lf_angl;
            double lf_Nb = Nb.Nombre;
            int li_x1, li_y1, li_DiamGraphe;
            Pen pe_Crayon = new Pen(pc_Coul);
            if (Nb.Nombre < LIM_CADRAN || Nb.Base < LIM_CADRAN)
                li_DiamGraphe = DiamGraphe - gi_LargCadran;
            else
                li_DiamGraphe = DiamGraphe;

            lf_angl = deuxPI * pi_Pos / lf_Nb;
            li_x1 = (int)(CentreX + (li_DiamGraphe * Math.Sin(lf_angl)));
            li_y1 = (int)(CentreY - (li_DiamGraphe * Math.Cos(lf_angl)));
            // DrawEllipse takes the top-left corner of the bounding box, so the circle extends
            // right and down from the computed position.
            DC_Graphe.DrawEllipse(pe_Crayon, li_x1, li_y1,
           BigPoint * 2, BigPoint * 2);
            lf_angl = deuxPI * Nb.Chiffre[0] / lf_Nb;
            bmpGraphe.SetPixel((int)(CentreX + (li_DiamGraphe * Math.Sin(lf_angl))),
           (int)(CentreY - (li_DiamGraphe * Math.Cos(lf_angl))), Couleur[1]);


        }

        /// <summary>
        /// Draws one dividend with bres_moveto/bres_lineto and returns a Point. X is the length
        /// from Nb.GetPeriodeInfini. Y is 1 when drawing stopped on a chord or value already
        /// recorded in DejaVu, or was interrupted; otherwise it is 0. Each drawn chord or single
        /// value is recorded, so during a full graph later dividends stop at the first chord an
        /// earlier one drew.
        /// </summary>
        private Point GrapheDividendeInfini(int pi_Nombre, int pi_Base, int pi_Dividende)
        {
            int li_Iter = 0;
            double lf_angl;
            double lf_Nb = pi_Nombre;
            int li_pos = 0, li_ValTest;
            int temp;
            bool lb_Trouve;
            Point pt_Retour = new Point();
            int li_DejaVu = 0;
            pt_Retour.Y = 0;
            int li_DiamGraphe;
            // Once the graph is finished nothing is skipped, so an overlay starts an empty list.
            if (gb_GrapheFini) CptDejaVu = 0;

            if (pi_Nombre < LIM_CADRAN || pi_Base < LIM_CADRAN)
                li_DiamGraphe = DiamGraphe - gi_LargCadran;
            else
                li_DiamGraphe = DiamGraphe;

            // Fills Nb.Chiffre, which the branches below read; the returned length picks the
            // branch.
            li_pos = Nb.GetPeriodeInfini(pi_Nombre, pi_Base, pi_Dividende);
            if (li_pos == 0)
            {
                // Length 0: a big point at the top, reported as drawn.
                SetBigPoint(0, Couleur[1]);
                pt_Retour.X = 0;
                return pt_Retour;
            }
            else if (li_pos == 1)
            {
                // Length 1: the single value is itself the DejaVu key. A repeat during the full
                // graph is reported with Y 1 and nothing is drawn; otherwise the value is recorded
                // and marked with a big point.
                li_ValTest = Nb.Chiffre[0];
                lb_Trouve = false;
                for (li_DejaVu = 0; li_DejaVu < CptDejaVu; li_DejaVu++)
                {
                    if (DejaVu[li_DejaVu] == li_ValTest)
                    {
                        lb_Trouve = true;
                        li_DejaVu = CptDejaVu;
                    }
                }
                if (lb_Trouve && !gb_GrapheFini)
                {
                    li_Iter = li_pos;
                    pt_Retour.X = 1;
                    pt_Retour.Y = 1;
                }
                else
                {
                    DejaVu[CptDejaVu] = li_ValTest;
                    CptDejaVu++;
                    SetBigPoint(Nb.Chiffre[0], Couleur[1]);
                    pt_Retour.X = 1;
                }
                return pt_Retour;
            }

            else
            {
                // The pen starts at Chiffre[0], and each loop step draws one chord to
                // Chiffre[k+1].
                lf_angl = deuxPI * Nb.Chiffre[0] / lf_Nb;
                bres_moveto((int)(CentreX + (li_DiamGraphe * Math.Sin(lf_angl))),
           (int)(CentreY - (li_DiamGraphe * Math.Cos(lf_angl))));
                for (li_Iter = 0; li_Iter < li_pos; li_Iter++)
                {
                    int li_val1 = Nb.Chiffre[li_Iter];
                    int li_val2 = Nb.Chiffre[li_Iter + 1];
                    // Orders the endpoints so a chord has the same key in both directions: 5 to 3
                    // and 3 to 5 both give (3 << 15) + 5 = 98309. Keys stay distinct while the
                    // larger value is below 32768.
                    if (li_val2 > li_val1)
                    {
                        temp = li_val2;
                        li_val2 = li_val1;
                        li_val1 = temp;
                    }
                    li_ValTest = (li_val2 << 15) + li_val1;
                    lb_Trouve = false;
                    for (li_DejaVu = 0; li_DejaVu < CptDejaVu; li_DejaVu++)
                    {
                        if (DejaVu[li_DejaVu] == li_ValTest)
                        {
                            lb_Trouve = true;
                            li_DejaVu = CptDejaVu;
                        }
                    }
                    // While the full graph is still in progress, a chord drawn before ends this
                    // dividend. The chords drawn before it stay on the picture and in DejaVu.
                    if (lb_Trouve && !gb_GrapheFini)
                    {
                        li_Iter = li_pos;
                        pt_Retour.Y = 1;
                    }
                    else
                    {
                        DejaVu[CptDejaVu] = li_ValTest;
                        CptDejaVu++;
                        lf_angl = deuxPI * Nb.Chiffre[li_Iter + 1] / lf_Nb;
                        bres_lineto((int)(CentreX + (li_DiamGraphe * Math.Sin(lf_angl))),
                   (int)(CentreY - (li_DiamGraphe * Math.Cos(lf_angl))));
                        // With length 2, only the first chord, Chiffre[0] to Chiffre[1], is drawn
                        // and recorded.
                        if (li_pos == 2)
                            li_Iter = li_pos;
                        PBRefresh();
                    }
                    // Events run between chords. A changed pair or SortieSecour sets the counter
                    // to MAX_NB, which ends the loop, and marks the dividend as not drawn.
                    Application.DoEvents();
                    if (pi_Nombre != gi_Nombre || pi_Base != gi_Base || SortieSecour)
                    {
                        li_Iter = MAX_NB;
                        pt_Retour.Y = 1;
                    }
                }
                // X is the full length even when drawing stopped early.
                pt_Retour.X = li_pos;
                return pt_Retour;
            }
        }


        /// <summary>
        /// Draws the number dial and the base dial at a radius of Diametre - 10 minus
        /// gi_LargCadran, with the same font rules as GrapheEucl. It does nothing when both values
        /// are at least LIM_CADRAN.
        /// </summary>
        private void AfficheCadran(int pi_Nombre, int pi_Base)
        {
            int li_Diam = Diametre - 10;
            if (pi_Nombre < LIM_CADRAN || pi_Base < LIM_CADRAN)
            {

                li_Diam -= gi_LargCadran;

                lf_FonteCadran = new Font("Tahoma", 8);
                if (pi_Nombre < 62)
                    lf_FonteCadran = new Font("Tahoma", 10);
                if (pi_Nombre < LIM_CADRAN)
                {
                    AfficheCadran(pi_Nombre,
               pi_Base, li_Diam, lf_FonteCadran);
                }

                if (pi_Base < LIM_CADRAN)
                {
                    if (pi_Base < 62) lf_FonteCadran = new Font("Tahoma", 10);
                    AfficheCadranBase(pi_Nombre,
               pi_Base, li_Diam, lf_FonteCadran);
                }
            }
        }

        /// <summary>
        /// Draws ticks and formula labels for positions 1 to N-1 just outside the graph circle:
        /// ticks start at radius + 2 and are 10 px long, and labels sit at radius + 12. Nothing is
        /// drawn when B is a multiple of N. Right-half labels start at their tick; left-half labels
        /// use a 100 px box that ends at the tick, with far alignment, so the text ends at the
        /// circle.
        /// </summary>
        private void AfficheCadran(int pi_Nombre, int pi_Base, int pi_Rayon, Font pf_FonteCadran)
        {
            double angl;
            Pen pe_CrayonT = new Pen(CouleurTxt[2]);
            pi_Rayon += 2;
            int li_x1, li_y1, li_x2, li_y2;
            string ls_Str;
            // Positions below li_Milieu = N/2 + 1 lie on the right half of the circle.
            int li_Milieu = pi_Nombre / 2 + 1;
            Brosse = new SolidBrush(Couleur[1]);
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Far;

            if (pi_Base % pi_Nombre == 0)
            {
            }
            else
            {
                for (int li_i = 1; li_i < li_Milieu; li_i++)
                {
                    angl = deuxPI * li_i / pi_Nombre;
                    li_x1 = (int)(CentreX + (pi_Rayon * Math.Sin(angl)));
                    li_y1 = (int)(CentreY - (pi_Rayon * Math.Cos(angl)));
                    li_x2 = (int)(CentreX + ((pi_Rayon + 10) * (Math.Sin(angl))));
                    li_y2 = (int)(CentreY - ((pi_Rayon + 10) * (Math.Cos(angl))));
                    DC_Graphe.DrawLine(pe_CrayonT, li_x1, li_y1, li_x2, li_y2);

                    li_x2 = (int)(CentreX + ((pi_Rayon + 12) * (Math.Sin(angl))));
                    li_y2 = (int)(CentreY - ((pi_Rayon + 12) * (Math.Cos(angl))));

                    // Lifts the label by about one line near the top and by less further down.
                    // With N 20 (li_Milieu 11) and a font height of 16, integer math gives -15 at
                    // position 1 and -2 at position 10.
                    li_y2 = li_y2 - pf_FonteCadran.Height + (pf_FonteCadran.Height * li_i / li_Milieu);

                    Rectangle layoutRect = new Rectangle(
                   li_x2, li_y2, 100, pf_FonteCadran.Height);

                    ls_Str = GetFormule(pi_Nombre, pi_Base, li_i);
                    DC_Graphe.DrawString(ls_Str, pf_FonteCadran, Brosse, layoutRect);

                }

                for (int li_i = li_Milieu; li_i < pi_Nombre; li_i++)
                {
                    angl = deuxPI * li_i / pi_Nombre;
                    li_x1 = (int)(CentreX + (pi_Rayon * Math.Sin(angl)));
                    li_y1 = (int)(CentreY - (pi_Rayon * Math.Cos(angl)));
                    li_x2 = (int)(CentreX + ((pi_Rayon + 10) * (Math.Sin(angl))));
                    li_y2 = (int)(CentreY - ((pi_Rayon + 10) * (Math.Cos(angl))));
                    DC_Graphe.DrawLine(pe_CrayonT, li_x1, li_y1, li_x2, li_y2);

                    li_x2 = (int)(CentreX + ((pi_Rayon + 12) * (Math.Sin(angl)))) - 100;
                    li_y2 = (int)(CentreY - ((pi_Rayon + 12) * (Math.Cos(angl))));

                    // Left-half offset is 1.5 lines down minus height·i/(li_Milieu·2/3). For N 20
                    // and height 16, li_Milieu·2/3 is 7, which gives -1 at position 11 and -19 at
                    // position 19.
                    li_y2 = li_y2 + (int)(pf_FonteCadran.Height * 1.5) - (pf_FonteCadran.Height * li_i / (li_Milieu * 2 / 3));

                    Rectangle layoutRect = new Rectangle(
                   li_x2, li_y2, 100, pf_FonteCadran.Height);

                    ls_Str = GetFormule(pi_Nombre, pi_Base, li_i);

                    DC_Graphe.DrawString(ls_Str, pf_FonteCadran, Brosse, layoutRect, drawFormat);

                }
                pi_Base = pi_Base % pi_Nombre;
            }
        }

        /// <summary>
        /// Draws the base dial: ticks at positions 1 to B-1 of the same circle divided into B
        /// parts, 20 px long in CouleurTxt[4]. Labels are the plain position numbers at radius +
        /// 22, placed on the left and right halves the same way as on the number dial.
        /// </summary>
        private void AfficheCadranBase(int pi_Nombre, int pi_Base, int pi_Rayon, Font pf_FonteCadran)
        {
            double angl;
            int li_x1, li_y1, li_x2, li_y2;
            Pen pe_CrayonT = new Pen(CouleurTxt[4]);
            pi_Rayon += 2;
            int li_Milieu = pi_Base / 2 + 1;
            Brosse = new SolidBrush(CouleurTxt[4]);
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Far;
            string ls_Str;
            for (int li_i = 1; li_i < pi_Base; li_i++)
            {
                angl = deuxPI * li_i / pi_Base;
                li_x1 = (int)(CentreX + (pi_Rayon * Math.Sin(angl)));
                li_y1 = (int)(CentreY - (pi_Rayon * Math.Cos(angl)));

                li_x2 = (int)(CentreX + ((pi_Rayon + 20) * (Math.Sin(angl))));
                li_y2 = (int)(CentreY - ((pi_Rayon + 20) * (Math.Cos(angl))));
                DC_Graphe.DrawLine(pe_CrayonT, li_x1, li_y1, li_x2, li_y2);
            }
            for (int li_i = 1; li_i < li_Milieu; li_i++)
            {
                angl = deuxPI * li_i / pi_Base;

                li_x2 = (int)(CentreX + ((pi_Rayon + 22) * (Math.Sin(angl))));
                li_y2 = (int)(CentreY - ((pi_Rayon + 22) * (Math.Cos(angl))));

                li_y2 = li_y2 - pf_FonteCadran.Height + (pf_FonteCadran.Height * li_i / li_Milieu);

                Rectangle layoutRect = new Rectangle(li_x2, li_y2, 100, pf_FonteCadran.Height);

                ls_Str = li_i.ToString();
                DC_Graphe.DrawString(ls_Str, pf_FonteCadran, Brosse, layoutRect);
            }
            for (int li_i = li_Milieu; li_i < pi_Base; li_i++)
            {
                angl = deuxPI * li_i / pi_Base;

                li_x2 = (int)(CentreX + ((pi_Rayon + 22) * (Math.Sin(angl)))) - 100;
                li_y2 = (int)(CentreY - ((pi_Rayon + 22) * (Math.Cos(angl))));

                li_y2 = li_y2 + (int)(pf_FonteCadran.Height * 1.5)
               - (pf_FonteCadran.Height * li_i / (li_Milieu * 2 / 3));

                Rectangle layoutRect = new Rectangle(
               li_x2, li_y2, 100, pf_FonteCadran.Height);

                ls_Str = li_i.ToString();
                DC_Graphe.DrawString(ls_Str, pf_FonteCadran, Brosse, layoutRect, drawFormat);
            }
        }

        /// <summary>
        /// Builds the label for position pi_Nb on the number dial. With FormuleBase 0 it is the
        /// integer quotient pi_Nb·B/N. Otherwise it is 'q+' followed by 'n' or 'pi_Nb n', where q =
        /// pi_Nb·(B mod N)/N is shown only when positive. Example with N 7, B 10 and position 3:
        /// the quotient is 30/7 = 4. In the formula form B mod N = 3 and q = 9/7 = 1, giving
        /// '1+3n'; position 1 gives q 0 and just 'n'.
        /// </summary>
        private string GetFormule(int pi_Nombre, int pi_Base, int pi_Nb)
        {
            string ls_Retour = "";
            int li_ModPB = pi_Base % pi_Nombre;
            int li_ModX = pi_Nb * li_ModPB / pi_Nombre;
            if (FormuleBase == 0)
            {
                ls_Retour = (pi_Nb * pi_Base / pi_Nombre).ToString();
            }
            else
            {
                if (li_ModX > 0)
                    ls_Retour = li_ModX.ToString() + "+";
                if (pi_Nb == 1)
                    ls_Retour += "n";
                else
                    ls_Retour += pi_Nb.ToString() + "n";
            }
            return ls_Retour;
        }

        /// <summary>
        /// Writes graph colors 0 to 7 and text colors 0 to 8 to the Colors section of IniFile as
        /// '255,R,G,B'. The first field is 255 whatever the color's alpha. Any exception is shown
        /// together with the file name.
        /// </summary>
        private void SaveColors()
        {
            try
            {
                for (int li_i = 0; li_i < 8; li_i++)
                {
                    string ls_RGB = "255," + Couleur[li_i].R + ","
                   + Couleur[li_i].G + "," + Couleur[li_i].B;
                    WritePrivateProfileString("Colors", "Color" + li_i, ls_RGB, IniFile);

                    ls_RGB = "255," + CouleurTxt[li_i].R + ","
                   + CouleurTxt[li_i].G + "," + CouleurTxt[li_i].B;
                    WritePrivateProfileString("Colors", "ColorTxt" + li_i, ls_RGB, IniFile);

                }

                string ls_RGB1 = "255," + CouleurTxt[8].R + ","
               + CouleurTxt[8].G + "," + CouleurTxt[8].B;
                WritePrivateProfileString("Colors", "ColorTxt" + 8, ls_RGB1, IniFile);
            }
            catch (Exception Err)
            {
                MessageBox.Show(IniFile + "\n\n" + Err.Message, "Erreur");
            }
        }

        /// <summary>
        /// Central key handler, also reached from menu items that pass an empty Message. It returns
        /// false for every key, so each keystroke still goes on to normal processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool blRet = false;

            // In menu mode, Escape saves N and B (a base below 2 is saved as 2), saves the colors
            // when they changed, then kills the process. In full-screen mode it hides the plan
            // window and shows the menu.
            if (keyData == Keys.Escape)
            {
                if (IsMenu)
                {
                    WritePrivateProfileString("Nombres", "Nombre", Nb.Nombre.ToString(), IniFile);
                    if (Nb.Base < 2) Nb.Base = 2;
                    WritePrivateProfileString("Nombres", "Base", Nb.Base.ToString(), IniFile);
                    MenuVisible(false);
                    if (IfColorChange) SaveColors();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                    Close();
                }
                else
                {
                    Fenetre_GraphePlan.Visible = false;
                    MenuVisible(true);
                }
                return blRet;
            }

            // Any other key stops the slideshow first; lb_Timer keeps the earlier state so that Z
            // can toggle it.
            bool lb_Timer = IsTimer;
            timer1.Stop();
            IsTimer = false;


            switch (keyData)
            {
                case Keys.E:
                    // Closes an open explanation window before showing one for the current pair.
                    if (Fenetre_Explic != null)
                        Fenetre_Explic.Close();
                    Fenetre_Explic = new Explication(gi_Nombre, gi_Base);
                    Fenetre_Explic.Show();
                    Fenetre_Explic.BringToFront();
                    break;
                case Keys.F1:
                    Fenetre_Aide = new Help();
                    Fenetre_Aide.Show();
                    Fenetre_Aide.BringToFront();
                    break;
                // The arrow keys step N or B by one within 2 to MAX_NB, and redraw even when a
                // limit holds the value.
                case Keys.Up:
                    if (gi_Nombre < MAX_NB)
                        gi_Nombre++;
                    GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                    break;
                case Keys.Down:
                    if (gi_Nombre > 2)
                        gi_Nombre--;
                    GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                    break;
                case Keys.Right:
                    if (gi_Base < MAX_NB)
                        gi_Base++;
                    GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                    break;
                case Keys.Left:
                    if (gi_Base > 2)
                        gi_Base--;
                    GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                    break;
                // Alt+Up asks Nb.GetPremProche to search upward from N + 1.
                case Keys.Alt | Keys.Up:
                    gi_Nombre = Nb.GetPremProche(gi_Nombre + 1, 1);
                    GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                    break;
                // Alt+Down steps to the previous prime number.
                case Keys.Alt | Keys.Down:
                    gi_Nombre = Nb.GetPremProche(gi_Nombre - 1, -1);
                    GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                    break;
                // Alt+Left and Alt+Right first move N with Nb.GetPremProche, starting at N itself.
                // They then search for a base for that N with Nb.GetPremBaseProche, from B - 1
                // downward or from B + 1 upward.
                case Keys.Alt | Keys.Left:
                    gi_Nombre = Nb.GetPremProche(gi_Nombre, -1);
                    gi_Base = Nb.GetPremBaseProche(gi_Nombre, gi_Base - 1, -1);
                    GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                    break;
                case Keys.Alt | Keys.Right:
                    gi_Nombre = Nb.GetPremProche(gi_Nombre, 1);
                    gi_Base = Nb.GetPremBaseProche(gi_Nombre, gi_Base + 1, 1);
                    GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                    break;
                // Reduces the base modulo N, e.g. N 7 and B 10 give B 3.
                case Keys.M:
                    gi_Base = gi_Base % gi_Nombre;
                    GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                    break;
                case Keys.I:
                    // A result of 0 from Nb.GetInverse leaves the base and the graph as they are.
                    int li_RetBase = Nb.GetInverse(gi_Nombre, gi_Base);
                    if (li_RetBase != 0)
                    {
                        gi_Base = li_RetBase;
                        GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                    }
                    break;
                // The pipe key toggles the grid visibility remembered in gbl_DGVisible.
                case Keys.OemPipe:
                    if (gbl_DGVisible)
                    {
                        DGV.Visible = false;
                        gbl_DGVisible = false;
                    }
                    else
                    {
                        DGV.Visible = true;
                        gbl_DGVisible = true;
                        DGV.BringToFront();
                    }
                    // Hiding or showing the grid also discards any overlays drawn since the graph
                    // finished. DC_Graphe must be rebound to the new bitmap, or later drawing
                    // would go to the old one. The old bitmap and its Graphics are released.
                    DC_Graphe.Dispose();
                    bmpGraphe.Dispose();
                    bmpGraphe = bmpGrapheSave.Clone() as Bitmap;
                    PBImage(bmpGraphe);
                    DC_Graphe = Graphics.FromImage(bmpGraphe);
                    PBRefresh();
                    break;
                // Shows the plan window and passes it the current pair each time Enter is pressed.
                case Keys.Enter:
                    Fenetre_GraphePlan.Visible = true;
                    Fenetre_GraphePlan.BringToFront();
                    Fenetre_GraphePlan.IfDiffGrapheNb(gi_Nombre, gi_Base);
                    break;
                // On OK, GetNumber sets and redraws N or B itself.
                case Keys.B:
                    GetNumber("Base", gi_Base);
                    break;
                case Keys.N:
                    GetNumber("Nombre", gi_Nombre);
                    break;
                case Keys.Q:
                    GetCarre(gi_Nombre);
                    break;
                case Keys.R:
                    GetAnalyse(gi_Nombre);
                    break;
                case Keys.D:
                    MenuNewDividende_Click(this, EventArgs.Empty);
                    break;
                // Ctrl+N, Ctrl+B and Ctrl+D pass gi_Nombre as the number shown in the dialog; the
                // result only updates the stored increment.
                case Keys.Control | Keys.N:
                    GetNumber("IncNombre", gi_Nombre);
                    break;
                case Keys.Control | Keys.B:
                    GetNumber("IncBase", gi_Nombre);
                    break;
                case Keys.Control | Keys.D:
                    GetNumber("IncDividende", gi_Nombre);
                    break;
                case Keys.F:
                    if (GetFibonacci())
                        GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                    break;
                case Keys.S:
                    SaveImg();
                    break;
                // Picks a random pair: N from 100 to 2499 and B from 90 to 2999. The first Next
                // result is discarded, so N is the generator's following value.
                case Keys.A:
                    rndNombre.Next(100, 3000);
                    gi_Nombre = rndNombre.Next(100, 2500);
                    gi_Base = rndBase.Next(90, 3000);
                    GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                    break;
                // Z toggles the slideshow. timer1 ticks every 5000 ms, as set in
                // InitializeComponent, and each tick draws a new random pair.
                case Keys.Z:
                    if (!lb_Timer)
                    {
                        gi_Nombre = rndNombre.Next(100, 2500);
                        gi_Base = rndBase.Next(90, 3000);
                        GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                        timer1.Start();
                        IsTimer = true;
                    }
                    else
                    {
                        timer1.Stop();
                        IsTimer = false;
                    }
                    break;
            }

            return blRet;
        }

        /// <summary>
        /// Shows the Analyse dialog modally for N. On OK its Nb.Base becomes the base and the graph
        /// is redrawn; the dialog is disposed only on other results.
        /// </summary>
        private void GetAnalyse(int pi_Number)
        {
            Analyse Fenetre_Analyse = new Analyse(pi_Number);
            DialogResult retourDiv;
            retourDiv = Fenetre_Analyse.ShowDialog(this);
            if (retourDiv == DialogResult.OK)
            {
                gi_Base = Fenetre_Analyse.Nb.Base;
                GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
            }
            else Fenetre_Analyse.Dispose();
        }

        /// <summary>
        /// Only clears the title of Form_Anim and returns 0; the parameters are not read.
        /// </summary>
        private int GetDebFin(int pi_Nombre, int pi_Base, int pi_IncNombre, int pi_IncBase)
        {
            Form_Anim.Text = "";
            return 0;
        }

        /// <summary>
        /// Opens the input dialog for the given field. Returns the entered value on OK and the
        /// incoming value on cancel, so callers detect a change by comparing. "Base" and "Nombre"
        /// also set the value and redraw here.
        /// </summary>
        private int GetNumber(string ps_Number, int pi_Number)
        {
            int li_Dividende;
            string ls_Retour;
            int li_DividendeSaisi;

            // Each field gets a dialog built with the values it needs, and a title showing the
            // current values; the increment fields also show their current increment.
            switch (ps_Number)
            {
                case "Nombre":
                    Fenetre_DialogNb = new GetNb(ps_Number, pi_Number);
                    Fenetre_DialogNb.Text = "Nombre = " + pi_Number.ToString();
                    break;
                case "Base":
                    Fenetre_DialogNb = new GetNb(ps_Number, gi_Nombre, gi_Base);
                    Fenetre_DialogNb.Text = "Nombre = " + gi_Nombre.ToString();
                    Fenetre_DialogNb.Text += ", Base = " + gi_Base.ToString();
                    break;
                case "Dividende":
                    Fenetre_DialogNb = new GetNb(ps_Number, pi_Number, gi_Base, gi_Dividende);
                    Fenetre_DialogNb.Text = "Nombre = " + pi_Number.ToString();
                    Fenetre_DialogNb.Text += ", Base = " + gi_Base.ToString();
                    Fenetre_DialogNb.Text += ", Dividende = " + gi_Dividende.ToString();
                    break;
                case "IncNombre":
                    Fenetre_DialogNb = new GetNb(ps_Number, pi_Number, gi_Base, gi_IncNombre);
                    Fenetre_DialogNb.Text = "Nombre = " + pi_Number.ToString();
                    Fenetre_DialogNb.Text += ", Base = " + gi_Base.ToString();
                    Fenetre_DialogNb.Text += ", IncNb = " + gi_IncNombre.ToString();
                    break;
                case "IncBase":
                    Fenetre_DialogNb = new GetNb(ps_Number, pi_Number, gi_Base, gi_IncBase);
                    Fenetre_DialogNb.Text = "Nombre = " + pi_Number.ToString();
                    Fenetre_DialogNb.Text += ", Base = " + gi_Base.ToString();
                    Fenetre_DialogNb.Text += ", IncBase = " + gi_IncBase.ToString();
                    break;
                case "IncDividende":
                    Fenetre_DialogNb = new GetNb(ps_Number, pi_Number, gi_Base, gi_IncDividende);
                    Fenetre_DialogNb.Text = "Nombre = " + pi_Number.ToString();
                    Fenetre_DialogNb.Text += ", Base = " + gi_Base.ToString();
                    Fenetre_DialogNb.Text += ", IncDividende = " + gi_IncDividende.ToString();
                    break;
            }
            DialogResult retourDiv;
            retourDiv = Fenetre_DialogNb.ShowDialog(this);
            if (retourDiv == DialogResult.OK)
            {
                // The entered text is converted with Convert.ToInt32 in every case.
                ls_Retour = Fenetre_DialogNb.MTB_NombreEntré.Text;
                switch (ps_Number)
                {
                    case "Base":
                        gi_Base = Convert.ToInt32(ls_Retour);
                        GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                        break;
                    case "Nombre":
                        gi_Nombre = Convert.ToInt32(ls_Retour);
                        GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
                        break;
                    case "Dividende":
                        // Copies bmpGrapheSave back, so only this dividend is overlaid on the full
                        // graph. DC_Graphe is rebound to the new bitmap before drawing.
                        DC_Graphe.Dispose();
                        bmpGraphe.Dispose();
                        bmpGraphe = bmpGrapheSave.Clone() as Bitmap;
                        PBImage(bmpGraphe);
                        DC_Graphe = Graphics.FromImage(bmpGraphe);
                        PBRefresh();
                        li_DividendeSaisi = Convert.ToInt32(ls_Retour);
                        // The dividend is reduced modulo N for drawing: with N 7 and 10 entered,
                        // dividend 3 is drawn, while DivTxt gets the value as entered.
                        li_Dividende = li_DividendeSaisi % gi_Nombre;
                        if (gb_EffBres)
                            GrapheDividendeInfini(gi_Nombre, gi_Base, li_Dividende);
                        else
                            GrapheDividende(gi_Nombre, gi_Base, li_Dividende, Couleur[2]);
                        if (Fenetre_Detail_Calcul != null) Fenetre_Detail_Calcul.Close();
                        Fenetre_Detail_Calcul = new DivTxt(gi_Nombre, gi_Base, li_DividendeSaisi);
                        Fenetre_Detail_Calcul.Show();
                        Fenetre_Detail_Calcul.Top = 0;
                        Fenetre_Detail_Calcul.Left = 0;
                        Fenetre_Detail_Calcul.BringToFront();
                        break;
                    case "IncNombre":
                        gi_IncNombre = Convert.ToInt32(ls_Retour);
                        break;
                    case "IncBase":
                        gi_IncBase = Convert.ToInt32(ls_Retour);
                        break;
                    case "IncDividende":
                        gi_IncDividende = Convert.ToInt32(ls_Retour);
                        break;
                }
                // The return value is the entered value on OK; otherwise it stays the incoming
                // one.
                pi_Number = Convert.ToInt32(ls_Retour);
            }
            // The dialog is closed in every case, and the main form is brought back to the front.
            Fenetre_DialogNb.Close();
            this.BringToFront();
            return pi_Number;

        }

        /// <summary>
        /// Replaces any previous Fibonacci dialog and runs it modally. On Yes or OK it copies RetNb
        /// and RetBase into the requested pair and returns true, so callers redraw. The dialog is
        /// disposed in either case.
        /// </summary>
        private bool GetFibonacci()
        {
            bool lb_ret = false;

            if (Fenetre_SérieDeFibonacci != null)
                Fenetre_SérieDeFibonacci.Close();

            Fenetre_SérieDeFibonacci = new Fibonacci();
            DialogResult lr_Retour = Fenetre_SérieDeFibonacci.ShowDialog(this);

            Fenetre_SérieDeFibonacci.BringToFront();
            if (lr_Retour == DialogResult.Yes || lr_Retour == DialogResult.OK)
            {
                lb_ret = true;
                gi_Nombre = Fenetre_SérieDeFibonacci.RetNb;
                gi_Base = Fenetre_SérieDeFibonacci.RetBase;
            }
            Fenetre_SérieDeFibonacci.Dispose();
            return lb_ret;
        }

        /// <summary>
        /// Works like GetAnalyse with the Carre dialog, but disposes the dialog on every result.
        /// </summary>
        private void GetCarre(int pi_Number)
        {
            Carre Fenetre_Carre = new Carre(pi_Number);
            DialogResult retourDiv;
            retourDiv = Fenetre_Carre.ShowDialog(this);
            if (retourDiv == DialogResult.OK)
            {
                gi_Base = Fenetre_Carre.Nb.Base;
                GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
            }
            Fenetre_Carre.Dispose();
        }

        /// <summary>
        /// Overlays the dividend of each selected cell's row with the current drawing method, so a
        /// row with two selected cells is drawn twice. With exactly one cell selected, the older
        /// detail windows are closed, the dividend is drawn again, and a Dividende window opens
        /// with that row's dividend and length.
        /// </summary>
        private void DGV_DoubleClick(object sender, EventArgs e)
        {
            int li_Row;
            int li_Dividende = 1;
            int li_Per = 1;

            int NbSelecteCells = this.DGV.GetCellCount(System.Windows.Forms.DataGridViewElementStates.Selected);
            if (NbSelecteCells > 0)
            {
                for (int i = 0; i < NbSelecteCells; i++)
                {
                    li_Row = this.DGV.SelectedCells[i].RowIndex;
                    // Both columns are read back as text and parsed, so rows must hold integers,
                    // as GrapheEucl and MenuOpen_Click add them.
                    li_Dividende = int.Parse(DGV[0, li_Row].Value.ToString());
                    li_Per = int.Parse(DGV[1, li_Row].Value.ToString());

                    if (gb_EffBres)
                        GrapheDividendeInfini(gi_Nombre, gi_Base, li_Dividende);
                    else
                        GrapheDividende(gi_Nombre, gi_Base, li_Dividende, Couleur[2]);
                }
            }

            if (NbSelecteCells == 1)
            {
                if (Fenetre_Detail_Calcul != null) Fenetre_Detail_Calcul.Close();
                if (Fenetre_Dividende != null) Fenetre_Dividende.Close();
                if (gb_EffBres)
                    GrapheDividendeInfini(gi_Nombre, gi_Base, li_Dividende);
                else
                    GrapheDividende(gi_Nombre, gi_Base, li_Dividende, Couleur[2]);
                li_Row = this.DGV.SelectedCells[0].RowIndex;
                li_Dividende = int.Parse(DGV[0, li_Row].Value.ToString());
                li_Per = int.Parse(DGV[1, li_Row].Value.ToString());
                Fenetre_Dividende = new Dividende(gi_Nombre, gi_Base, li_Dividende, li_Per);
                Fenetre_Dividende.Show();
                Fenetre_Dividende.BringToFront();

            }

        }


        /// <summary>
        /// Toggles menu mode, then reapplies the wanted grid visibility.
        /// </summary>
        private void PB_DoubleClick(object sender, EventArgs e)
        {
            IsMenu = !IsMenu;
            MenuVisible(IsMenu);
            if (gbl_DGVisible)
            {
                DGV.Visible = true;
                DGV.BringToFront();
            }
            else
            {
                DGV.Visible = false;
            }
        }

        /// <summary>
        /// Saves and exits the same way as Escape in menu mode.
        /// </summary>
        private void MenuExit_Click(object sender, EventArgs e)
        {
            WritePrivateProfileString("Nombres", "Nombre", Nb.Nombre.ToString(), IniFile);
            if (Nb.Base < 2) Nb.Base = 2;
            WritePrivateProfileString("Nombres", "Base", Nb.Base.ToString(), IniFile);
            if (IfColorChange) SaveColors();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
            Close();
        }

        /// <summary>
        /// Loads a dividend list. The first line is 'N;B', and each later line is
        /// 'dividend;length;value' with integer fields. Rows with a dividend or length of 0 are
        /// skipped; the rest go to the grid and are drawn with GrapheDividendeInfini, and the
        /// result becomes the new snapshot.
        /// </summary>
        private void MenuOpen_Click(object sender, EventArgs e)
        {
            int li_i = 0;
            int li_Dividende;
            int li_Per;
            int li_ColPer = -1;
            int li_Ligne;
            string ls_Ligne;
            string ls_Nb;
            string ls_Base;
            string ls_Per;
            int li_PB;

            OpenFileDialog fd = new OpenFileDialog();

            fd.Filter = "CSV File|*.csv|Text File|*.txt";
            fd.Title = "Ouvrir";
            fd.ShowDialog();

            // Full-screen mode is entered even when the dialog is cancelled; an empty file name
            // then ends the method.
            MenuVisible(false);

            if (fd.FileName != "")
            {
                DGV.Rows.Clear();
                DC_Graphe.Clear(Couleur[0]);
                PBRefresh();

                PB.BringToFront();
                DGV.Visible = true;
                DGV.BringToFront();
                DGV.Enabled = true;

                // Switches overlays to GrapheDividendeInfini and empties the DejaVu list before
                // the file's dividends are drawn.
                gb_EffBres = true;
                CptDejaVu = 0;

                try
                {
                    using (StreamReader sr = new StreamReader(fd.FileName))
                    {
                        ls_Ligne = sr.ReadLine();
                        ls_Ligne.Trim();
                        li_i = ls_Ligne.Length;
                        // Example first line '7;10': the separator is at index 1, so N is '7' and
                        // B is the 2 characters after it, '10'.
                        li_Ligne = ls_Ligne.IndexOf(";");
                        ls_Nb = ls_Ligne.Substring(0, li_Ligne);
                        ls_Base = ls_Ligne.Substring(li_Ligne + 1, li_i - li_Ligne - 1);
                        gi_Nombre = int.Parse(ls_Nb);
                        gi_Base = int.Parse(ls_Base);

                        while ((ls_Ligne = sr.ReadLine()) != null)
                        {
                            ls_Ligne.Trim();
                            li_i = ls_Ligne.Length;
                            li_Ligne = ls_Ligne.IndexOf(";");
                            ls_Nb = ls_Ligne.Substring(0, li_Ligne);
                            ls_Base = ls_Ligne.Substring(li_Ligne + 1, li_i - li_Ligne - 1);

                            li_Dividende = int.Parse(ls_Nb);
                            li_i = ls_Base.Length;
                            // What follows the first separator is split again: '6;2' gives a
                            // length of 6 and a third value of 2.
                            li_Ligne = ls_Base.IndexOf(";");
                            ls_Per = ls_Base.Substring(0, li_Ligne);
                            ls_Base = ls_Base.Substring(li_Ligne + 1, li_i - li_Ligne - 1);

                            li_Per = int.Parse(ls_Per);
                            li_PB = int.Parse(ls_Base);
                            if (li_Dividende != 0 && li_Per != 0)
                            {
                                li_ColPer++;
                                DGV.Rows.Add(li_Dividende, li_Per);
                            }
                        }
                    }
                }
                catch (Exception e1)
                {
                    // A parse or read error stops reading; the rows already added are still drawn
                    // below.
                    MessageBox.Show(fd.FileName + "\n\n" + e1.Message, "Erreur Open");
                }

                DGV.Update();

                for (li_i = 0; li_i < (DGV.RowCount - 1); li_i++)
                {
                    li_Ligne = (int)DGV.Rows[li_i].Cells[0].Value;
                    AffG(3, li_Ligne.ToString(), CouleurTxt[7]);
                    GrapheDividendeInfini(gi_Nombre, gi_Base, li_Ligne);
                }

                bmpGrapheSave = bmpGraphe.Clone() as Bitmap;

            }
        }

        private void MenuSave_Click(object sender, EventArgs e)
        {
            SaveImg();
        }

        /// <summary>
        /// Saves bmpGraphe, including any overlays, under a name that defaults to 'N_B', e.g.
        /// '7_10'. FilterIndex is 1-based in filter order: PNG, JPEG, BMP, GIF, TIFF, WMF. Returns
        /// the dialog's file name.
        /// </summary>
        public string SaveImg()
        {
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Filter = "Png Image|*.png";
            sfd.Filter += "|JPeg Image|*.jpg";
            sfd.Filter += "|Bitmap Image|*.bmp";
            sfd.Filter += "|Compuserve Gif Image|*.gif";
            sfd.Filter += "|Taged Image File|*.tif";
            sfd.Filter += "|Windows Meta File|*.wmf";
            sfd.Title = "Sauvegarder";

            sfd.FileName = this.gi_Nombre.ToString() + "_" + this.gi_Base.ToString(); 

            DialogResult lr_Retour = sfd.ShowDialog();
            if (lr_Retour == DialogResult.OK && sfd.FileName != "")
            {
                FileStream fs = (FileStream)sfd.OpenFile();
                switch (sfd.FilterIndex)
                {
                    case 1:
                        bmpGraphe.Save(fs, ImageFormat.Png);
                        break;

                    case 2:
                        bmpGraphe.Save(fs, ImageFormat.Jpeg);
                        break;

                    case 3:
                        bmpGraphe.Save(fs, ImageFormat.Bmp);
                        break;

                    case 4:
                        bmpGraphe.Save(fs, ImageFormat.Gif);
                        break;

                    case 5:
                        bmpGraphe.Save(fs, ImageFormat.Tiff);
                        break;

                    case 6:
                        bmpGraphe.Save(fs, ImageFormat.Wmf);
                        break;

                }
                fs.Close();
            }
            return sfd.FileName;
        }

        /// <summary>
        /// Flips the overlay method and shows it in the menu check mark.
        /// </summary>
        private void MenuBresenahm_Click(object sender, EventArgs e)
        {
            gb_EffBres = !gb_EffBres;
            MenuBresenahm.Checked = gb_EffBres;
        }

        private void MenuFibonacci_Click(object sender, EventArgs e)
        {
            if (GetFibonacci())
                GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
        }

        private void MenuCarre_Click(object sender, EventArgs e)
        {
            GetCarre(gi_Nombre);
        }

        private void MenuNewNumber_Click(object sender, EventArgs e)
        {
            int li_rv = 0, li_Avant = gi_Nombre;
            // GetNumber has already set and drawn the new number.
            li_rv = GetNumber("Nombre", gi_Nombre);
            // The menu is hidden only when the number actually changed.
            if (li_rv != li_Avant)
            {
                gi_Nombre = li_rv;
                MenuVisible(false);
            }
        }

        private void MenuNewBase_Click(object sender, EventArgs e)
        {
            int li_rv = 0, li_Avant = gi_Base;
            // GetNumber has already set and drawn the new base.
            li_rv = GetNumber("Base", gi_Base);
            if (li_rv != li_Avant)
            {
                gi_Base = li_rv;
                MenuVisible(false);
            }
        }

        private void MenuNewDividende_Click(object sender, EventArgs e)
        {
            int li_rv = 0;
            li_rv = GetNumber("Dividende", gi_Nombre);
            // GetNumber returns the number itself on cancel; otherwise it has drawn the dividend
            // over the saved full graph and opened its DivTxt.
            if (li_rv != gi_Nombre)
            {
                // Stores the dividend as entered, not reduced modulo N.
                gi_Dividende = li_rv;
                MenuVisible(false);
                Fenetre_Detail_Calcul.BringToFront();
            }
        }

        private void MenuNewIncNumber_Click(object sender, EventArgs e)
        {
            GetNumber("IncNombre", gi_Nombre);
        }

        private void MenuNewIncBase_Click(object sender, EventArgs e)
        {
            GetNumber("IncBase", gi_Nombre);
        }

        private void MenuNewIncDividende_Click(object sender, EventArgs e)
        {
            GetNumber("IncDividende", gi_Nombre);
        }

        private void MenuInverse_Click(object sender, EventArgs e)
        {
            Message lm_Msg = new Message();
            ProcessCmdKey(ref lm_Msg, Keys.I);
        }

        private void MenuHelpAffiche_Click(object sender, EventArgs e)
        {
            Message lm_Msg = new Message();
            ProcessCmdKey(ref lm_Msg, Keys.F1);
        }

        /// <summary>
        /// Closes any previous Resolution window before opening a new one.
        /// </summary>
        private void MenuResolution_Click(object sender, EventArgs e)
        {
            if (Fenetre_Resolution != null) Fenetre_Resolution.Close();
            Fenetre_Resolution = new Resolution();
            Fenetre_Resolution.Show();
        }

        private void MenuAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Application.ProductName + " " + Application.ProductVersion, "About");
        }

        /// <summary>
        /// Handles both color menu items by opening a non-modal Couleurs window.
        /// </summary>
        private void MenuColorGraph_Click(object sender, EventArgs e)
        {
            Couleurs FenetreCouleur = new Couleurs();
            FenetreCouleur.Show();
        }
        /// <summary>
        /// Each tick draws a random pair. A tick that arrives during the DoEvents of a long draw
        /// starts a nested draw, and the older draw stops because the pair changed.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            gi_Nombre = rndNombre.Next(100, 2500);
            gi_Base = rndBase.Next(90, 3000);
            GrapheEucl(gi_Nombre, gi_Base, DiamGraphe);
        }
    }
}

/*
 * Drives the secondary windows of the Minum form through key presses, menu items and grid
 * double-clicks, using helpers inherited from Fenetres. Each test starts a form with Demarre and
 * registers a Quand callback for the window a key will open, before pressing that key. It then
 * reads the grid rows, titles or text the callback captured. Grid contents are compared as one
 * string per row, and Messages gathers the message texts shown, so assertions on it check both
 * wording and count.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Minum.Tests
{
    public class FenetresTests : Fenetres
    {
        [Fact]
        public void E_Explication_BaseMultipleDuNombre_ToujoursJuste()
        {
            // With number 5 in base 10, each dividend from 1 to 4 times 10 is a multiple of 5,
            // hence "4 fois juste".
            Minum lf_Minum = Demarre("5");
            Touche(lf_Minum, Keys.E);
            Explication lf_Explic = Ouverte<Explication>();
            Assert.Equal("5 Base 10", lf_Explic.Text);
            Assert.Contains("4 fois juste", Texte(lf_Explic));
            Assert.Contains("Toujours juste", Texte(lf_Explic));
        }

        [Fact]
        public void Q_Carre_BasesCarrees_ChaqueCompteSousSonEnTete_DoubleClicChoisitLaBase()
        {
            Minum lf_Minum = Demarre("15");
            string[] ls_Lignes = null, ls_EnTetes = null;
            Quand<Carre>(c =>
            {
                DataGridView lg = Champ<DataGridView>(c, "DGV_Carre");
                ls_Lignes = Lignes(lg);
                ls_EnTetes = lg.Columns.Cast<DataGridViewColumn>().Select(k => k.Name).ToArray();
                // The DataGridView indexer is [column, row], so this is the first column of the
                // first row, whose base 4 the double-click applies.
                lg.CurrentCell = lg[0, 0];
                Appelle(c, "DGV_Carre_DoubleClick");
            });
            Touche(lf_Minum, Keys.Q);
            // For 15, bases 4 and 11 both square to 1 (4×4=16=15+1, 11×11=121=8×15+1), matching a
            // period-2 column.
            Assert.Equal(new[] { "Bases", "Per = 2", "Per = 1" }, ls_EnTetes);
            Assert.Equal(new[] { "4 6 2", "11 5 4" }, ls_Lignes);
            Assert.Equal(4, lf_Minum.gi_Base);

            // With number 7, the square window is refused with a "Nombre 7" message, and the base
            // chosen earlier stays 4.
            lf_Minum.gi_Nombre = 7;
            Touche(lf_Minum, Keys.Q);
            Assert.Contains("Nombre 7", Messages);
            Assert.Equal(4, lf_Minum.gi_Base);
        }

        [Fact]
        public void R_Analyse_LesColonnesDansLOrdreDesEnTetes()
        {
            Minum lf_Minum = Demarre("7");
            string[] ls_Lignes = null;
            Quand<Analyse>(a =>
            {
                ls_Lignes = Lignes(Champ<DataGridView>(a, "DGV_Analyse"));
                a.Close();
            });
            Touche(lf_Minum, Keys.R);
            // Rows read index, period length and count for 7. For example, bases 2 and 4 both give
            // period 3 (2×2×2=8=7+1, 4×4×4=64=9×7+1).
            Assert.Equal(new[] { "0 1 1", "1 2 1", "2 3 2", "3 6 2" }, ls_Lignes);
        }

        [Fact]
        public void DoubleClicGrille_DividendeEtDivTxt()
        {
            Minum lf_Minum = Demarre("13");
            DataGridView lg = Champ<DataGridView>(lf_Minum, "DGV");
            // Row 1 starts at dividend 2, as the title shows. For 13 its remainders run 2, 7
            // (20−13), 5 (70−65), 11, 6, 8, which the Dividende grid lists sorted.
            lg.CurrentCell = lg[0, 1];
            Appelle(lf_Minum, "DGV_DoubleClick");
            Dividende lf_Div = Ouverte<Dividende>();
            Assert.Equal("2/13 Base 10", lf_Div.Text);
            Assert.Equal(new[] { "2", "5", "6", "7", "8", "11" }, Lignes(Champ<DataGridView>(lf_Div, "DGV_Div")));
            Assert.Equal("2/13 Base 10", Ouverte<DivTxt>().Text);
        }

        [Fact]
        public void N_B_GetNb_AccepteUnNombre_RefuseVideEtUn()
        {
            Minum lf_Minum = Demarre();
            Quand<GetNb>(g =>
            {
                // 41 has period 5 in base 10 (41×2439=99999), so its 40 dividends fill 8 rows.
                g.MTB_NombreEntré.Text = "41";
                g.AcceptButton.PerformClick();
            });
            Touche(lf_Minum, Keys.N);
            Assert.Equal(41, lf_Minum.gi_Nombre);
            Assert.Equal(8, Lignes(Champ<DataGridView>(lf_Minum, "DGV")).Length);

            bool lb_Ouvert = true;
            Quand<GetNb>(g =>
            {
                // An empty entry and 1 are each refused with a "Base" message while the dialog
                // stays open. Cancelling then keeps base 10.
                g.MTB_NombreEntré.Text = "";
                g.AcceptButton.PerformClick();
                g.MTB_NombreEntré.Text = "1";
                g.AcceptButton.PerformClick();
                lb_Ouvert = g.Visible;
                g.CancelButton.PerformClick();
            });
            Touche(lf_Minum, Keys.B);
            Assert.True(lb_Ouvert);
            Assert.Equal(new[] { "Base", "Base" }, Messages);
            Assert.Equal(10, lf_Minum.gi_Base);
        }

        [Fact]
        public void D_DessineLeDividendeEtOuvreSaDivision()
        {
            Minum lf_Minum = Demarre();
            string ls_Titre = null;
            Quand<GetNb>(g =>
            {
                // The title is read before acceptance, so it shows the starting state with
                // dividend 1.
                ls_Titre = g.Text;
                g.MTB_NombreEntré.Text = "3";
                g.AcceptButton.PerformClick();
            });
            Touche(lf_Minum, Keys.D);
            Assert.Equal("Nombre = 37, Base = 10, Dividende = 1", ls_Titre);
            Assert.Equal(3, lf_Minum.gi_Dividende);
            DivTxt lf_Div = Ouverte<DivTxt>();
            Assert.False(lf_Div.IsDisposed);
            Assert.Equal("3/37 Base 10", lf_Div.Text);
            // Trace of 3/37: 30×10=300=8×37+4. Then 4×10=40=1×37+3 returns to the first remainder
            // 3, giving period 3.
            Assert.Equal(new[] { "3 = 0x37+3", "3x10 = 0x37+30", "30x10 = 8x37+4", "4x10 = 1x37+3", "Période de 3" },
                Texte(lf_Div).Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None));
        }

        [Fact]
        public void DivTxt_DivisionJusteEtDividendeAuDelaDuNombre()
        {
            // Arguments read as number 12, base 10, dividend 27. The dividend above 12 is reduced
            // on the first line, and 6×10=60 leaves remainder 0, so the division ends.
            Assert.Equal(new[] { "27 = 2x12+3", "3x10 = 2x12+6", "6x10 = 5x12+0", "Division juste" },
                Texte(new DivTxt(12, 10, 27)).Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None));
        }

        [Fact]
        public void F_Fibonacci_DoubleClicChoisitNombreEtBase()
        {
            Minum lf_Minum = Demarre();
            string[] ls_Lignes = null;
            Quand<Fibonacci>(f =>
            {
                DataGridView lg = Champ<DataGridView>(f, "DGV_Fibo");
                ls_Lignes = Lignes(lg);
                // Rows pair consecutive Fibonacci numbers from 3 and 2, so row 3 holds 13 and 8.
                // Its column-1 cell sets number 13 and base 8.
                lg.CurrentCell = lg[1, 3];
                Appelle(f, "DGV_Fibo_DoubleClick");
            });
            Touche(lf_Minum, Keys.F);
            Assert.Equal("3 2", ls_Lignes.First());
            Assert.Equal("6765 4181", ls_Lignes.Last());
            Assert.Equal(new[] { 13, 8 }, new[] { lf_Minum.gi_Nombre, lf_Minum.gi_Base });

            // Escape closes the window without a choice, so the number stays 13.
            Quand<Fibonacci>(f => Touche(f, Keys.Escape));
            Touche(lf_Minum, Keys.F);
            Assert.Equal(13, lf_Minum.gi_Nombre);
        }

        [Fact]
        public void F1_AideListeLesTouches()
        {
            Minum lf_Minum = Demarre();
            Touche(lf_Minum, Keys.F1);
            string ls_Aide = Texte(Ouverte<Help>());
            Assert.Contains("Ctrl+N", ls_Aide);
            Assert.Contains("MinuPlan", ls_Aide);
        }

        [Fact]
        public void Menus_Couleurs_Resolution_Increments_APropos()
        {
            Minum lf_Minum = Demarre();
            Champ<ToolStripMenuItem>(lf_Minum, "MenuColorText").PerformClick();
            Couleurs lf_Couleurs = Ouverte<Couleurs>();
            // This is set before the click so the Color3 button writes it to the ini file. The
            // DialogForm callback confirms the colour dialog with OK.
            GraphNb.Couleur[3] = Color.FromArgb(255, 10, 20, 30);
            Quand<Form>(f => f.Controls.Cast<Control>().OfType<Button>().First(b => b.Text == "OK").PerformClick(), "DialogForm");
            lf_Couleurs.Controls.Find("Color3", true).OfType<Button>().Single().PerformClick();
            Assert.Contains("Color3=255,10,20,30", File.ReadAllText(Ini));

            Champ<ToolStripMenuItem>(lf_Minum, "MenuResolution").PerformClick();
            Resolution lf_Res = Ouverte<Resolution>();
            // Five modes on DISPLAY1 are expected, one of them 1024×768 at 60 Hz.
            Assert.Equal(5, Texte(lf_Res).Split('\n').Count(l => l.StartsWith("Dev: DISPLAY1 Width:")));
            Assert.Contains("Width:1024 Height:768 Color:4294967296 Frequency:60", Texte(lf_Res));
            Assert.Equal("On affiche les 5 résolutions trouvées", Champ<Label>(lf_Res, "lbl_comment").Text);

            Quand<GetNb>(g =>
            {
                g.MTB_NombreEntré.Text = "7";
                g.AcceptButton.PerformClick();
            });
            // Ctrl+B asks for the base increment through GetNb. Cancelling the number-increment
            // dialog afterwards leaves gi_IncNombre at 1.
            Touche(lf_Minum, Keys.Control | Keys.B);
            Assert.Equal(7, lf_Minum.gi_IncBase);
            Quand<GetNb>(g => g.CancelButton.PerformClick());
            Champ<ToolStripMenuItem>(lf_Minum, "MenuNewIncNumber").PerformClick();
            Assert.Equal(1, lf_Minum.gi_IncNombre);

            // 26 is the inverse of 10 modulo 37: 10×26=260=7×37+1.
            Champ<ToolStripMenuItem>(lf_Minum, "MenuInverse").PerformClick();
            Assert.Equal(26, lf_Minum.gi_Base);
            Champ<ToolStripMenuItem>(lf_Minum, "MenuHelpAffiche").PerformClick();
            Assert.Contains("Ctrl+N", Texte(Ouverte<Help>()));

            Champ<ToolStripMenuItem>(lf_Minum, "MenuAbout").PerformClick();
            Assert.Contains("About", Messages);
        }

        [Fact]
        public void CDessinBMP_ChangeResolution()
        {
            CDessinBMP lo_Dessin = new CDessinBMP();
            lo_Dessin.ChangeResolution(800, 600);
            DEVMODE lo_Mode = new DEVMODE();
            // -1 is the Win32 ENUM_CURRENT_SETTINGS, so the current mode reads back as the 800×600
            // just set. FixWidth and FixHeight keep the primary screen bounds.
            Assert.NotEqual(0, User_32.EnumDisplaySettings(null, -1, ref lo_Mode));
            Assert.Equal(new[] { 800, 600 }, new[] { lo_Mode.dmPelsWidth, lo_Mode.dmPelsHeight });
            Rectangle lr_Ecran = Screen.PrimaryScreen.Bounds;
            Assert.Equal(new[] { lr_Ecran.Width, lr_Ecran.Height }, new[] { lo_Dessin.FixWidth, lo_Dessin.FixHeight });

            // An unsupported 123×45 yields exactly one "Information" message. GetResolution
            // afterwards must run without throwing.
            lo_Dessin.ChangeResolution(123, 45);
            Assert.Equal(new[] { "Information" }, Messages);
            lo_Dessin.GetResolution();
        }
    }
}

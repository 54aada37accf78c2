/*
 * Starts the main Minum form and checks what it draws and stores: the grid of cycles, the Nombres
 * analysis behind it, the ini file, and how keys and menus move the number and base. Each grid row
 * reads a starting dividend and its period, so expected rows follow from remainder arithmetic on
 * the current number and base. Without arguments, Demarre starts from 37 in base 10, as the
 * written ini file shows.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Minum.Tests
{
    public class MinumTests : Fenetres
    {
        [Fact]
        public void Demarrage_Dessine37EnBase10_EcritLesDefauts_EtSuitLesFleches()
        {
            Minum lf_Minum = Demarre();
            DataGridView lg = Champ<DataGridView>(lf_Minum, "DGV");
            // 1/37 has period 3 (37×27=999), so its 36 dividends form 12 cycles of 3.
            Assert.Equal(12, Lignes(lg).Length);
            Assert.All(Lignes(lg), l => Assert.EndsWith(" 3", l));
            Assert.Equal(12, lf_Minum.Nb.ComptPer[2]);
            string ls_Ini = File.ReadAllText(Ini);
            Assert.Contains("Nombre=37", ls_Ini);
            Assert.Contains("Base=10", ls_Ini);
            Assert.Contains("Color1=255,255,255,0", ls_Ini);
            Assert.Contains("ColorTxt8=255,255,239,213", ls_Ini);

            // Up moves to 38. Dividend 19 ends at once (190=5×38), and the 18 even remainders form
            // one cycle of 18 that dividend 1 enters.
            Touche(lf_Minum, Keys.Up);
            Assert.Equal(new[] { "1 18", "19 0" }, Lignes(lg));
            Touche(lf_Minum, Keys.Left);
            Assert.Equal(9, lf_Minum.gi_Base);
            Assert.Equal(38, lf_Minum.Nb.Nombre);
        }

        [Fact]
        public void Ini_NombreChangeEstDessine_NombreInvalideEstRefuse()
        {
            Minum lf_Minum = Demarre("41");
            Assert.Equal(41, lf_Minum.gi_Nombre);
            Assert.Equal(8, Lignes(Champ<DataGridView>(lf_Minum, "DGV")).Length);
            lf_Minum.Dispose();

            // Number 1 is refused at startup: the form is disposed, and the message names the
            // Nombre section.
            lf_Minum = Demarre("1");
            Assert.True(lf_Minum.IsDisposed);
            Assert.Contains("Erreur Section Nombre", Messages);
        }

        [Fact]
        public void NombreMaximum_LeGrapheVaJusquAuBout()
        {
            // En base 3, la corde de 5001 à 5003 tient dans un seul pixel.
            Minum lf_Minum = Demarre("10000", "3");
            Assert.True(Champ<bool>(lf_Minum, "gb_GrapheFini"));
        }

        [Fact]
        public void BaseMultipleDuNombre_UnSeulPointEtUneLigne()
        {
            Minum lf_Minum = Demarre("5");
            // Every dividend of 5 times 10 is a multiple of 5, so one row with period 0 remains.
            Assert.Equal(new[] { "1 0" }, Lignes(Champ<DataGridView>(lf_Minum, "DGV")));
        }

        [Fact]
        public void Touches_DeplacentNombreEtBase()
        {
            Minum lf_Minum = Demarre();
            Touche(lf_Minum, Keys.I);
            Assert.Equal(26, lf_Minum.gi_Base);
            Touche(lf_Minum, Keys.M);
            Assert.Equal(26, lf_Minum.gi_Base);
            // Alt+Up and Alt+Down step to the nearest primes, 41 and back to 37. Alt+Right and
            // Alt+Left step between bases of full period 36 for 37: 32 is the next after 26, and
            // 24 the one before 32, hence the single row "1 36".
            Touche(lf_Minum, Keys.Alt | Keys.Up);
            Assert.Equal(41, lf_Minum.gi_Nombre);
            Touche(lf_Minum, Keys.Alt | Keys.Down);
            Assert.Equal(37, lf_Minum.gi_Nombre);
            Touche(lf_Minum, Keys.Alt | Keys.Right);
            Assert.Equal(new[] { 37, 32 }, new[] { lf_Minum.gi_Nombre, lf_Minum.gi_Base });
            Touche(lf_Minum, Keys.Alt | Keys.Left);
            Assert.Equal(24, lf_Minum.gi_Base);
            Assert.Equal(new[] { "1 36" }, Lignes(Champ<DataGridView>(lf_Minum, "DGV")));

            // IsTimer is static, so its state is shared beyond this form. Two presses restore it.
            Touche(lf_Minum, Keys.Z);
            Assert.True(Minum.IsTimer);
            Touche(lf_Minum, Keys.Z);
            Assert.False(Minum.IsTimer);

            DataGridView lg = Champ<DataGridView>(lf_Minum, "DGV");
            Touche(lf_Minum, Keys.OemPipe);
            Assert.False(lg.Visible);
            Touche(lf_Minum, Keys.OemPipe);
            Assert.True(lg.Visible);
        }

        [Fact]
        public void Bresenham_DoubleClicsRepetesSurUnLongCycle()
        {
            // 1009 en base 11 : un seul cycle de 1008 cordes, tracé une fois par cellule choisie.
            Minum lf_Minum = Demarre("1009", "11");
            Champ<ToolStripMenuItem>(lf_Minum, "MenuBresenahm").PerformClick();
            DataGridView lg = Champ<DataGridView>(lf_Minum, "DGV");
            lg.Rows[0].Selected = true;
            // Caché, le tracé ne repeint pas l'écran à chaque corde.
            lf_Minum.Hide();
            // Five double-clicks retrace the same cycle, and the grid must come out unchanged.
            for (int li_i = 0; li_i < 5; li_i++)
                Appelle(lf_Minum, "DGV_DoubleClick");
            Assert.Equal(new[] { "1 1008" }, Lignes(lg));
        }

        [Fact]
        public void Echap_PleinEcranVersMenu_LeMenuResteEnVue()
        {
            Minum lf_Minum = Demarre();
            DataGridView lg = Champ<DataGridView>(lf_Minum, "DGV");
            lg.Focus();
            Touche(lf_Minum, Keys.Escape);
            Attend(() => lf_Minum.FormBorderStyle == FormBorderStyle.Sizable);
            // Attend waits for the border change, and the extra DoEvents let pending layout
            // messages run before the menu position is read.
            for (int li_i = 0; li_i < 20; li_i++) Application.DoEvents();
            MenuStrip lm = Champ<MenuStrip>(lf_Minum, "menuEuclid");
            Assert.True(lm.Visible);
            Assert.Equal(0, lm.Top);
        }

        [Fact]
        public void Entree_MinuPlanEtRetour()
        {
            Minum lf_Minum = Demarre("40");
            // MinuPlan already exists but stays hidden until Enter.
            Assert.False(Ouverte<MinuPlan>().Visible);
            Touche(lf_Minum, Keys.Enter);
            MinuPlan lf_Plan = Ouverte<MinuPlan>();
            Assert.True(lf_Plan.Visible);
            Touche(lf_Plan, Keys.Right);
            Touche(lf_Plan, Keys.Up);
            Touche(lf_Plan, Keys.I);
            Touche(lf_Plan, Keys.Enter);
            Assert.False(lf_Plan.Visible);
            Assert.Equal(new[] { 41, 15 }, new[] { lf_Minum.gi_Nombre, lf_Minum.gi_Base });
            Assert.Equal(41, lf_Minum.Nb.Nombre);
        }
    }
}

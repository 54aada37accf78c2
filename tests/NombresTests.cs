/*
 * Checks Nombres arithmetic on remainders of dividend×base^k modulo a number: periods, cycle
 * counts, divisors, inverses and nearest primes. One Nombres instance serves each test, and its
 * arrays Chiffre, ComptPer and LngPer hold the results of the latest call.
 */
using System.Drawing;
using System.Linq;
using Xunit;

namespace Minum.Tests
{
    public class NombresTests
    {
        private readonly Nombres Nb = new Nombres();

        [Fact]
        public void PeriodeInfini_RempliLeCycleDepuisSonPremierReste()
        {
            // Chiffre holds the remainders of 1/7: 1, 3 (10−7), 2, 6, 4, 5, then back to 1.
            Assert.Equal(6, Nb.GetPeriodeInfini(7, 10, 1));
            Assert.Equal(new[] { 1, 3, 2, 6, 4, 5, 1 }, Nb.Chiffre.Take(7));
            // 1/12 : 1, 10, 4, 4... le cycle commence au premier reste qui y revient.
            Assert.Equal(1, Nb.GetPeriodeInfini(12, 10, 1));
            Assert.Equal(new[] { 4, 4 }, Nb.Chiffre.Take(2));
            // 3/12 runs 3, 6, 0, so there is no period.
            Assert.Equal(0, Nb.GetPeriodeInfini(12, 10, 3));
            // Un dividende au-delà du nombre, et un nombre au-delà de MAX_NB.
            Assert.Equal(6, Nb.GetPeriodeInfini(7, 10, 15));
            Assert.Equal(GraphNb.MAX_NB + 6, Nb.GetPeriodeInfini(GraphNb.MAX_NB + 7, 5, 1));
            // GetPerDiv1 gives the period of dividend 1: 37×27=999, so 3.
            Assert.Equal(6, Nb.GetPerDiv1(7, 10));
            Assert.Equal(3, Nb.GetPerDiv1(37, 10));
            // Produits reste x base au-delà d'un int.
            Assert.Equal(9972, Nb.GetPerDiv1(9973, 2000000011));
        }

        [Fact]
        public void Analyse_CompteLesCyclesDistinctsParLongueur()
        {
            // The values match counting the dividends that lie on a cycle. For 12 these are 4 and
            // 8. For 21 they are the 12 numbers prime to 21, the 6 multiples of 3, and 7 and 14.
            // For 10 there are none.
            Assert.Equal(2, Nb.GetTotalPeriode(12, 10));
            Assert.Equal(20, Nb.GetTotalPeriode(21, 10));
            Assert.Equal(0, Nb.GetTotalPeriode(10, 10));

            // For 12, dividends 3, 6 and 9 end at 0 and are counted in slot 0. 4 and 8 are fixed
            // (40=3×12+4, 80=6×12+8), giving two cycles of length 1.
            Assert.Equal(2, Nb.InvisibleAnalyse(12, 10));
            Assert.Equal(3, Nb.ComptPer[0]);
            Assert.Equal(2, Nb.ComptPer[1]);
            Assert.Equal(1, Nb.LngPer[1]);

            // For 13, the 12 dividends form two cycles of 6 in slot 2. The return value equals the
            // number of slots up to the last one filled.
            Assert.Equal(3, Nb.InvisibleAnalyse(13, 10));
            Assert.Equal(new[] { 0, 0, 2 }, Nb.ComptPer.Take(3));
            Assert.Equal(6, Nb.LngPer[2]);

            // Les cases de l'appel précédent sont remises à zéro.
            Assert.Equal(3, Nb.InvisibleAnalyse(21, 10));
            // For 21, 7 and 14 are fixed (70=3×21+7, 140=6×21+14), and the other 18 dividends form
            // three cycles of 6.
            Assert.Equal(new[] { 0, 2, 3 }, Nb.ComptPer.Take(3));
            Assert.Equal(6, Nb.LngPer[2]);

            Assert.Equal(4, Nb.InvisibleNombreAnalyse(7));
            Assert.Equal(new[] { 1, 2, 3, 6 }, Nb.LngPer.Take(4));
            Assert.Equal(new[] { 1, 1, 2, 2 }, Nb.ComptPer.Take(4));
        }

        [Fact]
        public void PeriodeReste_ReconnaitLesDividendesDuMemeCycle()
        {
            // Dividend 2 of 13 cycles through 2, 7, 5, 11, 6, 8. X holds the length 6 and Y the
            // start 2, and IsResteInPeriode keeps exactly those dividends.
            Point lp_Per = Nb.GetPeriodeReste(13, 10, 2);
            Assert.Equal(new Point(6, 2), lp_Per);
            int[] li_Meme = Enumerable.Range(1, 12)
                .Where(d => Nb.IsResteInPeriode(13, 10, d, lp_Per.X, lp_Per.Y)).ToArray();
            Assert.Equal(new[] { 2, 5, 6, 7, 8, 11 }, li_Meme);

            // With (0,0), membership means ending at 0: 6 does (60=5×12), while 4 stays on its
            // fixed cycle.
            Assert.Equal(new Point(0, 0), Nb.GetPeriodeReste(12, 10, 3));
            Assert.True(Nb.IsResteInPeriode(12, 10, 6, 0, 0));
            Assert.False(Nb.IsResteInPeriode(12, 10, 4, 0, 0));
        }

        [Fact]
        public void Diviseurs_PGCD_Indicatrice()
        {
            // The results are the smallest prime factor (91=7×13), the number itself when prime,
            // and 1 for 1.
            Assert.Equal(7, Nb.GetPremDiv(91));
            Assert.Equal(97, Nb.GetPremDiv(97));
            Assert.Equal(1, Nb.GetPremDiv(1));
            Assert.Equal("2x2x3x5", Nb.GetDiv(60));
            Assert.Equal("97", Nb.GetDiv(97));
            Assert.Equal(6, Nb.GetPGCD(12, 18));
            Assert.Equal(5, Nb.GetPGCD(5, 0));
            Assert.Equal(4, Nb.GetIndicatrice(12));
            Assert.Equal(12, Nb.GetIndicatrice(36));
        }

        [Fact]
        public void Inverse_Graine_Puissance()
        {
            // 10≡3 modulo 7 and 3×5=15=2×7+1. 10 has no inverse modulo 12, which gives 0.
            Assert.Equal(5, Nb.GetInverse(7, 10));
            Assert.Equal(26, Nb.GetInverse(37, 10));
            Assert.Equal(0, Nb.GetInverse(12, 10));
            // The expected values are the smallest primitive roots of 7, 13 and 41.
            Assert.Equal(3, Nb.GetGraine(7));
            Assert.Equal(2, Nb.GetGraine(13));
            Assert.Equal(6, Nb.GetGraine(41));
            // The result is the exponent k with 3^k ≡ value modulo 7: 3≡10, and 3^5=243=34×7+5. 0
            // is never reached, which gives 0.
            Assert.Equal(1, Nb.GetPuissance(7, 3, 10));
            Assert.Equal(5, Nb.GetPuissance(7, 3, 5));
            Assert.Equal(0, Nb.GetPuissance(7, 3, 0));
        }

        [Fact]
        public void Proches_PremierEtBaseDePeriodePleine()
        {
            // The search counts the start itself (37) and stops at 2 going down.
            Assert.Equal(41, Nb.GetPremProche(38, 1));
            Assert.Equal(31, Nb.GetPremProche(36, -1));
            Assert.Equal(37, Nb.GetPremProche(37, -1));
            Assert.Equal(2, Nb.GetPremProche(1, -1));
            // The search looks for bases giving full period 36 for 37, starting at the given base
            // (11 is kept for 41). Upward it skips 11 and 12 to reach 13. Downward it moves from 9
            // to 5, and from 4 to 2.
            Assert.Equal(13, Nb.GetPremBaseProche(37, 11, 1));
            Assert.Equal(5, Nb.GetPremBaseProche(37, 9, -1));
            Assert.Equal(11, Nb.GetPremBaseProche(41, 11, 1));
            Assert.Equal(2, Nb.GetPremBaseProche(37, 4, -1));
        }
    }
}

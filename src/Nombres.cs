using System;
using System.Drawing;
using System.Text;

namespace Minum
{
	/// <summary>
	/// Calculs sur les restes de dividende/Nombre en base Base : r0 = d mod n, r(k+1) = r(k).b mod n.
	/// Une division juste a la période 0, sinon la période est la longueur du cycle final.
	/// </summary>
	public class Nombres
	{
		public int Nombre;
		public int Base;
		// Cases de périodes : 0 les dividendes justes, 1 les cycles de 1, puis chaque autre longueur.
		public int[] ComptPer = new int[GraphNb.MAX_NB + 1];
		public int[] LngPer = new int[GraphNb.MAX_NB + 1];
		// Le cycle de la dernière période calculée, Chiffre[p] == Chiffre[0].
		public int[] Chiffre = new int[GraphNb.MAX_NB + 1];
		// Rang (1..) de chaque reste dans la suite en cours, remis à 0 après usage.
		private int[] gi_Rang = new int[GraphNb.MAX_NB + 1];
		private int[] gi_Suite = new int[GraphNb.MAX_NB + 1];

		private void Taille(int pi_Nombre)
		{
			if (gi_Rang.Length <= pi_Nombre)
			{
				gi_Rang = new int[pi_Nombre + 1];
				gi_Suite = new int[pi_Nombre + 1];
				Chiffre = new int[pi_Nombre + 1];
			}
		}

		// Le reste suivant r.b mod n, sans dépassement d'un int.
		private static int Suivant(int pi_Reste, int pi_Base, int pi_Nombre)
		{
			return (int)((long)pi_Reste * pi_Base % pi_Nombre);
		}

		/// <summary>
		/// Suit les restes de pi_Dividende ; renvoie la période et, par li_Debut, le rang où le cycle
		/// commence dans gi_Suite (-1 si la division est juste).
		/// </summary>
		private int Periode(int pi_Nombre, int pi_Base, int pi_Dividende, out int li_Debut)
		{
			int li_n = 0;
			int li_Reste = pi_Dividende % pi_Nombre;
			Taille(pi_Nombre);
			while (li_Reste != 0 && gi_Rang[li_Reste] == 0)
			{
				gi_Suite[li_n] = li_Reste;
				li_n++;
				gi_Rang[li_Reste] = li_n;
				li_Reste = Suivant(li_Reste, pi_Base, pi_Nombre);
			}
			li_Debut = (li_Reste == 0) ? -1 : gi_Rang[li_Reste] - 1;
			for (int li_i = 0; li_i < li_n; li_i++)
				gi_Rang[gi_Suite[li_i]] = 0;
			return (li_Debut < 0) ? 0 : li_n - li_Debut;
		}

		public int GetPeriodeInfini(int pi_Nombre, int pi_Base, int pi_Dividende)
		{
			int li_Debut;
			int li_Per = Periode(pi_Nombre, pi_Base, pi_Dividende, out li_Debut);
			for (int li_i = 0; li_i < li_Per; li_i++)
				Chiffre[li_i] = gi_Suite[li_Debut + li_i];
			Chiffre[li_Per] = (li_Per == 0) ? 0 : Chiffre[0];
			return li_Per;
		}

		public int GetPerDiv1(int pi_Nombre, int pi_Base)
		{
			int li_Debut;
			return Periode(pi_Nombre, pi_Base, 1, out li_Debut);
		}

		/// <summary>
		/// Parcourt les dividendes 1..n-1 ; pour chaque cycle nouveau, appelle pa_Cycle(longueur).
		/// Renvoie le nombre de dividendes justes. Un reste déjà vu mène à 0 ou à un cycle déjà compté.
		/// </summary>
		private int Cycles(int pi_Nombre, int pi_Base, Action<int> pa_Cycle)
		{
			int[] li_Vu = new int[pi_Nombre];
			int li_Justes = 0;
			for (int li_d = 1; li_d < pi_Nombre; li_d++)
			{
				int li_Reste = li_d, li_Lng = 0;
				while (li_Reste != 0 && li_Vu[li_Reste] == 0)
				{
					li_Vu[li_Reste] = li_d;
					li_Reste = Suivant(li_Reste, pi_Base, pi_Nombre);
				}
				if (li_Reste == 0 || li_Vu[li_Reste] < 0)
				{
					// Division juste : les restes parcourus mènent à 0 (marqués -1).
					li_Justes++;
					for (int li_r = li_d; li_r != li_Reste; li_r = Suivant(li_r, pi_Base, pi_Nombre))
						li_Vu[li_r] = -1;
				}
				else if (li_Vu[li_Reste] == li_d)
				{
					int li_r = li_Reste;
					do
					{
						li_Lng++;
						li_r = Suivant(li_r, pi_Base, pi_Nombre);
					} while (li_r != li_Reste);
					pa_Cycle(li_Lng);
				}
			}
			return li_Justes;
		}

		public int GetTotalPeriode(int pi_Nombre, int pi_Base)
		{
			int li_Total = 0;
			Cycles(pi_Nombre, pi_Base, li_Lng => li_Total += li_Lng);
			return li_Total;
		}

		public int InvisibleAnalyse(int pi_Nombre, int pi_Base)
		{
			int li_Equ = 2;
			Array.Clear(ComptPer, 0, ComptPer.Length);
			Array.Clear(LngPer, 0, LngPer.Length);
			LngPer[1] = 1;
			ComptPer[0] = Cycles(pi_Nombre, pi_Base, li_Lng =>
			{
				int li_Case = (li_Lng == 1) ? 1 : 2;
				while (li_Case > 1 && li_Case < li_Equ && LngPer[li_Case] != li_Lng)
					li_Case++;
				if (li_Case == li_Equ)
				{
					LngPer[li_Equ] = li_Lng;
					li_Equ++;
				}
				ComptPer[li_Case]++;
			});
			return li_Equ;
		}

		public int InvisibleNombreAnalyse(int pi_Nombre)
		{
			int[] li_Compte = new int[pi_Nombre];
			int li_Lignes = 0;
			Array.Clear(ComptPer, 0, ComptPer.Length);
			Array.Clear(LngPer, 0, LngPer.Length);
			for (int li_Base = 1; li_Base < pi_Nombre; li_Base++)
				li_Compte[GetPerDiv1(pi_Nombre, li_Base)]++;
			for (int li_Per = 0; li_Per < pi_Nombre; li_Per++)
				if (li_Compte[li_Per] != 0)
				{
					LngPer[li_Lignes] = li_Per;
					ComptPer[li_Lignes] = li_Compte[li_Per];
					li_Lignes++;
				}
			return li_Lignes;
		}

		public Point GetPeriodeReste(int pi_Nombre, int pi_Base, int pi_Dividende)
		{
			int li_Per = GetPeriodeInfini(pi_Nombre, pi_Base, pi_Dividende);
			int li_Min = Chiffre[0];
			for (int li_i = 1; li_i < li_Per; li_i++)
				li_Min = Math.Min(li_Min, Chiffre[li_i]);
			return new Point(li_Per, li_Min);
		}

		public bool IsResteInPeriode(int pi_Nombre, int pi_Base, int pi_Dividende, int pi_Periode, int pi_Reste)
		{
			if (GetPeriodeInfini(pi_Nombre, pi_Base, pi_Dividende) != pi_Periode)
				return false;
			if (pi_Periode == 0)
				return true;
			return Array.IndexOf(Chiffre, pi_Reste, 0, pi_Periode) >= 0;
		}

		public int GetPremDiv(int pi_x)
		{
			for (int li_d = 2; (long)li_d * li_d <= pi_x; li_d++)
				if (pi_x % li_d == 0)
					return li_d;
			return pi_x;
		}

		public string GetDiv(int pi_x)
		{
			StringBuilder lsb_Div = new StringBuilder();
			int li_d = GetPremDiv(pi_x);
			while (li_d != pi_x)
			{
				lsb_Div.Append(li_d).Append("x");
				pi_x /= li_d;
				li_d = GetPremDiv(pi_x);
			}
			return lsb_Div.Append(pi_x).ToString();
		}

		public int GetPGCD(int pi_a, int pi_b)
		{
			while (pi_b != 0)
			{
				int li_r = pi_a % pi_b;
				pi_a = pi_b;
				pi_b = li_r;
			}
			return pi_a;
		}

		/// <summary>
		/// Base inverse : le d de 1..n-1 tel que d.b = k.n + 1, 0 si b et n ne sont pas premiers entre eux.
		/// </summary>
		public int GetInverse(int pi_Nombre, int pi_Base)
		{
			for (int li_d = 1; li_d < pi_Nombre; li_d++)
				if ((long)li_d * pi_Base % pi_Nombre == 1)
					return li_d;
			return 0;
		}

		/// <summary>
		/// La plus petite racine primitive du premier pi_Premier.
		/// </summary>
		public int GetGraine(int pi_Premier)
		{
			for (int li_g = 1; li_g < pi_Premier; li_g++)
				if (GetPerDiv1(pi_Premier, li_g) == pi_Premier - 1)
					return li_g;
			return 0;
		}

		/// <summary>
		/// L'exposant e de 1..n-1 tel que k^e = b mod n, 0 s'il n'y en a pas.
		/// </summary>
		public int GetPuissance(int pi_Nombre, int pi_Graine, int pi_Base)
		{
			long ll_Puiss = 1;
			for (int li_e = 1; li_e < pi_Nombre; li_e++)
			{
				ll_Puiss = ll_Puiss * pi_Graine % pi_Nombre;
				if (ll_Puiss == pi_Base % pi_Nombre)
					return li_e;
			}
			return 0;
		}

		/// <summary>
		/// Indicatrice d'Euler.
		/// </summary>
		public int GetIndicatrice(int pi_x)
		{
			int li_Phi = pi_x;
			while (pi_x > 1)
			{
				int li_d = GetPremDiv(pi_x);
				li_Phi = li_Phi / li_d * (li_d - 1);
				while (pi_x % li_d == 0)
					pi_x /= li_d;
			}
			return li_Phi;
		}

		/// <summary>
		/// Le premier nombre premier rencontré depuis pi_x (inclus) par pas de pi_Dir, jamais sous 2.
		/// </summary>
		public int GetPremProche(int pi_x, int pi_Dir)
		{
			while (pi_x < 2 || GetPremDiv(pi_x) != pi_x)
			{
				if (pi_x <= 2)
					return 2;
				pi_x += pi_Dir;
			}
			return pi_x;
		}

		/// <summary>
		/// La première base depuis pi_Base (incluse) par pas de pi_Dir où 1/n a la période pleine n-1 ;
		/// en descendant, s'arrête à 2.
		/// </summary>
		public int GetPremBaseProche(int pi_Nombre, int pi_Base, int pi_Dir)
		{
			for (; ; pi_Base += pi_Dir)
			{
				if (pi_Base <= 2 && pi_Dir < 0)
					return 2;
				if (GetPerDiv1(pi_Nombre, pi_Base) == pi_Nombre - 1)
					return pi_Base;
			}
		}
	}
}

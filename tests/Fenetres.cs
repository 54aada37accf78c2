/*
 * Base class for xUnit tests that run the WinForms windows inside the test process. Each test
 * starts and ends without a Minum.ini in the current directory. A 50 ms timer closes every visible
 * message box and keeps its title in Messages. Dispose disposes all open forms and fails the test
 * if a scheduled dialog action threw. Timers only tick while the message loop runs, which Attend
 * provides by pumping events, so scheduling dialog handling must be followed by a wait or a modal
 * call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Minum.Tests
{
    /// <summary>
    /// Les fenêtres sous un affichage X (Xvfb) : un Minum.ini neuf par test, les boîtes de message
    /// fermées et notées au passage, toutes les fenêtres fermées à la fin.
    /// </summary>
    public abstract class Fenetres : IDisposable
    {
        // Le Minum.ini que toutes les fenêtres lisent : celui du dossier courant.
        protected readonly string Ini = Path.Combine(Environment.CurrentDirectory, "Minum.ini");
        protected readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Static because the static Quand lambdas add to it. Each Dispose drains it, which relies
        /// on tests not running in parallel.
        /// </summary>
        private static readonly List<Exception> Erreurs = new List<Exception>();
        private readonly System.Windows.Forms.Timer ft_Messages = new System.Windows.Forms.Timer { Interval = 50 };

        protected Fenetres()
        {
            File.Delete(Ini);
            ft_Messages.Tick += (s, e) =>
            {
                // Message boxes are found by type name. ToList takes a snapshot of the forms,
                // since closing one changes OpenForms.
                foreach (Form lf_Message in Application.OpenForms.Cast<Form>()
                    .Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    Messages.Add(lf_Message.Text);
                    lf_Message.Close();
                }
            };
            ft_Messages.Start();
        }

        public void Dispose()
        {
            ft_Messages.Dispose();
            foreach (Form lf_Fenetre in Application.OpenForms.Cast<Form>().ToList())
                lf_Fenetre.Dispose();
            File.Delete(Ini);
            Exception[] le_Erreurs = Erreurs.ToArray();
            Erreurs.Clear();
            // Checked last so that a failing action still leaves the windows and the ini cleaned
            // up.
            Assert.Empty(le_Erreurs);
        }

        /// <summary>Minum, une fois son premier graphe dessiné.</summary>
        protected Minum Demarre(string ps_Nombre = null, string ps_Base = null)
        {
            // Written before construction so the new window reads these values when it loads.
            if (ps_Nombre != null) GraphNb.WritePrivateProfileString("Nombres", "Nombre", ps_Nombre, Ini);
            if (ps_Base != null) GraphNb.WritePrivateProfileString("Nombres", "Base", ps_Base, Ini);
            Minum lf_Minum = new Minum();
            try
            {
                lf_Minum.Show();
            }
            catch (ObjectDisposedException)
            {
                // Minum.ini refusé : GraphNb_Load a fermé la fenêtre pendant son chargement.
            }
            // A saved graph bitmap, or a window closed because the ini was refused, means loading
            // has finished.
            Attend(() => lf_Minum.bmpGrapheSave != null || lf_Minum.IsDisposed);
            return lf_Minum;
        }

        protected static void Attend(Func<bool> pf_Condition)
        {
            Stopwatch lsw = Stopwatch.StartNew();
            // Pumps messages so timers and painting run while waiting, for up to 20 seconds. The
            // final assert reports a timeout.
            while (!pf_Condition() && lsw.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(pf_Condition(), "attente trop longue");
        }

        /// <summary>Une touche par le ProcessCmdKey de la fenêtre, comme au clavier.</summary>
        protected static void Touche(Form pf_Fenetre, Keys pk_Touche)
        {
            MethodInfo lm = pf_Fenetre.GetType().GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
            // The empty Message stands in for the key message, and the handler's return value is
            // ignored.
            lm.Invoke(pf_Fenetre, new object[] { new Message(), pk_Touche });
        }

        /// <summary>Agit sur la prochaine fenêtre visible de type T (un dialogue modal) dès qu'elle s'ouvre.</summary>
        protected static void Quand<T>(Action<T> pa_Action, string ps_Classe = null) where T : Form
        {
            System.Windows.Forms.Timer lt = new System.Windows.Forms.Timer { Interval = 50 };
            lt.Tick += (s, e) =>
            {
                T lf = Application.OpenForms.OfType<T>()
                    .FirstOrDefault(f => f.Visible && (ps_Classe == null || f.GetType().Name == ps_Classe));
                if (lf == null) return;
                // The timer is disposed at the first match so the action runs on one window only.
                lt.Dispose();
                try
                {
                    pa_Action(lf);
                }
                catch (Exception le)
                {
                    // An exception thrown in a timer tick would not reach the test, so it is kept
                    // for Dispose to assert.
                    Erreurs.Add(le);
                }
                finally
                {
                    // Un dialogue resté ouvert bloquerait le test.
                    if (lf.Visible) lf.Close();
                }
            };
            lt.Start();
        }

        protected static T Champ<T>(object po_Objet, string ps_Nom)
        {
            // Walks up the base types, since GetField does not return private fields declared in a
            // base class.
            for (Type lt = po_Objet.GetType(); lt != null; lt = lt.BaseType)
            {
                FieldInfo lfi = lt.GetField(ps_Nom, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (lfi != null) return (T)lfi.GetValue(po_Objet);
            }
            throw new MissingFieldException(ps_Nom);
        }

        protected static void Appelle(object po_Objet, string ps_Methode)
        {
            // Handlers take (sender, EventArgs), and the object itself is passed as the sender.
            po_Objet.GetType().GetMethod(ps_Methode, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(po_Objet, new object[] { po_Objet, EventArgs.Empty });
        }

        protected static T Ouverte<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>Les lignes d'une grille, sans la ligne vide de saisie.</summary>
        protected static string[] Lignes(DataGridView pg)
        {
            return pg.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
        }

        protected static string Texte(Form pf)
        {
            // Taking the first TextBoxBase covers both TextBox and MaskedTextBox.
            return pf.Controls.OfType<TextBoxBase>().First().Text;
        }
    }
}

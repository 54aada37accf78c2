using System.Windows.Forms;

namespace Minum
{
    /// <summary>
    /// Garde le nombre, la base et leurs incréments de l'animation.
    /// </summary>
    public class Forme_Nombre : Form
    {
        private int fi_Nombre;
        private int fi_Base;
        private int fi_IncNombre;
        private int fi_IncBase;

        public Forme_Nombre(int pi_Nombre, int pi_Base, int pi_IncNombre, int pi_IncBase)
        {
            fi_Nombre = pi_Nombre;
            fi_Base = pi_Base;
            fi_IncNombre = pi_IncNombre;
            fi_IncBase = pi_IncBase;
        }
    }
}

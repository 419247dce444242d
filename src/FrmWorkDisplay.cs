using System.Windows.Forms;

namespace WinVisorApp
{
    /// <summary>
    /// Ventana de trabajo; SQLClass.VerificarVentanaDeTrabajoAbierta pregunta si hay una abierta.
    /// </summary>
    public class FrmWorkDisplay : Form
    {
    }
}

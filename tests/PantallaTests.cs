/*
 * Checks two screen helpers of SQLClass: whether a work window is open before, during and after
 * one is shown, and the size rules of the QR images. The assembly attribute below turns off
 * parallel runs for every test class, because they all share the database, GlobalVars and the
 * application's list of open forms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinVisorApp.Tests
{
    public class PantallaTests
    {
        [Fact]
        public void VentanaDeTrabajoAbierta()
        {
            SQLClass SQL = new SQLClass();
            Assert.False(SQL.VerificarVentanaDeTrabajoAbierta());

            using (FrmWorkDisplay frm = new FrmWorkDisplay())
            {
                frm.Show();
                Assert.True(SQL.VerificarVentanaDeTrabajoAbierta());
                frm.Close();
            }
            Assert.False(SQL.VerificarVentanaDeTrabajoAbierta());
        }

        [Fact]
        public void CodigoQR()
        {
            SQLClass SQL = new SQLClass();
            Bitmap qr = SQL.ImageToPrint("MODELO-1");
            Assert.Equal(qr.Width, qr.Height);
            Assert.Equal(0, qr.Width % 10);
            Assert.True(SQL.ImageToPrint(new String('9', 200)).Width > qr.Width);

            using (PictureBox pic = new PictureBox())
            {
                SQL.FillImageQR(pic, "MODELO-1");
                Assert.Equal(qr.Width / 10 * 7, pic.Image.Width);
            }
        }
    }
}

// CommentBox.cs: wspólna klasa bazowa okienek informacyjnych w prawym panelu
//
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest
{
    public class CommentBox : UserControl
    {
        // rozmiar, dla którego zaprojektowano wszystkie okienka
        public static new readonly Size DefaultSize = new Size(216, 200);

        public CommentBox()
        {
            Size = DefaultSize;
        }

        protected CommentBox(string comment) : this()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(4);
            label.Text = comment;
            Controls.Add(label);
        }

        // nowy rozmiar okienka, tekst skalowany proporcjonalnie do wysokości
        public void CheckBoxSize(Size size)
        {
            if (size.Height <= 0)
                return;
            Size = size;
            Font = new Font(Font.FontFamily, (float)(8.25 * size.Height / DefaultSize.Height));
        }
    }
}

/*
 * Form whose constructor builds its controls, including one task tree view.
 */
using System.Windows.Forms;
namespace FenneRa
{
    public partial class TestForm : Form
    {
        public TestForm()
        {
            InitializeComponent();
        }
    }
}

/*
 * Welcome page shown in the left frame at startup; it only loads its markup.
 */
using System.Windows.Controls;

namespace Benchtop_Tester
{
    public partial class Page_LeftView_Welcome : Page
    {
        public Page_LeftView_Welcome()
        {
            InitializeComponent();
        }
    }
}

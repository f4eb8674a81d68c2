/*
 * Shows a modal dialog that turns the two combo box choices into a ClusterSecurity command
 * carrying ProtectionLevel and SecurityMode parameters.
 */
using System.Windows;
using System.Windows.Controls;
using AppfabricAdministrator.Commands.Cluster;

namespace AdminMainUI
{
    /// <summary>
    /// Interaction logic for ClusterSecurityWindow.xaml
    /// </summary>
    public partial class ClusterSecurityWindow : Window
    {
        private ClusterSecurity clusterSecurity;

        public ClusterSecurityWindow()
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            clusterSecurity = new ClusterSecurity();
            // The displayed text of the selected item is stored, not the item object itself.
            clusterSecurity.Parameters["ProtectionLevel"] = this.cmbProtection.SelectionBoxItem.ToString();
            clusterSecurity.Parameters["SecurityMode"] = this.cmbSecurityMode.SelectionBoxItem.ToString();
            this.Close();
        }


        public ClusterSecurity ShowSecurityWindow()
        {            
            this.ShowDialog();
            // clusterSecurity is assigned only in btnSave_Click, so closing through btnClose or
            // the window frame returns null.
            return clusterSecurity;
        }
        
    }
}

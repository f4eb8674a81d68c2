using System.Windows;
using AppfabricAdministrator.Commands;

namespace AdminMainUI
{
    /// <summary>
    /// Interaction logic for ConnectWindow.xaml
    /// </summary>
    public partial class ConnectWindow : Window
    {
        private PowershellCommands powerShellComm;

        public ConnectWindow()
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// Shows the dialog and connects to the cluster it names
        /// </summary>
        /// <returns>Commands connected to the cluster, or null when cancelled</returns>
        public PowershellCommands OpenConfigDialog()
        {
            // Returns null when closed by Cancel or the title bar, since only btnOk_Click assigns
            // powerShellComm.
            this.ShowDialog();
            return powerShellComm;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            string connectionString = this.txtConnectionString.Text.Trim();
            if (string.IsNullOrEmpty(connectionString))
            {
                MessageBox.Show("Enter a connection string!");
                return;
            }

            // The provider is whatever the combo box currently shows. The connection string is
            // passed trimmed.
            powerShellComm = new PowershellCommands(this.cmbProvider.SelectionBoxItem.ToString(), connectionString);
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

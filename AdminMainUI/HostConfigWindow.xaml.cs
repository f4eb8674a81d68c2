/*
 * Shows a cache host's settings in editable fields and, on OK, parses them into a new HostConfig
 * that SetHostConfig returns once the modal dialog closes. The constructor fills the fields from
 * the config it is given. btnOk_Click builds the result, but if any number fails to parse it
 * clears the result and leaves the dialog open. Cancel, or closing the window, returns whatever
 * the field holds, which is null unless OK succeeded.
 */
using System;
using System.Windows;
using AppfabricAdministrator.Entities;

namespace AdminMainUI
{
    /// <summary>
    /// Interaction logic for HostConfigWindow.xaml
    /// </summary>
    public partial class HostConfigWindow : Window
    {
        private HostConfig hostConfig;

        public HostConfigWindow(HostConfig config)
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Appends the host name to the title set in the XAML, e.g. title T and host CacheHost1
            // give "T :CacheHost1".
            this.Title = this.Title + " :" + config.HostName;
            this.txtHostName.Text = config.HostName;
            this.txtServiceName.Text = config.ServiceName;
            this.txtCachePort.Text = config.CachePort.ToString();
            this.txtClusterPort.Text = config.ClusterPortNumber.ToString();
            this.txtArbitrationPort.Text = config.ArbitrationPortNumber.ToString();
            this.txtReplicationPort.Text = config.ReplicationPortNumber.ToString();
            this.txtCacheSize.Text = config.CacheSize.ToString();
            this.txtHighWatermark.Text = config.HighWatermark.ToString();
            this.txtLowWatermark.Text = config.LowWatermark.ToString();
            // IsLeadHost is a string, and only the exact text "True" checks the box, so "true" or
            // null leaves it unchecked.
            this.chkLeadHost.IsChecked = config.IsLeadHost == "True";
        }

        /// <summary>
        /// Shows the dialog
        /// </summary>
        /// <returns>Edited host configuration, or null when cancelled</returns>
        public HostConfig SetHostConfig()
        {
            this.ShowDialog();
            return hostConfig;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Starts from a new object rather than the passed-in config, so only the values read
            // from the fields here reach the caller.
            hostConfig = new HostConfig();

            hostConfig.HostName = this.txtHostName.Text;
            hostConfig.ServiceName = this.txtServiceName.Text;
            try
            {
                hostConfig.CachePort = Convert.ToInt32(this.txtCachePort.Text);
                hostConfig.ClusterPortNumber = Convert.ToInt32(this.txtClusterPort.Text);
                hostConfig.ArbitrationPortNumber = Convert.ToInt32(this.txtArbitrationPort.Text);
                hostConfig.ReplicationPortNumber = Convert.ToInt32(this.txtReplicationPort.Text);
                // Cache size is parsed as a 64-bit value, unlike the ports and watermarks.
                hostConfig.CacheSize = Convert.ToInt64(this.txtCacheSize.Text);
                hostConfig.HighWatermark = Convert.ToInt32(this.txtHighWatermark.Text);
                hostConfig.LowWatermark = Convert.ToInt32(this.txtLowWatermark.Text);
            }
            catch (Exception exception) when (exception is FormatException || exception is OverflowException)
            {
                // Drops the half-filled object, so a later Cancel or window close returns null
                // rather than partial values.
                hostConfig = null;
                MessageBox.Show("Ports, cache size and watermarks must be whole numbers.", "Invalid Number",
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // Leaves the dialog open so the user can correct the field.
                return;
            }
            // IsChecked is nullable, so an indeterminate box is saved as "False".
            hostConfig.IsLeadHost = this.chkLeadHost.IsChecked == true ? "True" : "False";
            // The constructor does not set this box, so its starting state comes from the XAML
            // rather than from the config.
            hostConfig.RefreshNow = this.chkRefreshNow.IsChecked == true;

            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

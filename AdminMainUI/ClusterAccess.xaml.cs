/*
 * Dialog that lists allowed accounts and grants or revokes access through the PowershellCommands
 * object passed to its constructor. Each add or remove calls that object, then reloads the list
 * from GetAllowedAccounts so the display shows what it now returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using AppfabricAdministrator.Commands;

namespace AdminMainUI {
	/// <summary>
	/// Interaction logic for ClusterAccess.xaml
	/// </summary>
	public partial class ClusterAccess : Window {
		private PowershellCommands command;
		public ClusterAccess() {
			this.InitializeComponent();
			this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
		}

		public ClusterAccess(PowershellCommands commands) {
			this.InitializeComponent();
			this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

			command = commands;

			// The list is filled at creation, so current accounts show before any edit.
			BindAccounts();
		}

		public void ShowAccessWindow() {
			// Modal, so the caller waits here until the dialog closes.
			this.ShowDialog();
		}

		private void btnAdd_Click(object sender, RoutedEventArgs e) {
			// Trimming means whitespace-only input is rejected along with empty input.
			string account = txtUser.Text.Trim();
			if(string.IsNullOrEmpty(account)) {
				MessageBox.Show("Enter an account name!");
				return;
			}

			command.GrantAccess(account);

			BindAccounts();
		}

		private void btnRemove_Click(object sender, RoutedEventArgs e) {
			if(lstAccounts.SelectedItem != null) {
				command.RevokeAccess(lstAccounts.SelectedItem as string);
				BindAccounts();
			}
		}

		private void BindAccounts() {
			lstAccounts.ItemsSource = command.GetAllowedAccounts();
		}

		private void btnClose_Click(object sender, RoutedEventArgs e) {
			this.Close();
		}
	}
}

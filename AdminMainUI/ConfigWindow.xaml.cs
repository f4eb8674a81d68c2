/*
 * Collects cache settings in a modal dialog and turns them into a NewCache command with one
 * Parameters entry per setting. The CacheConfig constructor pre-fills the controls from an
 * existing cache and marks the result as a modification. CreateNewCache and SetCacheConfig block
 * on ShowDialog and return what btnOk_Click built, or null when no valid OK happened. Provider
 * settings build up in a Hashtable shared by the Add, Clear and OK handlers, and
 * txtProviderSettings shows its text form.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppfabricAdministrator.Entities;
using AppfabricAdministrator.Commands.Cache;
using System.Reflection;
using System.Security.Policy;
using System.Windows.Forms;

namespace AdminMainUI
{
    /// <summary>
    /// Interaction logic for ConfigWindow.xaml
    /// </summary>
    public partial class ConfigWindow : Window
    {
        private NewCache cacheConfig;
        /// <summary>
        /// Set only by the CacheConfig constructor; btnOk_Click copies it into IsModify.
        /// </summary>
        private bool existingCache = false;
        /// <summary>
        /// Provider settings being edited; null until btnAdd_Click creates it or the CacheConfig
        /// constructor supplies one, and reset to null by btnClear_Click.
        /// </summary>
        private Hashtable hash = null;

        public ConfigWindow()
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        public ConfigWindow(CacheConfig config)
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.Title = this.Title + " :" + config.CacheName;
            this.txtCacheName.Text = config.CacheName;
            this.cmbEviction.SelectedItem = config.Eviction;
            this.chkExpirable.IsChecked = config.Expirable;

            this.txtTtl.Text = config.TimeToLive;
            this.chkHA.IsChecked = config.Secondaries;
            this.chkNotifications.IsChecked = config.NotificationsEnabled;
            this.chkReadThrough.IsChecked = config.ReadThroughEnabled;
            this.chkWriteBehind.IsChecked = config.WriteBehindEnabled;

            this.txtWBInterval.Text = config.WriteBehindInterval;
            this.txtWBRetryInterval.Text = config.WriteBehindRetryInterval;
            this.txtRBCount.Text = config.WriteBehindRetryCount;

            this.chkPersistSecondary.IsChecked = config.MinSecondaries;
            this.txtPType.Text = config.ProviderType;
            this.txtProviderSettings.Text = HashTableToString(config.ProviderSettings);
            // Keeps the same Hashtable object as config.ProviderSettings, so entries added later
            // through btnAdd_Click go into that table too.
            this.hash = config.ProviderSettings;

            existingCache = true;
        }

        /// <summary>
        /// Setting the title matters: btnOk_Click leaves the command name alone only while the
        /// title is exactly "New Cache".
        /// </summary>
        public NewCache CreateNewCache()
        {
            this.Title = "New Cache";
            this.ShowDialog();
            return cacheConfig;
        }

        /// <summary>
        /// Keeps the existing title, so unless it reads "New Cache", btnOk_Click switches the
        /// command to Set-CacheConfig.
        /// </summary>
        public NewCache SetCacheConfig()
        {
            this.ShowDialog();
            return cacheConfig;
        }

        /// <summary>
        /// Builds a fresh command on every click; each early exit below sets cacheConfig back to
        /// null, so the dialog stays open and closing it without a valid OK returns null.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            cacheConfig = new NewCache();

            cacheConfig.Parameters["CacheName"] = this.txtCacheName.Text;
            cacheConfig.Parameters["Eviction"] = this.cmbEviction.SelectionBoxItem.ToString();
            // Flags go in as the strings "True"/"False" or "1"/"0", while Secondaries below goes
            // in as the integer 1 or 0.
            cacheConfig.Parameters["Expirable"] = this.chkExpirable.IsChecked == true ? "True" : "False";
            cacheConfig.Parameters["MinSecondaries"] = this.chkPersistSecondary.IsChecked == true ? "1" : "0";
            cacheConfig.Parameters["NotificationsEnabled"] = this.chkNotifications.IsChecked == true ? "True" : "False";
            // "@{}" is the exact text btnClear_Click writes, so a cleared list sends null; any
            // other text sends the hash field, not the text itself.
            if (this.txtProviderSettings.Text != "@{}")
            {
                cacheConfig.Parameters["ProviderSettings"] = this.hash;
            }
            else
            {
                cacheConfig.Parameters["ProviderSettings"] = null;
            }
            if (!String.IsNullOrEmpty(this.txtPType.Text))
            {
                cacheConfig.Parameters["ProviderType"] = this.txtPType.Text;
            }
            else
            {
                cacheConfig.Parameters["ProviderType"] = null;
            }
            cacheConfig.Parameters["ReadThroughEnabled"] = this.chkReadThrough.IsChecked == true ? "True" : "False";
            cacheConfig.Parameters["Secondaries"] = this.chkHA.IsChecked == true ? 1 : 0;
            if (this.chkHA.IsChecked == true)
            {
                // Force is added only when high availability is checked; otherwise the key is not
                // set at all.
                cacheConfig.Parameters["Force"] = true;
            }
            // Empty boxes fall back to defaults: time to live 10, write-behind interval 300, retry
            // count -1 and retry interval 300.
            try
            {
                if (!String.IsNullOrEmpty(this.txtTtl.Text))
                {
                    cacheConfig.Parameters["TimeToLive"] = Convert.ToInt64(this.txtTtl.Text);
                }
                else
                {
                    cacheConfig.Parameters["TimeToLive"] = 10;
                }
                cacheConfig.Parameters["WriteBehindEnabled"] = this.chkWriteBehind.IsChecked == true ? "True" : "False";
                if (!String.IsNullOrEmpty(this.txtWBInterval.Text))
                {
                    cacheConfig.Parameters["WriteBehindInterval"] = Convert.ToInt32(txtWBInterval.Text);
                }
                else
                {
                    cacheConfig.Parameters["WriteBehindInterval"] = 300;
                }
                if (!String.IsNullOrEmpty(this.txtRBCount.Text))
                {
                    cacheConfig.Parameters["WriteBehindRetryCount"] = Convert.ToInt32(txtRBCount.Text);
                }
                else
                {
                    cacheConfig.Parameters["WriteBehindRetryCount"] = -1;
                }
                if (!String.IsNullOrEmpty(this.txtWBRetryInterval.Text))
                {
                    cacheConfig.Parameters["WriteBehindRetryInterval"] = Convert.ToInt32(txtWBRetryInterval.Text);
                }
                else
                {
                    cacheConfig.Parameters["WriteBehindRetryInterval"] = 300;
                }
            }
            catch (Exception exception) when (exception is FormatException || exception is OverflowException)
            {
                cacheConfig = null;
                System.Windows.MessageBox.Show("Time to live and write behind values must be whole numbers.", "Invalid Number",
                    System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // Any other title, such as the one the CacheConfig constructor builds from the cache
            // name, turns this into a Set-CacheConfig command.
            if (this.Title != "New Cache")
            {
                cacheConfig.CommandName = "Set-CacheConfig";
            }
            if (existingCache)
            {
                cacheConfig.IsModify = true;
            }
            // Validation runs after the parameters are built, so a rejected form throws that work
            // away and leaves the dialog open for correction.
            if (Validate())
            {
                this.Close();
            }
            else
            {
                cacheConfig = null;
            }
        }

        /// <summary>
        /// Renders the table as a hashtable literal, e.g. keys a=1 and b=2 give
        /// @{"a"="1";"b"="2";}; entries follow Hashtable enumeration order, and an empty table
        /// gives "@{}".
        /// </summary>
        private string FormatProviderSettings(Hashtable _hashTable)
        {
            StringBuilder sb = new StringBuilder("@{");
            string pstring = "\"{0}\"=\"{1}\";";
            foreach (DictionaryEntry entry in _hashTable)
            {
                sb.Append(String.Format(pstring, entry.Key, entry.Value));
            }
            sb.Append("}");
            return sb.ToString();
        }

        private string HashTableToString(Hashtable _hashTable)
        {
            // A null table yields null text instead of "@{}".
            if (_hashTable == null) return null;
            return FormatProviderSettings(_hashTable);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private bool Validate()
        {
            if (String.IsNullOrEmpty(this.txtCacheName.Text.Trim()))
            {
                System.Windows.MessageBox.Show("Cache name cannot be empty.", "Cache Name Mandatory",
                    System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            // A provider type is required only when read-through or write-behind is checked.
            if ((this.chkReadThrough.IsChecked == true) || (this.chkWriteBehind.IsChecked == true))
            {
                if (String.IsNullOrEmpty(this.txtPType.Text.Trim()))
                {
                    System.Windows.MessageBox.Show("Provider Type must be specified when the read through or write behind is enabled", "Empty Provider Type",
                        System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
            }

            return true;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(this.txtPKey.Text.Trim()) || String.IsNullOrEmpty(this.txtPValue.Text.Trim()))
            {
                System.Windows.MessageBox.Show("Key or value cannot be empty");
                return;
            }
            if (hash == null)
            {
                hash = new Hashtable();
            }
            try
            {
                // The empty check trims but the key is stored untrimmed, so " a" and "a" are
                // distinct keys; Hashtable.Add throws ArgumentException on a repeated key and the
                // existing value is kept.
                hash.Add(this.txtPKey.Text, this.txtPValue.Text);
            }
            catch (ArgumentException)
            {
                System.Windows.MessageBox.Show("Item with same key has already been added.", "Item exists",
                    System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            // Refreshed even after a duplicate, so the box reflects the table as it now is.
            this.txtProviderSettings.Text = FormatProviderSettings(hash);
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            this.hash = null;
            this.txtProviderSettings.Text = "@{}";
        }

        private void btnLoadAssembly_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = false;
            dlg.Filter = "Appfabric Provider (*.dll)|*.dll";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Loads the chosen file's assembly by name and takes the first type whose direct
                // base class is DataCacheStoreProvider; types deriving from it further down are
                // not matched.
                AssemblyName name = AssemblyName.GetAssemblyName(dlg.FileName);
                Assembly asm = Assembly.Load(name);
                Type providerType = asm.GetTypes().Where((Type type) =>
                                { return type.BaseType != null && type.BaseType.FullName == "Microsoft.ApplicationServer.Caching.DataCacheStoreProvider"; }).FirstOrDefault();
                if (providerType == null)
                {
                    System.Windows.MessageBox.Show("Could not locate a class in the assembly that implements 'Microsoft.ApplicationServer.Caching.DataCacheStoreProvider'");
                    return;
                }
                // Produces an assembly-qualified name in the form Namespace.Type,AssemblyFullName.
                this.txtPType.Text = providerType.FullName + "," + asm.FullName;
            }
        }
    }
}

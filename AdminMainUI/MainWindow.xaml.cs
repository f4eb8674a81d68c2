/*
 * Main ribbon window that connects to a caching cluster through one PowershellCommands object and
 * shows the cluster's hosts and caches as tree view items. On startup it tries the cluster
 * configured on the local machine. If that fails, it creates an unconnected PowershellCommands
 * only so that its Message can carry the error to the status bar. The manual connect button
 * replaces that shared object with the one returned by the connect dialog. Ribbon handlers read
 * the name of the selected tree item, call the matching command, and then rebuild the hosts or
 * cache tree from powerShellComm.adminEntity. Status text flows back through
 * Message.PropertyChanged into txtMessage.
 */
using System.Windows.Controls.Ribbon;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.Windows.Media;
using AppfabricAdministrator.Commands;
using AppfabricAdministrator.Entities;
using AppfabricAdministrator.Commands.Cluster;
using Microsoft.ApplicationServer.Caching.AdminApi;
using System.ComponentModel;
using AppfabricAdministrator.Commands.Cache;


namespace AdminMainUI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RibbonWindow
    {
        #region Properties

        /// <summary>
        /// Every handler calls this one command object, and its adminEntity holds the host and
        /// cache lists the trees are built from. UseCacheCluster assigns it in both of its
        /// branches, and RibbonButton_Click replaces it after a manual connect.
        /// </summary>
        private PowershellCommands powerShellComm { get; set; }

        #endregion Properties

        #region Constructors

        public MainWindow()
        {
            // Must run before UseCacheCluster, which touches elements named in the XAML such as
            // the ribbon groups and the tree items.
            InitializeComponent();

            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            Title = "Appfabric Cluster Administrator 1.1.0";

            // The connection attempt runs synchronously inside the constructor, so the window is
            // shown only after it has finished.
            UseCacheCluster();

        }

        #endregion Constructors

        #region Functions for New Appfabric Window

        /// <summary>
        /// Using an existing cluster on the machine
        /// </summary>
        private void UseCacheCluster()
        {
            UseCluster uc = new UseCluster();

            // A false result means the local cluster could not be used, so the else branch sets
            // the error text on a fresh unconnected instance.
            if (uc.Execute())
            {
                powerShellComm = new AppfabricAdministrator.Commands.PowershellCommands(uc);

                if (powerShellComm != null)
                {
                    // A new Message is assigned before the handler is attached, so the handler
                    // listens on the object later SetMessage calls use, and it is attached before
                    // the fetch calls below.
                    powerShellComm.Message = new AppfabricAdministrator.Entities.Message();
                    powerShellComm.Message.PropertyChanged += new PropertyChangedEventHandler(message_PropertyChanged);
                    // Both lists are fetched here so that UpdateCacheTab and UpdateHostsTab have
                    // data in adminEntity to build from.
                    powerShellComm.GetCacheHosts();
                    powerShellComm.GetCache();


                    // The cluster ribbon groups are made visible only once a connection has been
                    // set up.
                    rgClusterOperations.Visibility = System.Windows.Visibility.Visible;
                    rgClusterImport.Visibility = System.Windows.Visibility.Visible;
                    rgClusterAdvanced.Visibility = System.Windows.Visibility.Visible;

                    UpdateCacheTab();
                    UpdateHostsTab();
                }
                else
                {
                    CreatePowershellInstance();

                    powerShellComm.Message.SetMessage("Cannot cannot to cluster. Try using manual connect", MessageType.Error);
                }
            }
            else
            {
                CreatePowershellInstance();

                powerShellComm.Message.SetMessage("Machine does not have Appfabric 1.1 client installed.", MessageType.Error);
            }
        }

        /// <summary>
        /// The parameterless constructor is used, and the handler subscribes to the Message that
        /// instance already holds instead of assigning a new one.
        /// </summary>
        private void CreatePowershellInstance()
        {
            powerShellComm = new AppfabricAdministrator.Commands.PowershellCommands();
            powerShellComm.Message.PropertyChanged += new PropertyChangedEventHandler(message_PropertyChanged);
        }



        /// <summary>
        /// Manual connect: OpenConfigDialog returns null when no connection was made, and in that
        /// case the current powerShellComm is kept unchanged.
        /// </summary>
        private void RibbonButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ConnectWindow cw = new ConnectWindow();
            cw.Owner = this;

            PowershellCommands _powerShellComm = cw.OpenConfigDialog();

            if (_powerShellComm != null)
            {
                // Same setup sequence as the success path of UseCacheCluster, so a change to one
                // of them usually needs the same change in the other.
                powerShellComm = _powerShellComm;
                powerShellComm.Message = new AppfabricAdministrator.Entities.Message();
                powerShellComm.Message.PropertyChanged += new PropertyChangedEventHandler(message_PropertyChanged);
                powerShellComm.GetCacheHosts();
                powerShellComm.GetCache();

                rgClusterOperations.Visibility = System.Windows.Visibility.Visible;
                rgClusterImport.Visibility = System.Windows.Visibility.Visible;
                rgClusterAdvanced.Visibility = System.Windows.Visibility.Visible;

                UpdateCacheTab();
                UpdateHostsTab();
            }
        }

        #endregion Functions

        #region Functions for cluster menu


        private void rbCcStart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            powerShellComm.StartCacheCluster();

            // Rebuilds from the hosts already stored in adminEntity without calling GetCacheHosts,
            // and the default hideTab hides the Hosts ribbon tab.
            UpdateHostsTab();
        }

        private void rbCcStop_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            powerShellComm.StopCacheCluster();

            UpdateHostsTab();
        }

        private void rbCcRestart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            powerShellComm.RestartCacheCluster();

            UpdateHostsTab();
        }

        private void rbCcExport_Click(object sender, System.Windows.RoutedEventArgs e)
        {
           // GetNetworkFolder shows this dialog and returns "" unless OK was pressed, so export
           // runs only when a folder was chosen.
           FolderBrowserDialog fb = new FolderBrowserDialog();

           string result = GetNetworkFolder(fb);

           if (!string.IsNullOrEmpty(result))
           {
               powerShellComm.ExportConfig(fb.SelectedPath);
           }
        }


        private void rbCcImport_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This is the Windows Forms dialog, which is why its result is compared with
            // System.Windows.Forms.DialogResult.OK.
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Filter = "XML Config File (*.xml)|*.xml";

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                powerShellComm.ImportConfig(openFileDialog.FileName);
            }
        }


        private void rbCcGC_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // No tree is rebuilt after this call, because host and cache lists are not touched by
            // it.
            powerShellComm.InvokeGC();
        }


        private void rbCcSecurity_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ClusterSecurityWindow secWindow = new ClusterSecurityWindow();
            secWindow.Owner = this;

            // A null result from the security window means nothing is applied.
            ClusterSecurity cs = secWindow.ShowSecurityWindow();

            if (cs != null)
            {
                powerShellComm.SetSecurity(cs);
            }
        }


        private void rbCcAccess_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The access window receives the command object itself and makes its own calls through
            // it.
            ClusterAccess clusterAccess = new ClusterAccess(powerShellComm);
            clusterAccess.Owner = this;

            clusterAccess.ShowAccessWindow();
        }


        /// <summary>
        /// Returns "" rather than null when the dialog ends with anything other than OK, which the
        /// export handler checks with IsNullOrEmpty.
        /// </summary>
        private string GetNetworkFolder(FolderBrowserDialog dialog)
        {
            
            DialogResult result = dialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                return dialog.SelectedPath;
            }
            else
            {
                return "";
            }
        }

        #endregion


        #region Functions for host menu


        /// <summary>
        /// To Refresh Hosts List
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbChRefresh_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            powerShellComm.GetCacheHosts();

            // hideTab is false so the Hosts ribbon tab stays visible while the user is working in
            // it.
            UpdateHostsTab(false);
        }
        private void rbChStart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Null means no host item is selected, for example right after the tree was rebuilt,
            // and then the handler does nothing.
            string hostName = GetHostName();
            if (hostName == null)
            {
                return;
            }
            powerShellComm.StartHost(hostName, GetHostPort(hostName));

            // Reuses the refresh handler so the host list is fetched again and the status icons
            // are redrawn.
            rbChRefresh_Click(sender, e);
        }

        /// <summary>
        /// Stop Host Normally
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbChStop_Click(object sender, System.Windows.RoutedEventArgs e) // Button in Ribbon Menu
        {
            string hostName = GetHostName();
            if (hostName == null)
            {
                return;
            }
            // false requests a normal stop; the graceful menu items pass true instead.
            powerShellComm.StopHost(hostName, GetHostPort(hostName), false);

            rbChRefresh_Click(sender, e);
        }
        private void rbChRestart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string hostName = GetHostName();
            if (hostName == null)
            {
                return;
            }
            // The tree is not rebuilt after a restart, so host icons keep their previous status
            // until the next refresh.
            powerShellComm.RestartHost(hostName, GetHostPort(hostName), false);
        }

        /// <summary>
        /// First throws InvalidOperationException when no entry in adminEntity.Hosts has exactly
        /// this name, and with duplicate names the first match's port is used.
        /// </summary>
        private int GetHostPort(string _hostName)
        {
            int hostPort =
                powerShellComm.adminEntity.Hosts
                .Where(hostInfo => hostInfo.HostName == _hostName)
                .Select(hostInfo => hostInfo.PortNo)
                .First();

            return hostPort;
        }


        private string GetHostName()
        {
            // Only direct children of tviHost are checked; the header is the StackPanel built by
            // CreateTreeViewItem.
            StackPanel spHeader =
                tviHost.Items.Cast<TreeViewItem>()
                .Where(item => item.IsSelected).Select(item => item.Header).FirstOrDefault() as StackPanel;

            if (spHeader == null)
            {
                //No item is selected, as after the list is rebuilt
                return null;
            }

            // Index 1 is the TextBlock because CreateTreeViewItem adds the icon first whenever an
            // icon name is given, as every caller here does. TrimStart strips the space it
            // prepends, so " host1" becomes "host1".
            string hostName = (spHeader.Children[1] as TextBlock).Text;
            hostName = hostName.TrimStart();

            return hostName;
        }

        /// <summary>
        /// Restart Host Gracefully
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbnGracefulRestart_Click(object sender, System.Windows.RoutedEventArgs e) // Menu Item in Ribbon Menu
        {
            string hostName = GetHostName();
            if (hostName == null)
            {
                return;
            }
            // true selects the graceful restart, and as with the normal restart the tree is not
            // rebuilt afterwards.
            powerShellComm.RestartHost(hostName, GetHostPort(hostName), true);
        }

        private void rbnGracefulStop_Click(object sender, System.Windows.RoutedEventArgs e) // Menu Item in Ribbon Menu
        {
            string hostName = GetHostName();
            if (hostName == null)
            {
                return;
            }
            powerShellComm.StopHost(hostName, GetHostPort(hostName), true);

            // Redraws from the stored host list without fetching it again, and hides the Hosts
            // ribbon tab.
            UpdateHostsTab();
        }

        /// <summary>
        /// Configures Host
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbChConfig_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            string hostName = GetHostName();
            if (hostName == null)
            {
                return;
            }
            // The current configuration is read first; if it comes back null, no window is shown.
            HostConfig oldHostConfig = powerShellComm.GetHostConfig(hostName, GetHostPort(hostName));

            if (oldHostConfig != null)
            {



                HostConfigWindow hw = new HostConfigWindow(oldHostConfig);
                hw.Owner = this;
                // Null means the window was closed without a new configuration, so nothing is
                // sent.
                HostConfig newHostConfig = hw.SetHostConfig();

                if (newHostConfig != null)
                {
                    powerShellComm.SetHostConfig(newHostConfig);
                }
            }
        }

        #endregion Functions

        #region Functions for cache menu

        /// <summary>
        /// To Create New Cache
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbCNew_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The parameterless ConfigWindow is used to create a cache, while rbCConfig_Click
            // passes an existing configuration to edit one.
            ConfigWindow cw = new ConfigWindow();
            cw.Owner = this;

            NewCache nc = cw.CreateNewCache();

            if (nc != null)
            {
                powerShellComm.AddNewCache(nc);
                // Rebuilds from adminEntity.Cache without calling GetCache, and the default
                // hideTab hides the Cache ribbon tab.
                UpdateCacheTab();
            }
        }

        /// <summary>
        /// To Remove Existing Cache
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbCRemove_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string cacheName = GetCacheName();
            if (cacheName == null)
            {
                return;
            }
            
            // The name comes from the tree with its leading space already trimmed by GetCacheName.
            powerShellComm.RemoveCache(cacheName);

            UpdateCacheTab();
        }

        private void rbCRefresh_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            powerShellComm.GetCache();

            // hideTab is false so the Cache ribbon tab stays visible after a refresh.
            UpdateCacheTab(false);

        }

        private void rbCStatistics_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string cacheName = GetCacheName();
            if (cacheName == null)
            {
                return;
            }
            CacheStatistics cacheStat = powerShellComm.GetCacheStatistics(cacheName);

            if (cacheStat != null)
            {
                // The panel is filled only when statistics came back, and otherwise the previous
                // values stay on screen.
                pnlCacheStatistics.Visibility = Visibility.Visible;
                lblSize.Content = cacheStat.Size;
                lblItemCount.Content = cacheStat.ItemCount;
                lblRegionCount.Content = cacheStat.RegionCount;
                lblInBandwidth.Content = cacheStat.IncomimgBandwidth;
                lblOutBandwidth.Content = cacheStat.OutgoingBandwidth;
                lblMissCount.Content = cacheStat.MissCount;
                lblRequestCount.Content = cacheStat.RequestCount;
                lblReadReqCount.Content = cacheStat.ReadRequestCount;
                lblWriteReqCount.Content = cacheStat.WriteRequestCount;

                lblCSHeader.Content = "Cache Statistics for " + cacheStat.CacheName;

                // Local time in 12-hour format with milliseconds, for example "03:07:09.042 PM",
                // showing when the panel was filled.
                lblTimestamp.Content = DateTime.Now.ToString("hh:mm:ss.fff tt");
            }

        }

        private string GetCacheName()
        {
            // Same lookup as GetHostName, applied to the direct children of tviCache.
            StackPanel spHeader =
                tviCache.Items.Cast<TreeViewItem>()
                .Where(item => item.IsSelected).Select(item => item.Header).FirstOrDefault() as StackPanel;

            if (spHeader == null)
            {
                //No item is selected, as after the list is rebuilt
                return null;
            }

            string cacheName = (spHeader.Children[1] as TextBlock).Text;
            cacheName = cacheName.TrimStart();

            return cacheName;
        }

        private void rbCConfig_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string cacheName = GetCacheName();
            if (cacheName == null)
            {
                return;
            }
            
            CacheConfig oldCacheConfig = powerShellComm.GetCacheConfig(cacheName);

            if (oldCacheConfig != null)
            {
                ConfigWindow cw = new ConfigWindow(oldCacheConfig);
                cw.Owner = this;
                // The edited configuration is sent through AddNewCache, and the cache tree is not
                // rebuilt afterwards because cache names do not change here.
                NewCache nc = cw.SetCacheConfig();

                if (nc != null)
                {
                    powerShellComm.AddNewCache(nc);
                }
            }

        }

        #endregion Functions

        #region UpdateTabs

        private void UpdateCacheTab(bool hideTab = true)
        {
            // Clearing removes the current selection, so GetCacheName returns null until the user
            // selects an item again.
            tviCache.Items.Clear();

            TreeViewItem tvCache;

            foreach (CacheInfo ci in powerShellComm.adminEntity.Cache)
            {
                // Each item gets the same icon, and its header text becomes " " plus the cache
                // name.
                tvCache = CreateTreeViewItem(ci.CacheName, "Database-16.png");
                tviCache.Items.Add(tvCache);
            }

            tviCache.IsExpanded = true;

            if (hideTab)
            {
                rtCache.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Maps each host's status to an icon: Started, Stopped and Unknown have their own, and any
        /// other status gets Other-16.png.
        /// </summary>
        private void UpdateHostsTab(bool hideTab = true)
        {
            tviHost.Items.Clear();

            TreeViewItem tviHostItem;
            foreach (HostInfo hi in powerShellComm.adminEntity.Hosts)
            {
                tviHostItem = null;

                if (hi.Status == ServiceStatus.Started)
                {
                    tviHostItem = CreateTreeViewItem(hi.HostName, "Started-16.png");
                }
                else if (hi.Status == ServiceStatus.Stopped)
                {
                    tviHostItem = CreateTreeViewItem(hi.HostName, "Stopped-16.png");
                }
                else if (hi.Status == ServiceStatus.Unknown)
                {
                    tviHostItem = CreateTreeViewItem(hi.HostName, "Unknown-16.png");
                }
                else
                {
                    tviHostItem = CreateTreeViewItem(hi.HostName, "Other-16.png");
                }

                tviHost.Items.Add(tviHostItem);

            }

            tviHost.IsExpanded = true;

            if (hideTab)
            {
                rtHosts.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        #endregion UpdateTabs

        #region Treeview


        private void tviHost_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // GotFocus bubbles up from child items, so focusing a host item also lands here; the
            // tab is shown only when hosts exist and the root itself is not selected.
            if (tviHost.Items.Count > 0 && !tviHost.IsSelected)
            {
                rtHosts.Visibility = System.Windows.Visibility.Visible;
                rtHosts.IsSelected = true;
            }
        }


        private void tviHost_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Together with GotFocus, this keeps the Hosts ribbon tab visible only while the tree
            // has focus.
            rtHosts.Visibility = System.Windows.Visibility.Hidden;
        }


        private void tviCache_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unlike the hosts tree, the Cache tab is shown on any focus, and only the buttons
            // that need one specific cache depend on what is selected.
            rtCache.Visibility = System.Windows.Visibility.Visible;

            if (tviCache.IsSelected)
            {
                // The root item names no cache, so the buttons that act on a selected cache are
                // disabled.
                rbCConfig.IsEnabled = false;
                rbCRemove.IsEnabled = false;
                rbCStatistics.IsEnabled = false;
            }
            else if (tviCache.Items.Count > 0 && !tviCache.IsSelected)
            {
                // With the root item selected and no caches listed, neither branch runs and the
                // buttons keep their previous state.
                rbCConfig.IsEnabled = true;
                rbCRemove.IsEnabled = true;
                rbCStatistics.IsEnabled = true;
            }

            rtCache.IsSelected = true;
        }


        private void tviCache_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            rtCache.Visibility = System.Windows.Visibility.Hidden;
        }

        #endregion Treeview

        #region StatusBar

        private void message_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignores which property changed and reads the current message; a null text leaves the
            // previous status text in place.
            if (powerShellComm.Message.MessgageText != null)
            {
                txtMessage.Text = powerShellComm.Message.MessgageText;

                if (powerShellComm.Message.MessageType == MessageType.Error)
                {
                    // Red for Error, and green for every other message type.
                    txtMessage.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                }
                else
                {
                    txtMessage.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Green);
                }
            }
        }


        #endregion StatusBar

        #region Utilities

        /// <summary>
        /// Builds a header laid out as an Image followed by a TextBlock; GetHostName and
        /// GetCacheName rely on this order to read the text at index 1.
        /// </summary>
        private TreeViewItem CreateTreeViewItem(string header, string iconName)
        {
            TreeViewItem tvi = new TreeViewItem();
            StackPanel sp = new StackPanel();

            if (iconName != null)
            {
                sp.Orientation = System.Windows.Controls.Orientation.Horizontal;
                // Pack URI pointing to an icon file stored under Images/Icons in the application's
                // resources.
                Uri uriImageSource = new Uri("pack://application:,,/Images/Icons/" + iconName);
                BitmapImage bmpImageSource = new BitmapImage(uriImageSource);

                Image img = new Image();
                img.Width = 16;
                img.Height = 16;
                img.Source = bmpImageSource;

                sp.Children.Add(img);
            }

            TextBlock tb = new TextBlock();
            // The leading space separates the text from the icon; the readers of this text remove
            // it with TrimStart.
            tb.Text = " " + header;

            sp.Children.Add(tb);

            tvi.Header = sp;

            return tvi;
        }



        private void btnClosePanel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Hidden rather than collapsed, so the panel keeps its layout space.
            pnlCacheStatistics.Visibility = System.Windows.Visibility.Hidden;
        }

        #endregion Utilities

        private void amiAbout_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            About aboutWindow = new About();
            aboutWindow.Owner = this;

            // Modal, so the main window cannot be used until the About window is closed.
            aboutWindow.ShowDialog();

        }

        private void amiExit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Closing the main window also closes the windows it owns.
            Close();
        }
    }
}

/*
 * Starts the WPF application by hand: a splash image is shown first, then the App is created,
 * given MainWindow.xaml as its startup page and run until the last window closes.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Documents;

namespace AdminMainUI {
   /// <summary>
   /// Application entry point
   /// </summary>
   public class App : System.Windows.Application {
      [System.STAThreadAttribute()]
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static void Main() {
         // Splashscreen
         SplashScreen splash = new SplashScreen("images/splash%20screen.png");
         // Passing true makes the splash close by itself once the application has finished
         // loading.
         splash.Show(true);

         AdminMainUI.App app = new AdminMainUI.App();
         app.InitializeComponent();
         app.Run();
      }

      /// <summary>
      /// InitializeComponent
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void InitializeComponent() {
        base.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
      }
      
   }
}

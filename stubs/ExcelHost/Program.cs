// Stands in for Excel: starts the cyveMex add-in as Excel and the VSTO runtime do (AddInHost.Start) and shows
// the window (HostForm) with the add-in's ribbon buttons, the active sheet and the visible task pane.
using System;
using Microsoft.Office.Tools;

namespace ExcelHost
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            AddInHost host = AddInHost.Start(typeof(cyveMex.ThisAddIn));
            using (var form = new HostForm(host))
                System.Windows.Forms.Application.Run(form);
            host.Shutdown();
        }
    }
}

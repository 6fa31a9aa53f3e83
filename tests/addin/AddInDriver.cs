using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using cyveMex;
using Microsoft.Office.Tools;
using Excel = Microsoft.Office.Interop.Excel;

namespace Tests.addin
{
    /// <summary>
    /// Starts the add-in as ExcelHost does and works it as a user would: ribbon clicks, pane buttons, cell selection,
    /// and the message boxes it shows (closed at once, their texts kept).
    /// </summary>
    public class AddInDriver : IDisposable
    {
        public readonly AddInHost Host;
        public readonly ThisAddIn AddIn;
        public readonly Excel.Worksheet Sheet;
        public readonly List<string> Messages = new List<string>();

        public AddInDriver()
        {
            AddInHost host = null;
            WithMessageBoxes(() => host = AddInHost.Start(typeof(ThisAddIn)));
            Host = host;
            AddIn = (ThisAddIn)Host.AddIn;
            Sheet = Host.Application.ActiveSheet;
        }

        public void Dispose()
        {
            Host.Shutdown();
        }

        /// <summary>Runs the action; every message box it shows is closed and its text added to Messages.</summary>
        public void WithMessageBoxes(Action action)
        {
            Timer timer = new Timer { Interval = 20 };
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => text.DeclaringType.IsInstanceOfType(f)).ToList())
                {
                    Messages.Add((string)text.GetValue(form));
                    form.Close();
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
        }

        public void Click(string ribbonButton)
        {
            WithMessageBoxes(() => Host.Click(ribbonButton));
        }

        public TaskPanes Panes
        {
            get { return AddIn.taskPanes[AddIn.currentWindowKey]; }
        }

        public CustomTaskPane[] Visible
        {
            get { return Host.VisibleTaskPanes.ToArray(); }
        }

        public static T Find<T>(Control pane, string name) where T : Control
        {
            return (T)pane.Controls.Find(name, true).Single();
        }

        /// <summary>Types into a pane's box as a user does (the box's placeholder goes away).</summary>
        public static void Type(Control pane, string box, string text)
        {
            Control control = Find<Control>(pane, box);
            typeof(Control).GetMethod("OnEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            control.ForeColor = System.Drawing.SystemColors.WindowText;
            control.Text = text;
        }

        public void Press(Control pane, string button)
        {
            Control control = Find<Control>(pane, button);
            WithMessageBoxes(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty }));
        }

        public void Select(string address)
        {
            WithMessageBoxes(() => Sheet.Range[address].Select());
        }
    }
}

// Stands in for the VSTO ribbon runtime (Microsoft.Office.Tools.Ribbon): the factory the ribbon designer code
// creates its controls with, the ribbon base class, tab, group, button and split button, their events, and
// RibbonCollectionBase (Globals.Ribbons). The host finds controls by Name and raises their Click.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control) { Control = control; }
        public RibbonControl Control { get; }
    }

    public class RibbonUIEventArgs : EventArgs
    {
        public RibbonUIEventArgs(RibbonBase ribbon) { Ribbon = ribbon; }
        public RibbonBase Ribbon { get; }
    }

    public interface IRibbonExtension { }

    public enum RibbonControlIdType { Custom = 0, Office = 1 }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    /// <summary>Creates the ribbon's controls and remembers the ribbons made with it (for GetRibbon).</summary>
    public class RibbonFactory
    {
        internal readonly List<RibbonBase> ribbons = new List<RibbonBase>();
        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
        public RibbonSplitButton CreateRibbonSplitButton() => new RibbonSplitButton();
    }

    public abstract class RibbonCollectionBase
    {
        readonly RibbonFactory factory;
        protected RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }
        /// <summary>The ribbon of type T the add-in's runtime created, or null.</summary>
        public T GetRibbon<T>() where T : RibbonBase => factory.ribbons.OfType<T>().FirstOrDefault();
    }

    public abstract class RibbonComponent
    {
        public string Name { get; set; }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public abstract class RibbonControl : RibbonComponent
    {
        public string Label { get; set; }
    }

    public class RibbonTab : RibbonControl
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    /// <summary>What RibbonButton and RibbonSplitButton share (not a VSTO type).</summary>
    public abstract class RibbonClickable : RibbonControl
    {
        public RibbonControlSize ControlSize { get; set; } = RibbonControlSize.RibbonControlSizeRegular;
        public bool ShowImage { get; set; }
        public event RibbonControlEventHandler Click;
        /// <summary>Raises Click as Office does when the user clicks the control.</summary>
        public void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs(this));
    }

    public class RibbonButton : RibbonClickable { }

    public class RibbonSplitButton : RibbonClickable
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonBase : Component, IRibbonExtension
    {
        protected RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.ribbons.Add(this);
        }

        public RibbonFactory Factory { get; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public event RibbonUIEventHandler Load;
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }

        /// <summary>Raises Load as Office does once it has loaded the ribbon's UI.</summary>
        public void PerformLoad() => Load?.Invoke(this, new RibbonUIEventArgs(this));

        /// <summary>Every tab, group, button and split-button item, depth first.</summary>
        public IEnumerable<RibbonControl> AllControls()
        {
            IEnumerable<RibbonControl> walk(RibbonControl c)
            {
                yield return c;
                var children = c is RibbonTab t ? t.Groups.Cast<RibbonControl>() : c is RibbonGroup g ? g.Items
                             : c is RibbonSplitButton s ? s.Items : Enumerable.Empty<RibbonControl>();
                foreach (var child in children) foreach (var d in walk(child)) yield return d;
            }
            return Tabs.SelectMany(walk);
        }

        /// <summary>Clicks the button or split button of that Name; an error when there is none.</summary>
        public void PerformClick(string controlName)
        {
            var c = AllControls().OfType<RibbonClickable>().FirstOrDefault(x => x.Name == controlName)
                    ?? throw new ArgumentException("no ribbon button named " + controlName);
            c.PerformClick();
        }
    }
}

/*
 * Switches the current thread's UI culture and reapplies localized resources to a form and to
 * every nested control and menu item. Values come from the resources of the given form type and
 * are keyed by each control's Name. One overload recurses through Controls, and the other walks
 * menu DropDownItems.
 */
using JALRITIA.Net;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC
{
    public class SetLanguage
    {
        public static void SetLang(String lang, Form form, Type frmtype)
        {
            // The culture is set first because ApplyResources resolves values by the current UI
            // culture. An unknown tag throws CultureNotFoundException.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);

            // With a null form, only the thread culture changes.
            if (form != null)
            {
                ComponentResourceManager resources = new ComponentResourceManager(frmtype);
                resources.ApplyResources(form, form.Name);
                AppLang(form, resources);
            }
        }

        private static void AppLang(Control control, ComponentResourceManager resources)
        {
            // A MenuStrip's items are not part of Controls, so they are walked separately here.
            if (control is MenuStrip)
            {
                resources.ApplyResources(control, control.Name);
                MenuStrip ms = (MenuStrip)control;
                if (ms.Items.Count > 0)
                {
                    foreach (ToolStripItem item in ms.Items)
                    {
                        // Items that are not ToolStripMenuItem, such as separators, become null
                        // and are skipped by the overload's null check.
                        AppLang(item as ToolStripMenuItem, resources);
                    }
                }
            }

            foreach (Control c in control.Controls)
            {
                // Each child is updated before recursing, so the whole control tree is covered.
                resources.ApplyResources(c, c.Name);
                AppLang(c, resources);
            }
        }

        private static void AppLang(ToolStripMenuItem item, ComponentResourceManager resources)
        {
            if (item != null)
            {
                resources.ApplyResources(item, item.Name);

                if (item.DropDownItems.Count > 0)
                {
                    foreach (ToolStripItem i in item.DropDownItems)
                    {
                        AppLang(i as ToolStripMenuItem, resources);
                    }
                }
            }
        }
    }
}

// Stand-in for the host map viewer, which can't be had here: a blank map of the whole world at
// 2 px a degree and a status strip, loading extenders from the DLLs beside it the way the viewer
// does, by reflection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Gaia.ExtenderHelper;

namespace MapViewer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            GaiaToExtenderEvents events = new GaiaToExtenderEvents();
            Panel map = new Panel { Dock = DockStyle.Fill, BackColor = System.Drawing.Color.White };
            StatusStrip strip = new StatusStrip();
            Form form = new Form { Text = "Map viewer", ClientSize = new System.Drawing.Size(720, 360 + strip.Height) };
            map.MouseMove += (s, e) => events.RaiseSetMouseLocation(e.X / 2.0 - 180.0, 90.0 - e.Y / 2.0);
            form.Controls.Add(map);
            form.Controls.Add(strip);

            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            foreach (string dll in Directory.GetFiles(folder, "*.dll"))
            {
                foreach (Type type in Assembly.LoadFrom(dll).GetTypes())
                {
                    if (type.Name != "ExtenderImplementer")
                        continue;
                    object extender = Activator.CreateInstance(type, true);
                    form.Text += " - " + type.GetProperty("Name").GetValue(extender) + ": " + type.GetProperty("Description").GetValue(extender);
                    foreach (ToolStripItem item in (List<ToolStripItem>)type.GetMethod("GetStatusStripTools").Invoke(extender, null))
                        strip.Items.Add(item);
                    type.GetProperty("GaiaToExtenderEventsHandler").SetValue(extender, events);
                }
            }
            Application.Run(form);
        }
    }
}

/*
 * Shows the US National Grid reference for the mouse position in a status-strip label, with a
 * drop-down that switches the conversion between NAD27 and NAD83. The host first takes the two
 * items from GetStatusStripTools and then hands over its event object. After that, each
 * SetMouseLocation event drives SetUSNG. The menu clicks and the mouse events share one GP2US
 * converter, so a datum picked in the menu applies to every later mouse move. SetUSNG turns
 * decimal degrees into the fixed-column text that GP2US parses, then shows either its result or
 * "unknown".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Gaia.ExtenderHelper;

namespace GaiaExtender_NationalGrid
{
    class ExtenderImplementer
    {
        #region private members
        private ToolStripStatusLabel toolStripUSNG;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem nAD27ToolStripMenuItem;
        private ToolStripMenuItem nAD83ToolStripMenuItem;
        #endregion

        /// <summary>
        /// Shared converter built with "0" strings and datum 83. Its first run fails parsing and
        /// leaves ERROR set, which SetUSNG clears before each use. Datum 83 stays in effect until a
        /// menu item changes it.
        /// </summary>
        usng.GP2US gp2us = new usng.GP2US("0", "0", "83");

        #region IExtender members
        public string Name
        {
            get
            {
                return "US National Grid";
            }
        }

        public string Description
        {
            get
            {
                return "Show lat-long conversion to US National Grid coordinates.";
            }
        }
        #endregion

        #region IStatusStripExtender members

        /// <summary>
        /// Builds a new label, drop-down and two datum items on each call, and returns only the
        /// label and the drop-down, since the menu items live inside the drop-down. It also stores
        /// them in the fields that the click handlers and SetUSNG write to, so it must run before
        /// any mouse-location event arrives.
        /// </summary>
        public List<ToolStripItem> GetStatusStripTools()
        {
            toolStripUSNG = new ToolStripStatusLabel();
            toolStripDropDownButton1 = new ToolStripDropDownButton();
            nAD83ToolStripMenuItem = new ToolStripMenuItem();
            nAD27ToolStripMenuItem = new ToolStripMenuItem();
            //
            // toolStripUSNG
            //
            toolStripUSNG.BorderStyle = Border3DStyle.Flat;
            toolStripUSNG.Visible = true;
            toolStripUSNG.Text = "USNG";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[]
            {
                nAD27ToolStripMenuItem,
                nAD83ToolStripMenuItem
            });
            this.toolStripDropDownButton1.Text = "DAT";
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(45, 20);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            // 
            // nAD83ToolStripMenuItem
            // 
            this.nAD83ToolStripMenuItem.Name = "nAD83ToolStripMenuItem";
            this.nAD83ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.nAD83ToolStripMenuItem.Text = "NAD83";
            this.nAD83ToolStripMenuItem.Click += new System.EventHandler(this.nAD83ToolStripMenuItem_Click);
            // 
            // nAD27ToolStripMenuItem
            // 
            this.nAD27ToolStripMenuItem.Name = "nAD27ToolStripMenuItem";
            this.nAD27ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.nAD27ToolStripMenuItem.Text = "NAD27";
            this.nAD27ToolStripMenuItem.Click += new System.EventHandler(this.nAD27ToolStripMenuItem_Click);

            List<ToolStripItem> l = new List<ToolStripItem>(2);
            l.Add(toolStripUSNG);
            l.Add(toolStripDropDownButton1);
            return l;
        }

        private GaiaToExtenderEvents _gaiaToExtenderEventsHandler;
        /// <summary>
        /// Write-only; storing the object subscribes to its mouse-location events, which from then
        /// on update the label.
        /// </summary>
        public GaiaToExtenderEvents GaiaToExtenderEventsHandler
        {
            set
            {
                _gaiaToExtenderEventsHandler = value;
                _gaiaToExtenderEventsHandler.SetMouseLocation += new EventHandler<PositionEventArgs>(_gaiaToExtenderEventsHandler_SetMouseLocation);
            }
        }

        /// <summary>
        /// e.X goes in as longitude and e.Y as latitude, both in signed decimal degrees.
        /// </summary>
        private void _gaiaToExtenderEventsHandler_SetMouseLocation(object sender, PositionEventArgs e)
        {
            SetUSNG(e.X, e.Y);
        }

        /// <summary>
        /// Only the datum changes here; the label shows the datum name until the next mouse move
        /// replaces it with a grid reference.
        /// </summary>
        private void nAD83ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gp2us.setDatum("83");
            toolStripUSNG.Text = "NAD 83";
        }

        private void nAD27ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gp2us.setDatum("27");
            toolStripUSNG.Text = "NAD 27";
        }
        #endregion

        #region other class private members
        /// <summary>
        /// Converts signed decimal degrees into the fixed-column strings GP2US parses. Each string
        /// is a hemisphere letter, two-digit (latitude) or three-digit (longitude) degrees,
        /// two-digit minutes, then seconds. The sign moves into the letter, so the arithmetic works
        /// on magnitudes.
        /// </summary>
        private void SetUSNG(double x, double y)
        {
            string lat;
            if (y < 0)
            {
                lat = "S";
                y = -y;
            }
            else
                lat = "N";
            // Rounded to hundredths of a second before the split, so 59.995 sec and over carry
            // into the minutes, e.g. 38.7539 -> 38 deg, 45 min, 14.04 sec -> "N384514.04".
            long hsec = (long)Math.Round(y * 360000.0);
            // hsec counts hundredths of a second: 360000 per degree and 6000 per minute.
            int ideg = (int)(hsec / 360000);
            int imin = (int)(hsec / 6000 % 60);
            float sec = hsec % 6000 / 100f;
            // "00.##" pads whole seconds to two digits and keeps up to two decimals, e.g. 5 ->
            // "05" and 14.04 -> "14.04". The invariant culture keeps a period, which matches the
            // invariant parse in GP2US.
            lat += ideg.ToString("00") + imin.ToString("00") + sec.ToString("00.##", CultureInfo.InvariantCulture);

            string lon;
            if (x < 0)
            {
                lon = "W";
                x = -x;
            }
            else
                lon = "E";
            // E.g. -77.0365 -> W, 27733140 hundredths -> 77 deg, 2 min, 11.40 sec -> "W0770211.4".
            hsec = (long)Math.Round(x * 360000.0);
            ideg = (int)(hsec / 360000);
            imin = (int)(hsec / 6000 % 60);
            sec = hsec % 6000 / 100f;
            lon += ideg.ToString("000") + imin.ToString("00") + sec.ToString("00.##", CultureInfo.InvariantCulture);

            // GP2US never clears ERROR itself, so it is reset here; otherwise one failed position
            // would make every later one show "unknown".
            gp2us.ERROR=false;
            gp2us.setLat(lat);
            gp2us.setLon(lon);
            gp2us.getGP2US();
            // ERROR covers bad input and latitudes beyond the band limits, such as north of 84
            // degrees. USNG_VALUE is still rewritten in that case, so it is not shown.
            if (gp2us.ERROR == true)
                toolStripUSNG.Text = "unknown";
            else
                toolStripUSNG.Text = gp2us.USNG_VALUE;
        }
        #endregion
    }
}

/*
 * A flat, borderless Button that loads its background image from resources and wires its own focus
 * and mouse handlers. Pressing and releasing the mouse each flip the image vertically, so a full
 * click leaves the image as it was. Each of those events also nudges the red part of the text
 * colour by one. Gaining focus sets the text to red and losing focus sets it to black, which
 * replaces any nudged colour.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public class ButtonTemp : System.Windows.Forms.Button
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ButtonTemp()
        {
            InitializeComponent();
        }

        #region  鼠标事件

        public void ButtonTemp_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.BackgroundImage != null)
            {
                // Rotate180FlipX is the same as a vertical flip, and MouseUp applies it again,
                // which restores the image.
                this.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipX);
                // At 255 the value steps down instead of up, which keeps it inside FromArgb's 0 to
                // 255 range; for example, R 255 becomes 254 and R 0 becomes 1.
                if (this.ForeColor.R < 255)
                {
                    // The three-argument FromArgb sets alpha to 255, so any transparency in
                    // ForeColor is dropped.
                    this.ForeColor = Color.FromArgb(this.ForeColor.R + 1, this.ForeColor.G, this.ForeColor.B);
                }
                else
                {
                    this.ForeColor = Color.FromArgb(this.ForeColor.R - 1, this.ForeColor.G, this.ForeColor.B);
                }

            }
        }
        
        public void ButtonTemp_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.BackgroundImage != null)
            {
                this.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipX);
                // This reverses the MouseDown step: an R above 1 drops by one, otherwise it rises;
                // for example, R 1 becomes 2.
                if (this.ForeColor.R > 1)
                {
                    this.ForeColor = Color.FromArgb(this.ForeColor.R - 1, this.ForeColor.G, this.ForeColor.B);
                }
                else
                {
                    this.ForeColor = Color.FromArgb(this.ForeColor.R + 1, this.ForeColor.G, this.ForeColor.B);
                }

            }
        }
        protected override bool ShowFocusCues
        {
            get
            {
                // Returning false stops the focus rectangle from being drawn, so focus shows only
                // through the red text set in ButtonTemp_Enter.
                return false;
            }
        }
        //获得焦点
        public void ButtonTemp_Enter(object sender, EventArgs e)
        {
            this.ForeColor = Color.Red;
        }
        //失去焦点
        public void ButtonTemp_Leave(object sender, EventArgs e)
        {
            this.ForeColor = Color.Black;
        }
        #endregion

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ButtonTemp));
            this.SuspendLayout();

            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnTemp.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.FlatAppearance.BorderSize = 0;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "BtnTemp";
            this.Text = "";
            this.UseVisualStyleBackColor = true;
            this.Size = new System.Drawing.Size(65, 25);

            this.Enter += new EventHandler(ButtonTemp_Enter);
            this.Leave += new EventHandler(ButtonTemp_Leave);
            this.MouseDown += new MouseEventHandler(ButtonTemp_MouseDown);
            this.MouseUp += new MouseEventHandler(ButtonTemp_MouseUp);

            this.ResumeLayout(false);

        }
        #endregion
    }
}

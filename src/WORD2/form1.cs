/*
 * On load, this reads a three-line control file giving a mode, a source path and a target path,
 * then rewrites each source line into the target. Each line has certain characters mapped to '═'
 * and is cut to a window starting at column 20. In mode 1, runs of spaces are also squeezed to
 * one. The target is then closed and handed to the shell to open. The form closes itself when done
 * or on error, so all work happens in Form1_Load and the fields only carry state between its
 * steps.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace WORD2
{
	public class Form1 : System.Windows.Forms.Form
	{
        private String satir;
        private String satir2;
        private String dosya;
        private String hedef;
        private String secim;
        StreamReader oku;
        StreamWriter yaz;
        System.IO.StreamReader txtoku;
        /// <summary>
        /// Counts spaces written since the last non-space; a space is kept only while this is below
        /// 1. It starts at 1, so in mode 1 leading spaces of the first line are dropped, while
        /// later lines start at 0 and keep one.
        /// </summary>
        int sayac = 1;
        ArrayList dizim = new ArrayList();
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(237, 0);
            this.Name = "Form1";
            this.Opacity = 0.02D;
            this.Text = "BETA WORKS TXT CONVERTER";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void Form1_Load(object sender, System.EventArgs e)
        {
            try
            {
                txtoku = new System.IO.StreamReader(@"C:\acucorp\acucbl701\acugt\pdf_temp\veri.txt");
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Hatalı Gonderim !", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Close();
                return;
            }
            try
            {                
                // The control file's lines are mode, source, target in that order; a missing line
                // makes ReadLine return null so Trim throws into the catch.
                secim = txtoku.ReadLine().Trim();
                dosya = txtoku.ReadLine().Trim();
                hedef = txtoku.ReadLine().Trim();
                oku = new StreamReader(dosya);
                yaz = new StreamWriter(hedef);
                satir = oku.ReadLine();
            }
            catch
            {
                // There is no return here, but the loop below is skipped because satir is still
                // null.
                MessageBox.Show("Dosya Kaynağı Bulunamadı !", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Close();
            }
            try
            {
                // Stops at end of file or at the first empty line, so lines after a blank line are
                // not converted.
                while (satir != null && satir != "")
                {

                    // Mode 0 maps 'ç' and any other number maps '»'; a non-numeric mode throws and
                    // is caught below.
                    if (Convert.ToInt32(secim) == 0)
                    {
                        satir = satir.Replace('ç', '═');
                    }
                    else
                    {
                        satir = satir.Replace('»', '═');
                    }
                    satir = satir.Replace('Ĵ', '═');
                    satir = satir.Replace('Ŀ', '═');
                    // A 200-character line keeps Substring(20, 150), columns 20 to 169; a
                    // 25-character line keeps its last 5; 20 or fewer give an empty line.
                    satir = satir.Length > 20 ? satir.Substring(20, Math.Min(150, satir.Length - 20)) : "";
                    for (int i = 0; i < satir.Length; i++)
                    {
                        dizim.Add(satir.Substring(i, 1));
                    }
                    for (int k = 0; k < dizim.Count; k++)
                    {
                        if (Convert.ToInt32(secim) == 1)
                        {
                            // In mode 1, "a   b" becomes "a b": the first space raises sayac to 1
                            // and the next two are skipped.
                            if (dizim[k].ToString() == " ")
                            {
                                if (sayac < 1)
                                {
                                    satir2 += " ";
                                    sayac++;
                                }
                            }
                            else
                            {
                                satir2 += dizim[k];
                                sayac = 0;
                            }

                        }
                        else
                        {
                            satir2 += dizim[k];
                            sayac = 0;
                        }

                    }
                    yaz.WriteLine(satir2);
                    satir = oku.ReadLine();
                    // Per-line state is reset so each output line is built from scratch.
                    satir2 = "";
                    sayac = 0;
                    dizim.Clear();
                }
            }
            catch
            {
                MessageBox.Show("Hatalı Gonderim !", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Close();
                return;
            }
            try
            {
                yaz.Close();
                // Opens the written target with whatever program the shell associates with it.
                Process.Start(hedef);
                this.Close();
            }
            catch
            {
                this.Close();
            }
        }
    }
}
